/*
 * Runs five stored procedures that each take a date and an office code and return one DataTable
 * for a cross-check report. Every method follows the same path: a new SqlConnection stored in the
 * shared field, then two input parameters (a date and a four-character stocode). It then calls
 * SqlHelper.ExecuteDataset with the procedure name and returns the first table of the result. No
 * Converttodate is used here, so the date string is handed to the DateTime parameter as it
 * arrives. Failures surface as ApplicationException with the original message, and finally
 * disposes the connection on both paths.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;


namespace bravoDor.DataAccess.ReportClass
{
    public class clsCrossCheckDB
    {
        string connectionString;
        /// <summary>
        /// Each method reassigns this field, so it refers only to the connection of the most recent
        /// call.
        /// </summary>
        private SqlConnection connection;
        public clsCrossCheckDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// inpdate must be a string that can be converted to a SQL DateTime when the parameter
        /// value is sent, because nothing in this method parses it first.
        /// </summary>
        public DataTable GetCrossTable(string inpdate, string stocode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[2];
                // This procedure takes its date as @TransdateTr, while the four other methods use
                // @date. The name has to match the procedure's own parameter.
                sparam[0] = ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, inpdate);
                sparam[1] = ModHelper.CreateParameter("@stocode", SqlDbType.VarChar, 4, ParameterDirection.Input, stocode);
                // Tables[0] takes the first result set. If the procedure returned no result set,
                // this index would throw, and the catch below would turn that into an
                // ApplicationException.
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCrossTable", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception Ex)
            {
                // The new exception keeps only the message text, not the original exception.
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                // This runs after the value in try has been returned, so the caller still gets the
                // table even though the connection is already disposed. A DataTable holds its rows
                // in memory and does not need the connection afterwards.
                if (connection != null)
                    connection.Dispose();
            }
        }

        public DataTable GetECSTotal(string inpdate, string stocode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[2];
                sparam[0] = ModHelper.CreateParameter("@date", SqlDbType.DateTime, 8, ParameterDirection.Input, inpdate);
                sparam[1] = ModHelper.CreateParameter("@stocode", SqlDbType.VarChar, 4, ParameterDirection.Input, stocode);
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetEcsTotal", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Calls GetChallanTotal; its parameters and error handling match GetECSTotal.
        /// </summary>
        public DataTable GetChallanTotal(string inpdate, string stocode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[2];
                sparam[0] = ModHelper.CreateParameter("@date", SqlDbType.DateTime, 8, ParameterDirection.Input, inpdate);
                sparam[1] = ModHelper.CreateParameter("@stocode", SqlDbType.VarChar, 4, ParameterDirection.Input, stocode);
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChallanTotal", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Calls GetChequeTotal with the same two parameters.
        /// </summary>
        public DataTable GetChequeTotal(string inpdate, string stocode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[2];
                sparam[0] = ModHelper.CreateParameter("@date", SqlDbType.DateTime, 8, ParameterDirection.Input, inpdate);
                sparam[1] = ModHelper.CreateParameter("@stocode", SqlDbType.VarChar, 4, ParameterDirection.Input, stocode);
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChequeTotal", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Calls GetOtherStatePension with the same two parameters and returns its first table.
        /// </summary>
        public DataTable GetOtherStatePension(string inpdate, string stocode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[2];
                sparam[0] = ModHelper.CreateParameter("@date", SqlDbType.DateTime, 8, ParameterDirection.Input, inpdate);
                sparam[1] = ModHelper.CreateParameter("@stocode", SqlDbType.VarChar, 4, ParameterDirection.Input, stocode);
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetOtherStatePension", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
    }
}
