/*
 * Passes report queries through to one rptGroup1DB instance. Most take a date or date range plus a
 * TO code, one adds a bank filter, and rptChittaRdesc returns a single description string for a
 * dpcode.
 */
namespace bravoDor.BusinessRules
{
    using System.Data;
    public class rptGroup1BZ
    {
        private bravoDor.DataAccess.rptGroup1DB rptGrp1 = new bravoDor.DataAccess.rptGroup1DB();

        public rptGroup1BZ()
        { }

        public DataTable rptPayFund(string txtDatTr,string TOCode)
        {
            return rptGrp1.rptPayFund(txtDatTr, TOCode);  
        }


        public DataTable rptDeposit(string txtdateTr,string TOCode)
        {
            return rptGrp1.rptDeposit(txtdateTr, TOCode);  
        }

        public DataTable rptRDeposit(string txtdateTr,string TOCode)
        {
            return rptGrp1.rptRDeposit(txtdateTr, TOCode); 
        }

        public DataTable rptRbd(string fromdate, string todate, string TOCode)
        {
            return rptGrp1.rptRbd(fromdate,todate, TOCode);
        }

        public DataTable rptRbdBank(string fromdate, string todate,string TOCode,string Bank)
        {
            return rptGrp1.rptRbdBank(fromdate, todate, TOCode, Bank);
        }
        
        /// <summary>
        /// Unlike the other queries, dpcode comes first and no TO code is passed.
        /// </summary>
        public DataTable rptstamp(string dpcode, string fromdate, string todate)
        {
            return rptGrp1.rptstamp(dpcode, fromdate, todate);
        }

        public string rptChittaRdesc(string dpcode)
        {
            return rptGrp1.rptChittaRdesc(dpcode);
        }

    }
}
