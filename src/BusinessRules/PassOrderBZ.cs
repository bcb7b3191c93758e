/*
 * Forwards pass-order reads and writes to one PassOrderDB instance and returns its results
 * unchanged. Bill details and stored pass orders are looked up by a long token number. The insert
 * takes the cash and transfer amounts as longs together with an int cheque count.
 */
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class PassOrderBZ
    {
        PassOrderDB passOrder = new PassOrderDB();

        public SqlDataReader GetBillDetails4PassOrder(long tokenNo)
        {
            return passOrder.GetBillDetails4PassOrder(tokenNo);
        }

        /// <summary>
        /// Takes no key, unlike the other reads here.
        /// </summary>
        public SqlDataReader GetFullTokenNo()
        {
            return passOrder.GetFullTokenNo();
        }        

        public bool PassOrderIns(long tokenNo, string NPA_NPB, string NPA_NPB_Date, 
            long ByCashAmount, long ByTransferAmount, int NoofCheques, string NPA_NPBDoneBy)
        {
            return passOrder.PassOrderIns(tokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy);
        }

        public SqlDataReader PassOrderGet(long TokenNo)
        {
            return passOrder.PassOrderGet(TokenNo);
        }
    }
}
