/*
 * Reads and prepares data for the 27C list through five stored procedures, each call opening its
 * own SqlConnection from the constructor's string and disposing it in finally. AllocateVnoBList27C
 * runs a procedure for its effect only, while the other four return the first table of a DataSet.
 * AllocateVnoBList27C and GetDataforBList27C share the same four inputs, including a one-character
 * nature code; the two abstract methods drop nature, and GetAM_Blist27CAbstract adds an SA number
 * and an mhcode. Date strings pass through cvtdt before being bound as DateTime, and every failure
 * inside a method surfaces as an ApplicationException holding only the original message.
 */
#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsBlist27cDB
    /// <summary>
    /// This file contains all methods neccessary to access data
    /// for BList27C
    /// </summary>
    /// 
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data for BList27C
    /// </summary>
    public class clsBlist27cDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        /// <summary>
        /// Overwritten by each method, so after a call it refers to that call's connection, already
        /// disposed by the finally block.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Used by every method here, since each one takes its dates as strings.
        /// </summary>
        private SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsBlist27cDB()         // constructor function
        {
            // Captured once when the instance is built and reused for every connection the methods
            // create.
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new

        /// <summary>
        /// The rows-affected count from ExecuteNonQuery is discarded, so success is signalled only
        /// by the absence of an exception.
        /// </summary>
        public void AllocateVnoBList27C(String sfromdate, String stodate, String nature, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                // Four slots in the order from date, to date, nature, TOCode; a stored procedure
                // call matches them by name, but each slot must be filled before the array is
                // passed on.
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                // nature is declared as a one-character VarChar, the same declaration
                // GetDataforBList27C uses.
                param[2] = ModHelper.CreateParameter("@nature", SqlDbType.VarChar, 1, ParameterDirection.Input,
                                           nature);
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                         TOCode);
                #endregion
                #region "code for executing procedure"
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,
                                                 "AllocateVnoBList27C", param);
                #endregion
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Despite the method name, the procedure run is GetBlist27CforNonGazOff; it receives the
        /// same four values as AllocateVnoBList27C.
        /// </summary>
        public DataTable GetDataforBList27C(String sfromdate, String stodate, String nature, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[2] = ModHelper.CreateParameter("@nature", SqlDbType.VarChar, 1, ParameterDirection.Input,
                                           nature);
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                           TOCode);
                #endregion
                #region "code for executing procedure"
                // The first table is filled before finally disposes the connection, so the
                // returned DataTable remains usable; a procedure that returns no result set makes
                // Tables[0] throw, and that is wrapped like any other failure.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetBlist27CforNonGazOff", param).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Abstract query without the nature input: only the date range and TOCode are bound.
        /// </summary>
        public DataTable GetBlist27CAbstract(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                           TOCode);
                #endregion
                #region "code for executing procedure"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetBlist27CAbstract", param).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Same three inputs as GetBlist27CAbstract but runs GetBlist27CAbstract1; the two methods
        /// differ only in the procedure they call.
        /// </summary>
        public DataTable GetBlist27CAbstract1(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                           TOCode);
                #endregion
                #region "code for executing procedure"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetBlist27CAbstract1", param).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// The only method here that takes an SA number and an mhcode; the SA number is bound as
        /// VarChar of size 3 and mhcode as NVarChar of size 11.
        /// </summary>
        public DataTable GetAM_Blist27CAbstract(String sano, String sfromdate, String stodate, string mhcode, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[5];
                param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sano);
                param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[3] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, mhcode);
                param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                           TOCode);
                #endregion
                #region "code for executing procedure"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetAM_Blist27CAbstract", param).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                // Wrapping keeps only the message text, so the type of the original error, such as
                // a SqlException, is lost to callers.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    // Runs whether the query succeeded or threw, so no connection created by this
                    // call outlives it.
                    connection.Dispose();
                }
            }
        }
    }
    #endregion
    #endregion
}
