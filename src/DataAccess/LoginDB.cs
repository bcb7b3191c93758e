/*
 * Runs the stored procedures for sign-in and account upkeep: submitting user IDs with passwords,
 * logging session start and end, reading control, role and user data, changing and resetting
 * passwords, tracking available users by session, and fetching TOCode and DOCode lists. Each
 * method builds its parameters through ModHelper.CreateParameter, passes them to SqlHelper and
 * reads back a result table, a reader row, an output parameter or an affected-row count. Methods
 * that pass a connection assign a new SqlConnection to the shared connection field and dispose it
 * in finally. LoginUser, OnlineLoginUser and GetUserRole call SqlHelper's reader overload without
 * a connection and dispose only their reader. doSessionStartLog returns a long id of the same type
 * that doSessionEndLog takes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// No method depends on another having run first. Each one builds its own parameters and, where
    /// it needs one, its own connection.
    /// </summary>
    public class LoginDB
    {
        private string connectionString;
        /// <summary>
        /// Replaced by each connection-based method before its call and disposed in that method's
        /// finally block. The reader-based methods never touch it.
        /// </summary>
        private SqlConnection connection;

        public LoginDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Sends the user ID and both passwords to the LoginUser procedure. It returns a
        /// two-element array built from the first two columns of the first row, or {-1, -1} when no
        /// row comes back.
        /// </summary>
        public int[] LoginUser(string userID, string originalPassword, string secondaryPwd)
        {
            SqlParameter[] arParms = new SqlParameter[3];
            SqlDataReader dr = null;
            DataSet dsObject = new DataSet();
            // Index 0 takes the row's first column and index 1 its second.
            int[] Type = new int[2];
            try
            {
                arParms[0] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID);
                arParms[1] = ModHelper.CreateParameter("@Password", SqlDbType.NVarChar, 50, ParameterDirection.Input, originalPassword);
                arParms[2] = ModHelper.CreateParameter("@SecondaryPwd", SqlDbType.NVarChar, 50, ParameterDirection.Input, secondaryPwd);
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "LoginUser", arParms);
                // Only the first row is read, and any further rows are ignored.
                if (dr.Read())
                {
                    // Convert.ToInt32 throws InvalidCastException on a DBNull column, and the
                    // catch below rewraps that error.
                    Type[0] = Convert.ToInt32(dr.GetValue(0));
                    Type[1] = Convert.ToInt32(dr.GetValue(1));
                    return Type;
                }
                Type[0] = Convert.ToInt32(-1);
                Type[1] = Convert.ToInt32(-1);
                return Type;
            }
            catch (Exception ex)
            {
                // Rewrapped as an Exception that keeps the original as its inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Disposing the reader in finally releases it whether the method returns a row,
                // returns the fallback or throws.
                if (dr != null)
                    dr.Dispose();
            }
            Type[0] = Convert.ToInt32(-1);
            Type[1] = Convert.ToInt32(-1);
            return Type;
        }

        /// <summary>
        /// Single-password variant of LoginUser. It returns the first column of the first row as an
        /// int, or -1 when OnlineLoginUser returns no row. The user ID is declared with size 6
        /// here, not the 10 used by LoginUser.
        /// </summary>
        public int OnlineLoginUser(string userID, string originalPassword)
        {
            SqlParameter[] arParms = new SqlParameter[2];
            SqlDataReader dr = null;
            try
            {
                arParms[0] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 6, ParameterDirection.Input, userID);
                arParms[1] = ModHelper.CreateParameter("@Password", SqlDbType.NVarChar, 50, ParameterDirection.Input, originalPassword);
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "OnlineLoginUser", arParms);
                if (dr.Read())
                {
                    return Convert.ToInt32(dr.GetValue(0));
                }
                return -1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return -1;
        }

        public Int64 doSessionStartLog(string userId, string machine)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[3];
                // Id only seeds the output parameter. The method returns the value read back from
                // arParms[2] after execution.
                long Id = 0;

                arParms[0] = ModHelper.CreateParameter("@userId", SqlDbType.NVarChar, 10, ParameterDirection.Input, userId);
                arParms[1] = ModHelper.CreateParameter("@machine", SqlDbType.NVarChar, 50, ParameterDirection.Input, machine);
                arParms[2] = ModHelper.CreateParameter("@id", SqlDbType.BigInt, 8, ParameterDirection.Output, Id);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "doSessionStartLog", arParms);
                // For example, a procedure that sets @id to 57 gives 57, and one that leaves it
                // NULL gives 0.
                return (DBNull.Value == arParms[2].Value) ? 0 : Convert.ToInt64(arParms[2].Value);
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Ends the session log entry for the id and returns true when at least one row is
        /// affected. A procedure running with SET NOCOUNT ON makes ExecuteNonQuery return -1, which
        /// this method reports as false.
        /// </summary>
        public bool doSessionEndLog(Int64 Id)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = ModHelper.CreateParameter("@id", SqlDbType.BigInt, 8, ParameterDirection.Input, Id);
                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "doSessionEndLog", arParms);
                // An id that matches no row affects 0 rows and gives false, while 1 or more
                // affected rows give true.
                if (iRetVal < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first table from GetControlMas for the TOCode. The disconnected DataTable
        /// stays readable after the connection is disposed.
        /// </summary>
        public DataTable GetControlMas(string TOCode)
         {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetControlMas", arParms);
                // If the procedure yields no result set, Tables[0] throws, and the catch rewraps
                // the error with the original as its inner exception.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Returns the first column of the first row from GetUserRole, or an empty string when no
        /// row comes back.
        /// </summary>
        public string GetUserRole(string userTypeID)
        {
            SqlParameter[] arParms = new SqlParameter[1];
            SqlDataReader dr = null;
            try
            {
                arParms[0] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.Int, 8, ParameterDirection.Input, userTypeID);
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetUserRole", arParms);
                if (dr.Read())
                {
                    // GetString needs a non-null string column and throws on NULL or on any other
                    // column type.
                    return Convert.ToString(dr.GetString(0));
                }
                return "";
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return "";
        }

        public bool ChangeUserPassword(string userID, string originalPassword, string oldPassword)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[3];

                arParms[0] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID);
                arParms[1] = ModHelper.CreateParameter("@Password", SqlDbType.NVarChar, 50, ParameterDirection.Input, originalPassword);
                arParms[2] = ModHelper.CreateParameter("@OldPassword", SqlDbType.NVarChar, 50, ParameterDirection.Input, oldPassword);
                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChangeUserPassword", arParms);
                if (iRetVal < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Calls ResetUserPassword with the user ID, the password and the TOCode. Nothing is
        /// returned, so success shows only as the absence of an ApplicationException.
        /// </summary>
        public void ResetUserPassword(string userID, string originalPassword, string TOCode)
        {
            SqlParameter[] arParms = new SqlParameter[3];
            // Created before the try, so whenever finally runs, the field holds this call's
            // connection to dispose.
            connection = new SqlConnection(connectionString);

            try
            {
                arParms[0] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input,userID);
                arParms[1] = ModHelper.CreateParameter("@Password", SqlDbType.NVarChar, 50, ParameterDirection.Input,originalPassword);
                arParms[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,TOCode);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ResetUserPassword", arParms);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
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
        /// Returns the first table of the parameterless ListAllUsers procedure. Errors surface as
        /// an ApplicationException that carries only the message.
        /// </summary>
        public DataTable ListAllUsers()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ListAllUsers");
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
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
        /// Returns the first table of UsersAvailableGet for the user ID, which may have no rows.
        /// The method makes no decision from its contents.
        /// </summary>
        public DataTable CheckUsersAvailable(string UserId)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserId);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UsersAvailableGet", arParms);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Sends the user ID, session ID, machine IP, machine name and TOCode to UsersAvailableIns
        /// and returns 1 only when exactly one row is affected. A count of 0, of 2, or of -1 under
        /// SET NOCOUNT ON all give 0.
        /// </summary>
        public int UsersAvailableIns(string UserId,string SessionId,string MachineIP,string MachineName,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                 SqlParameter[] arParms = new SqlParameter[5];

                arParms[0] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserId);
                arParms[1] = ModHelper.CreateParameter("@SessionId", SqlDbType.NVarChar, 50, ParameterDirection.Input, SessionId);
                arParms[2] = ModHelper.CreateParameter("@MachineIP", SqlDbType.NVarChar, 100, ParameterDirection.Input, MachineIP);
                arParms[3] = ModHelper.CreateParameter("@MachineName", SqlDbType.NVarChar, 100, ParameterDirection.Input, MachineName);
                arParms[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UsersAvailableIns", arParms);
                if (iRetVal == 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs UsersAvailableDel for one session ID and applies the same rule as
        /// UsersAvailableIns. If two rows are affected for that session, the result is 0.
        /// </summary>
        public int UsersAvailableDel(string SessionId)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = ModHelper.CreateParameter("@SessionId", SqlDbType.NVarChar, 50, ParameterDirection.Input, SessionId);

                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UsersAvailableDel", arParms);
                if (iRetVal == 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs the parameterless UsersAvailableDelAll procedure with the same exactly-one-row
        /// rule. Clearing three rows returns 0, and clearing one returns 1.
        /// </summary>
        public int UsersAvailableDelAll()
        {
            try
            {
                connection = new SqlConnection(connectionString);                
             
                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UsersAvailableDelAll");
                if (iRetVal == 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the whole DataSet from DDOLoginTreasuryCodeGet rather than one table, so the
        /// caller picks the table to read. The DataSet survives the connection's disposal.
        /// </summary>
        public DataSet DDOLoginTreasuryCodeGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);                
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DDOLoginTreasuryCodeGet");                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Returns the DataSet from DDOLoginDDOCodeGet for a TOCode, sent as NVarChar of size 4
        /// like every other TOCode parameter in this class.
        /// </summary>
        public DataSet DDOLoginDDOCodeGet(string TOCODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCODE);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DDOLoginDDOCodeGet", arParms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Returns the DataSet from DDOLoginGetPassword for a DOCode sent with size 5.
        /// </summary>
        public DataSet DDOLoginGetPassword(string DOCODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DDOLoginGetPassword", arParms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Sets a new password for the user ID under a TOCode and returns true only when exactly
        /// one row is affected. ChangeUserPassword, by contrast, accepts one or more. Failures are
        /// rethrown with the original as the inner exception.
        /// </summary>
        public bool UpdateDDOUserPassword(string userid,string tocode,string newpassword)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[3];

                arParms[0] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, userid);
                arParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, tocode);
                arParms[2] = ModHelper.CreateParameter("@NewPwd", SqlDbType.NVarChar, 50, ParameterDirection.Input, newpassword);

                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateDDOUserPassword", arParms);
                if (iRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Returns the first table from LoginCtaUser. Unlike LoginUser, only the user ID is sent
        /// and no password.
        /// </summary>
        public DataTable LoginCtaUser(string UserId)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserId);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "LoginCtaUser", arParms);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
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
        /// Sends the user ID, Password and secPassword to ChangeCTAUserPassword. Like
        /// ChangeUserPassword, it returns true for one or more affected rows and false for 0 or -1.
        /// </summary>
        public bool ChangeCTAUserPassword(string userID, string Password,string secPassword)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[3];

                arParms[0] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID);
                arParms[1] = ModHelper.CreateParameter("@Password", SqlDbType.NVarChar, 50, ParameterDirection.Input, Password);
                arParms[2] = ModHelper.CreateParameter("@secPassword", SqlDbType.NVarChar, 50, ParameterDirection.Input, secPassword);
                int iRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChangeCTAUserPassword", arParms);
                if (iRetVal < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }
    }
}
