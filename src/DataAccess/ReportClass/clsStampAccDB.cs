/*
 * Fetches the stamp-account report rows for one account code, a date range and a TOCode by running
 * the GetDataforStampAccount stored procedure and returning the first table of its result. A new
 * connection is created for each call and disposed in the finally block, whichever way the call
 * ends.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsStampAccDB
    {
        private string connectionString;
        private SqlConnection connection;

        /// <summary>
        /// Converter shared by every call; it turns the caller's from and to date strings into the
        /// values bound to the two DateTime parameters.
        /// </summary>
        SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();

        public clsStampAccDB()
        {
            this.connectionString = SqlHelper.GetConnectionString;
        }
        public DataTable GetDataforStampAccount(string sacno, string sfromdate, string stodate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[4];

                parms[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                parms[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                parms[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                parms[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                DataSet dataset = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataforStampAccount", parms);

                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                // Only the message is carried over and the caught exception is not attached as
                // inner exception, so its type and stack trace stop here.
                throw new ApplicationException(exception.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
    }
}
