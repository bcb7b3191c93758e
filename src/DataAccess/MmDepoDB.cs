/*
 * Runs the parameterless rptDepositRec stored procedure over a per-call connection, returns the
 * first table of its result and rewraps any failure.
 */
using System;
using System.Web;

using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class MmDepoDB
    {

        String connectionString;

        SqlConnection connection;
        public MmDepoDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable rptDeposit()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptDepositRec");

                // Only Tables[0] is returned, and if the procedure yields no result set, this
                // index throws and the catch rewraps the error.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }

        }

    }
}
