/*
 * Forwards pension bill input to one PensionInputDB instance. Insert and update take the page data
 * as three XML strings in the order P1P2, P3, P4. The three getters, P1 to P3, each take a long
 * token number and return an open reader that the caller must close.
 */
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class PensionInputBZ
    {
        PensionInputDB penInput = new PensionInputDB();

        public bool PensionBillInputIns(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            return penInput.PensionBillInputIns(xmlText4P1P2, xmlText4P3, xmlText4P4);
        }

        public bool PensionBillInputUpt(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            return penInput.PensionBillInputUpt(xmlText4P1P2, xmlText4P3, xmlText4P4);
        }

        public SqlDataReader PensionP1Get(long tokenNo)
        {
            return penInput.PensionP1Get(tokenNo);
        }

        public SqlDataReader PensionP2Get(long tokenNo)
        {
            return penInput.PensionP2Get(tokenNo);
        }

        public SqlDataReader PensionP3Get(long tokenNo)
        {
            return penInput.PensionP3Get(tokenNo);
        }
    }
}
