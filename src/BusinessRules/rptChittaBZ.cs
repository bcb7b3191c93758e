/*
 * Forwards chitta report queries to one rptChittaDB instance and returns its DataTables unchanged:
 * all entries for a date range, entries narrowed to one mhcode, and the subject rows for an
 * mhcode.
 */
namespace bravoDor.BusinessRules
{
    using System.Data;
    using System.Data.SqlClient;

    public class rptChittaBZ
    {
        private bravoDor.DataAccess.rptChittaDB rptchitta = new bravoDor.DataAccess.rptChittaDB();

        public rptChittaBZ()
        { }

        public DataTable GetChitta(string fromdate, string todate)
        {
            return rptchitta.GetChitta(fromdate, todate);
        }

        public DataTable GetMChitta(string mhcode, string fromdate, string todate)
        {
            return rptchitta.GetMChitta(mhcode, fromdate, todate);
        }
        public DataTable GetSubject(string mhcode)
        {
            return rptchitta.GetSubject(mhcode);
        }
    }
}
