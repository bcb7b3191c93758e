/*
 * Runs the parameterless funds_proc stored procedure on a new connection and returns its first
 * result table, disposing the connection afterwards; any failure is rethrown as an Exception with
 * the original as inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess
{
    public class rptFunds
    {
        private string connectionString;
        private SqlConnection connection;

        public rptFunds()
        {
            this.connectionString = SqlHelper.GetConnectionString;
        }
        public DataTable Funds()
        {
            try
            {
                // The connection is kept in the field so that the finally block can dispose it
                // even when ExecuteDataset throws.
                this.connection = new SqlConnection(this.connectionString);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_proc");


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }
    }
}
