/*
 * Fetches loan-list report data through two stored procedures that take the same four inputs. Each
 * method opens a new SqlConnection into the shared connection field and converts the two date
 * strings with cvtdt.cvtdate. It then builds four typed input parameters with
 * ModHelper.CreateParameter and returns the first table of the DataSet that
 * SqlHelper.ExecuteDataset yields. Errors are rethrown as ApplicationException, and the connection
 * is disposed in finally on both the success and the failure path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;

namespace bravoDor.DataAccess.ReportClass
{
    public class ClsLoanlDB
    {
        string connectionString;
        /// <summary>
        /// Every method call overwrites this field and disposes it in its finally block, so it only
        /// holds the connection of the latest call.
        /// </summary>
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        public ClsLoanlDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable GetDataforLoanList(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);                
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                // Both dates go through cvtdt.cvtdate before binding, so the strings must be in a
                // form that converter accepts. They are sent as 8-byte SQL DateTime values.
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataforLoanlist", sparam).Tables[0];
                return dtlselect;
                
            }
            catch (Exception ex)
            {
                // Only the message is carried over. The new exception has no inner exception, so
                // callers do not see the original exception type or stack trace.
                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Identical to GetDataforLoanList except that it runs the procedure
        /// GetDataforLoanlistAbstract.
        /// </summary>
        public DataTable GetDataforLoanListAbstract(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataforLoanlistAbstract", sparam).Tables[0];
                return dtlselect;

            }
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

    }
}
