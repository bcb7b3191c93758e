/*
 * Wraps the stored procedures for the 27B list behind one connection pattern. Each method creates
 * a new SqlConnection from the string read in the constructor, binds its parameters through
 * ModHelper.CreateParameter, runs one procedure through SqlHelper and disposes the connection in a
 * finally block. Date arguments arrive as strings and are converted by cvtdt before being bound as
 * DateTime. AllocateVnoBList27B and GetDataforBList27b_1 take the same from date, to date and
 * TOCode, while GetDataforBList27b_2 and GetDeductionforBlist27b are keyed by a token number.
 * Every failure inside these methods reaches the caller as an ApplicationException carrying only
 * the original message.
 */
#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsBlist27bDB
    /// <summary>
    /// This file contains all methods neccessary to access data from  
    /// Blistphase2B table.
    /// </summary>
    /// 
    /// 
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data from  
    /// Blistphase2B table.
    /// </summary>
    public class clsBlist27bDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        /// <summary>
        /// Reassigned at the start of each method call, so it only refers to the connection of the
        /// most recent call, and nothing in this class reads it between calls.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Shared by every date-taking method to turn the caller's date strings into values for the
        /// DateTime parameters.
        /// </summary>
        private SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsBlist27bDB()         // constructor function
        {
            // Read once per instance, so later changes to SqlHelper.GetConnectionString are not
            // seen by an instance already built.
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new

        /// <summary>
        /// Runs the procedure for its effect only: ExecuteNonQuery's result is discarded, so the
        /// caller gets no row count and learns of a failure only through the wrapped exception.
        /// </summary>
        public void AllocateVnoBList27B(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                // Three slots, one per procedure parameter; adding a parameter means growing this
                // array too, or the extra assignment throws IndexOutOfRangeException.
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                           TOCode);
                #endregion
                #region "code for executing procedure"
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,
                                                 "AllocateVnoBList27B", param);
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message is carried over; the original exception type and stack trace
                // are not kept, so callers cannot tell a date conversion failure from a database
                // error by type.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                // If the SqlConnection constructor throws, the field keeps its earlier value: null
                // on an instance's first call, otherwise the already disposed connection of a
                // previous call, which can be disposed again without error.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// This function is used to get the data from the table. 
        /// Table  "Blistphase2B " will be opened.
        /// </summary>
        /// <returns>DataTable that consists of the columns of 
        /// Blistphase2B  that match the specified conditon by WHERE,
        /// that is from , to dates</returns>
        /// 
        public DataTable GetDataforBList27b_1(String sfromdate, String stodate, String TOCode)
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
                // The DataTable is filled before the finally block disposes the connection, so it
                // stays usable after return; only the first table of the DataSet is handed back,
                // and a procedure with no result set makes Tables[0] throw, which is wrapped
                // below.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetDataforBList27b_1", param).Tables[0];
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
        /// Binds no parameters and calls GetRefP3Subject, returning its first result table; no date
        /// conversion is involved.
        /// </summary>
        public DataTable GetRefp3()
        {
             

             
            try
            {
                connection =
                    new SqlConnection(connectionString);
          
                #region "code for executing procedure"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetRefP3Subject").Tables[0];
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

        public DataTable GetDataforBList27b_2(Int64 tokenno )
        { 
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[1];
                // The token number is bound as BigInt, matching the Int64 argument, so any long
                // value passes without narrowing.
                param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input,
              tokenno); 
                #endregion
                #region "code for executing procedure"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetDataforBList27b_2", param).Tables[0];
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
        
        public string GetDeductionforBlist27b(long TokenNo)
        {
            // Starting value only; it is either replaced by the scalar result or never used,
            // because the catch rethrows.
            object ds = new object();
            try
            {
                connection =
                    new SqlConnection(connectionString);

                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input,
              TokenNo);
                #endregion

                // ExecuteScalar yields only the first column of the first row; further rows or
                // columns returned by the procedure are ignored.
                ds = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                 "GetDeductionforBlist27b", param);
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
            // Null, as ExecuteScalar returns when there are no rows, becomes an empty string; any
            // other value is returned through ToString, so a numeric deduction of 150 comes back
            // as "150".
            if (ds == null)
                return "";
            else
                return ds.ToString();
        }

    }
    #endregion
    #endregion
}
