/*
 * Holds a DepositDB instance but exposes no members.
 */
using System.Data.SqlClient ;

namespace bravoDor.BusinessRules
{
    public class DepositBZ
    {
        bravoDor.DataAccess.DepositDB db = new bravoDor.DataAccess.DepositDB();


    }
}
