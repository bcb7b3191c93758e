/*
 * Passes pay-bill input, held as XML text per page, to one PayInputDB instance and returns its
 * result. Plain and AM variants sit side by side for insert, update and the suffix update. The
 * Temp insert takes pages 1 and 2 as separate XML strings instead of one combined P1P2 string.
 */
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class PayInputBZ
    {
        PayInputDB payInput = new PayInputDB();

        public bool PayBillInputIns(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            return payInput.PayBillInputIns(xmlText4P1P2, xmlText4P3, xmlText4P4);
        }
        /// <summary>
        /// Parameter order is P3, P4, P1P2, TOCode, unlike PayBillInputIns, which starts with P1P2,
        /// so positional callers must follow this order. The values are forwarded in the same
        /// order.
        /// </summary>
        public bool PayBillInputAMIns(string xmlText4P3, string xmlTextP4, string xmlText4P1P2, string TOCode)
        {
            return payInput.PayBillInputAMIns(xmlText4P3, xmlTextP4, xmlText4P1P2, TOCode);
        }

        public bool chkbilltype(long tokenno)
        {
            return payInput.chkbilltype(tokenno);
        }
        
        public bool PayBillInputUpt(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            return payInput.PayBillInputUpt(xmlText4P1P2, xmlText4P3, xmlText4P4);
        }
        /// <summary>
        /// Takes the same three XML strings in the same order as PayBillInputUpt, with no TOCode,
        /// unlike the AM insert.
        /// </summary>
        public bool PayBillInputAMUpt(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            return payInput.PayBillInputAMUpt(xmlText4P1P2, xmlText4P3, xmlText4P4);
        }

        public SqlDataReader PayBillP1Get(long tokenNo)
        {
            return payInput.PayBillP1Get(tokenNo);
        }

        // Updating sano and sadate for continous
        // bill suffixes
        public void UpdateCnforSuffix(string sano, long tokenno, string flag)
        {
            // Returns void, so the caller gets no result to check.
            payInput.UpdateCnforSuffix(sano, tokenno, flag);
        }

        // Updating sano and sadate for continous
        // bill suffixes from AM
        public void UpdateCnAMforSuffix(string sano, long tokenno, string flag)
        {
            payInput.UpdateCnAMforSuffix(sano, tokenno, flag);
        }

        //----------- Bill input Temporary Page 3
        public bool PayBillInputInsTemp(string xmlText4P1, string xmlText4P2, string xmlText4P3, string xmlText4P4)
        {
            return payInput.PayBillInputInsTemp(xmlText4P1, xmlText4P2, xmlText4P3, xmlText4P4);
        }        
    }
}
