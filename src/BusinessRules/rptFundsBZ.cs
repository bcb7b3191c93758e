/*
 * Wraps rptFundsDB for the funds reports. Two void calls pass a transaction date and TO code down,
 * and the other methods hand back the data layer's SqlDataReader directly. No method here reads,
 * closes or buffers those readers.
 */
namespace bravoDor.BusinessRules
{
    using System.Data.SqlClient;

    public class rptFundsBZ
    {
        private bravoDor.DataAccess.rptFundsDB rptFunds = new bravoDor.DataAccess.rptFundsDB();

        public rptFundsBZ()
        { }

       

        /// <summary>
        /// Returns nothing, so any effect of getfundsData and getreceiptsData happens inside
        /// rptFundsDB.
        /// </summary>
        public void getfundsData(string txtdateTr,string TOCode)
        {
            rptFunds.getfundsData(txtdateTr,TOCode);

        }

        public void getreceiptsData(string txtdateTr,string TOCode)
        {
            rptFunds.getreceiptsData(txtdateTr,TOCode);

        }

        /// <summary>
        /// The caller owns the returned reader and should close it, because an open SqlDataReader
        /// keeps its connection busy until it is closed.
        /// </summary>
        public SqlDataReader SP_GET_SUBJECT_REFP3()
        {

            return rptFunds.SP_GET_SUBJECT_REFP3();
        }

        public SqlDataReader sp_nfunds_rpt()
        {

            return rptFunds.sp_nfunds_rpt();
        }
        public SqlDataReader sp_funds_mhdesc(string flag,string MHCODE)
        {

            return rptFunds.sp_funds_mhdesc(flag, MHCODE);
        }
        /// <summary>
        /// Month and Year pass through as ints without any checks here, so range checks rest with
        /// rptFundsDB.
        /// </summary>
        public SqlDataReader ExportData(int Month,int Year,string TOCode)
        {

            return rptFunds.ExportData(Month, Year,TOCode);
        }
        public SqlDataReader sp_miscfunds_rpt(string LCODE)
        {
            return rptFunds.sp_miscfunds_rpt(LCODE);
        }
        public SqlDataReader sp_funds_summiscfunds(string MHCODE, string sano)
        {
            return rptFunds.sp_funds_summiscfunds(MHCODE, sano);
        }
        public SqlDataReader sp_funds_sumnfunds(string MHCODE, string sano)
        {

            return rptFunds.sp_funds_sumnfunds(MHCODE, sano);
        }
        public SqlDataReader sp_SANO_summiscfunds(string SANO,string TOCODE)
        {
            return rptFunds.sp_SANO_summiscfunds(SANO, TOCODE);
        }
        public SqlDataReader sp_SANO_sumnfunds(string SANO)
        {

            return rptFunds.sp_SANO_sumnfunds(SANO);
        }
        public SqlDataReader sp_summiscfunds()
        {
            return rptFunds.sp_summiscfunds();
        }
        public SqlDataReader sp_sumnfunds(string TOCODE)
        {

            return rptFunds.sp_sumnfunds(TOCODE);
        }
    }
}
