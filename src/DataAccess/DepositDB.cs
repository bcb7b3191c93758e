/*
 * Empty data-access class holding only a parameterless constructor.
 */
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class DepositDB
    {
        public DepositDB()
        { 
        
        }

    }

}
