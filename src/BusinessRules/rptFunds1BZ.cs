/*
 * Exposes the fund report queries of rptFunds1DB as DataTables, one wrapper per data-layer method,
 * with no filtering, caching or error handling of its own. The methods fall into queries with no
 * arguments, totals for one sano, subtotals and deductions for a sano and mhcode, and rows
 * narrowed further by lcode.
 */
namespace bravoDor.BusinessRules
{
    using System.Data;
    public class rptFunds1BZ
    {
        private bravoDor.DataAccess.rptFunds1DB rptFund = new bravoDor.DataAccess.rptFunds1DB();

        public rptFunds1BZ()
        { }

        public DataTable GetFund1()
        {
            return rptFund.Funds();
        }

        public DataTable GetSubTotal1(string sano, string mhcode)
        {
            return rptFund.Funds_SubTotal1(sano, mhcode);
        }

        public DataTable GetSubTotal1a(string sano, string mhcode)
        {
            return rptFund.Funds_SubTotal1a(sano, mhcode);
        }

        public DataTable GetSubTotal2(string sano,string mhcode)
        {
            return rptFund.Funds_SubTotal2(sano,mhcode);
        }

        public DataTable GetTotal1(string sano)
        {
            return rptFund.Funds_Total1(sano);
        }

        public DataTable GetTotal1a(string sano)
        {
            return rptFund.Funds_Total1a(sano);
        }

        public DataTable GetTotal2(string sano)
        {
            return rptFund.Funds_Total2(sano);
        }

        /// <summary>
        /// The arguments go down in the order sano, mhcode, lcode, unchanged, so callers must keep
        /// that order.
        /// </summary>
        public DataTable GetDeduction(string sano, string mhcode, string lcode)
        {
            return rptFund.Funds_Deduction(sano, mhcode, lcode);
        }
        public DataTable GetMHDeduction(string sano, string mhcode)
        {
            return rptFund.Funds_MHDeduction(sano, mhcode);
        }
        public DataTable GetSubDeduction(string sano)
        {
            return rptFund.Funds_SubDeduction(sano);
        }

        /// <summary>
        /// Takes no filter, so the scope of the deduction it returns is set entirely in
        /// rptFunds1DB.
        /// </summary>
        public DataTable GetGrantDeduction()
        {
            return rptFund.Funds_GrantDeduction();   
        }
        /// <summary>
        /// Same three-key narrowing as GetDeduction, but against the Funds_lcode query.
        /// </summary>
        public DataTable GetFundsLcode(string sano, string mhcode, string lcode)
        {
            return rptFund.Funds_lcode(sano, mhcode, lcode);
        }
        public DataTable GetFundsGrant1()
        {
            return rptFund.FundsGrant1();
        }
        public DataTable GetFundsGrant2()
        {
            return rptFund.FundsGrant2();
        }
    }
}
