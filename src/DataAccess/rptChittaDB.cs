/*
 * Loads the Chitta report data through three stored procedures: GetChitta for a date range,
 * GetMChitta for a date range plus an mhcode, and GetSubject for one mhcode. Each method builds
 * its input parameters and puts a new connection into the shared connection field. It then returns
 * the first table of the result and disposes the connection in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class rptChittaDB
    {
        private string connectionString;
        private SqlConnection connection;

        public rptChittaDB()
        {
           
            this.connectionString = SqlHelper.GetConnectionString;
        }
        /// <summary>
        /// Both dates are sent as text of up to 10 characters, not as DateTime, so their format is
        /// whatever the stored procedure parses.
        /// </summary>
        public DataTable GetChitta(string fromdate, string todate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                parms[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, fromdate);
                parms[1] = ModHelper.CreateParameter("@Todate", SqlDbType.NVarChar, 10, ParameterDirection.Input, todate);

                DataSet dataset = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChitta", parms);

                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                // The rethrown Exception keeps the message and carries the caught one as inner
                // exception, so its type and stack stay available; the other two methods do the
                // same.
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        public DataTable GetMChitta(string mhcode,string fromdate, string todate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[3];

                // mhcode is sent as NVarChar with size 4, here and in GetSubject.
                parms[0] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 4, ParameterDirection.Input, mhcode);
                parms[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, fromdate);
                parms[2] = ModHelper.CreateParameter("@Todate", SqlDbType.NVarChar, 10, ParameterDirection.Input, todate);

                DataSet dataset = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMChitta", parms);

                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        public DataTable GetSubject(string mhcode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[1];

                parms[0] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 4, ParameterDirection.Input, mhcode);
               

                DataSet dataset = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSubject", parms);

                // Only the first result table is returned; if the procedure yields no result set,
                // Tables[0] throws and the catch wraps that error.
                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
    }
}
