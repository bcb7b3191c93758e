/*
 * Gives access to the pension list procedures. AllocateVnoBpen and GetDataforBPen15B26CFA take the
 * same five inputs: an SA number, a date range, a one-character dotype and a TOCode. The first
 * runs its procedure for effect, and the second returns its procedure's first result table.
 * SPF26CExists answers a yes or no question for a DPCode, based on whether its procedure returns
 * any scalar value. Every method wraps failures as an ApplicationException carrying only the
 * original message.
 */
#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsBlistpenDB
    /// <summary>
    /// This file contains all methods neccessary to access data
    /// for pension BList.
    /// </summary>
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data for pension BList.
    /// </summary>
    public class clsBlistpenDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        /// <summary>
        /// Replaced on every call with a new connection built from connectionString.
        /// </summary>
        private SqlConnection connection;
        private SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsBlistpenDB()         // constructor function
        {
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new

        /// <summary>
        /// Runs AllocateVnoBpen for its effect; the result of ExecuteNonQuery is discarded.
        /// </summary>
        public void AllocateVnoBpen(String sacno, String sfromdate, String stodate, String dotype, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[5];
                param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                // dotype is sized as one VarChar character, the same declaration
                // GetDataforBPen15B26CFA uses.
                param[3] = ModHelper.CreateParameter("@dotype", SqlDbType.VarChar, 1, ParameterDirection.Input,
                                      dotype);
                param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                      TOCode);
                #endregion
                #region "code for executing procedure"
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,
                                                 "AllocateVnoBpen", param);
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
        /// Binds the same five values as AllocateVnoBpen, in the same order, and returns the first
        /// table of GetDataforBPen15B26CFA's result.
        /// </summary>
        public DataTable GetDataforBPen15B26CFA(String sacno, String sfromdate, String stodate, String dotype, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[5];
                param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[3] = ModHelper.CreateParameter("@dotype", SqlDbType.VarChar, 1, ParameterDirection.Input,
                                      dotype);
                param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                     TOCode);
                #endregion
                #region "code for executing procedure"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetDataforBPen15B26CFA", param).Tables[0];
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
        public bool SPF26CExists(String DPCode)
        {
            // Starts false but is overwritten in both branches before the return in the try block.
            bool functionReturnValue = false;
            Object val1 = new Object();
            try
            {
                connection = new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 11, ParameterDirection.Input, DPCode);

                #endregion
                // ExecuteScalar returns only the first column of the first row; the value itself
                // is not inspected, only whether it is null.
                val1 = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "SPF26CExists", param);
                // Example: a procedure that returns no rows gives null, and the method returns
                // false; one that returns a row with any value, even 0, gives true.
                if ((val1 == null))
                {
                    functionReturnValue = false;
                }
                else
                {
                    functionReturnValue = true;
                }
                return functionReturnValue;
            }

            catch (Exception ex)
            {
                // Any failure, including one from creating the connection, reaches the caller as
                // an ApplicationException with the original message.
                throw new System.ApplicationException(ex.Message);
            }
        }
    }
    #endregion
    #endregion
}
