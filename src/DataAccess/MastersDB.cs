/*
 * Wraps stored procedure calls for user records, user type and status lookups, and Table1 rows.
 * Results come back as SqlDataReaders, DataSets, or a bool that is true only when the call reports
 * exactly one affected row. There are two call paths: some methods hand the procedure name and
 * parameters straight to SqlHelper with no connection, while UsersDel and the Table1 methods build
 * a SqlConnection from the stored connection string, pass it in, and dispose it in finally.
 * Parameters are built with ModHelper.CreateParameter, and most methods rewrap any exception in a
 * plain Exception that keeps the original as InnerException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class MastersDB
    {
        string connectionString;
        /// <summary>
        /// Holds the connection of the most recent UsersDel or Table1 call. Each such call replaces
        /// it and disposes it before returning, so it carries nothing usable from one call to the
        /// next.
        /// </summary>
        SqlConnection connection;

        public MastersDB()
        {
            // The string is copied once at construction, so an existing instance keeps the value
            // it read then. Only the methods that create their own connection use it.
            connectionString = SqlHelper.GetConnectionString;
        }
        #region " Masters "
        /// <summary>
        /// Returns a SqlDataReader that the caller must read and close. The catch turns any failure
        /// into a plain Exception with the same message, so callers looking for a SqlException must
        /// inspect InnerException.
        /// </summary>
        public SqlDataReader masUserTypesGet()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "masUserTypesGet");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same pattern as masUserTypesGet, applied to the status lookup procedure.
        /// </summary>
        public SqlDataReader masUserStatusGet()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "masUserStatusGet");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// masUsersIns
        /// </summary>
        /// <param name="UserID">UserID</param>
        /// <param name="UserName">UserName</param>
        /// <param name="OriginalPassword">OriginalPassword</param>
        /// <param name="SecondaryPassword">SecondaryPassword</param>
        /// <param name="UserTypeID">UserTypeID</param>
        /// <param name="StatusID">StatusID</param>
        /// <param name="TOCode">TOCode</param>
        /// <param name="BAS">BAS</param>
        /// <param name="Unit">Unit</param>
        /// <returns>boolean</returns>
        public bool masUsersIns(string UserID, string UserName, string OriginalPassword, string SecondaryPassword,
                            int UserTypeID, string StatusID, string TOCode, string BAS, string Unit)
        {
            try
            {
                // UserTypeID is sent as TinyInt, so it must lie in 0 to 255. BAS and Unit are
                // strings sent as Int parameters, so they must hold numeric text such as "12" for
                // the value to convert.
                int retVal = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "masUsersIns",
                                ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID),
                                ModHelper.CreateParameter("@UserName", SqlDbType.NVarChar, 50, ParameterDirection.Input, UserName),
                                ModHelper.CreateParameter("@OriginalPassword", SqlDbType.NVarChar, 50, ParameterDirection.Input, OriginalPassword),
                                ModHelper.CreateParameter("@SecondaryPassword", SqlDbType.NVarChar, 50, ParameterDirection.Input, SecondaryPassword),
                                ModHelper.CreateParameter("@UserTypeID", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeID),
                                ModHelper.CreateParameter("@StatusID", SqlDbType.NVarChar, 6, ParameterDirection.Input, StatusID),
                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                                ModHelper.CreateParameter("@BAS", SqlDbType.Int, 3, ParameterDirection.Input, BAS),
                                ModHelper.CreateParameter("@Unit", SqlDbType.Int, 3, ParameterDirection.Input, Unit));

                // retVal is the count SqlHelper returns, and any value other than 1, for example 0
                // when no row was written, yields false rather than an exception.
                if (retVal == 1)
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
        }
        public bool masUsersUpt(string UserID, string UserName, string OriginalPassword, string SecondaryPassword,
                            int UserTypeID, string StatusID, string TOCode, string BAS, string Unit)
        {
            try
            {
                // Takes the same arguments as masUsersIns, but here BAS and Unit are sent as
                // NVarChar of size 4 instead of Int.
                int retVal = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "masUsersUpt",
                                ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID),
                                ModHelper.CreateParameter("@UserName", SqlDbType.NVarChar, 50, ParameterDirection.Input, UserName),
                                ModHelper.CreateParameter("@OriginalPassword", SqlDbType.NVarChar, 50, ParameterDirection.Input, OriginalPassword),
                                ModHelper.CreateParameter("@SecondaryPassword", SqlDbType.NVarChar, 50, ParameterDirection.Input, SecondaryPassword),
                                ModHelper.CreateParameter("@UserTypeID", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeID),
                                ModHelper.CreateParameter("@StatusID", SqlDbType.NVarChar, 6, ParameterDirection.Input, StatusID),
                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                                ModHelper.CreateParameter("@BAS", SqlDbType.NVarChar, 4, ParameterDirection.Input, BAS),
                                ModHelper.CreateParameter("@Unit", SqlDbType.NVarChar, 4, ParameterDirection.Input, Unit));

                if (retVal == 1)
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
        }

        /// <summary>
        /// Deletes by UserID within a TOCode through masUsersDel, using a connection it creates and
        /// disposes itself.
        /// </summary>
        public bool UsersDel(string UserID, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] objParam = new SqlParameter[2];

                objParam[0] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                objParam[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int retVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "masUsersDel", objParam);
                if (retVal == 1)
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
                // Disposing in finally releases the connection whether the call returned or threw.
                // The null check covers a first call in which the SqlConnection constructor throws
                // before the field was ever assigned.
                if (connection != null) connection.Dispose();
            }
        }

        /// <summary>
        /// Has no try/catch, so failures reach the caller with their original exception type,
        /// unlike the wrapped methods above.
        /// </summary>
        public DataSet masUsersGetAll(string TOCode)
        {
            return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "masUsersGetAll",
                                            ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

        }

        /// <summary>
        /// Calls the UsersGet procedure, which has no mas prefix. Like masUsersGetAll, it lets
        /// exceptions pass unwrapped, and the returned reader must be closed by the caller.
        /// </summary>
        public SqlDataReader UsersGet(string UserID, string TOCode)
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "UsersGet",
                                            ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID),
                                            ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
        }

        public bool Table1Ins(int eid, string ename, string dob)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] objParam = new SqlParameter[3];

                // eid is declared int but sent as SmallInt, so its value must stay within -32768
                // to 32767.
                objParam[0] = ModHelper.CreateParameter("@eid", SqlDbType.SmallInt, 8, ParameterDirection.Input, eid);
                objParam[1] = ModHelper.CreateParameter("@ename", SqlDbType.NVarChar, 50, ParameterDirection.Input, ename);
                // dob travels as text of at most 10 characters rather than as a date type, so its
                // format is whatever the caller and the procedure agree on.
                objParam[2] = ModHelper.CreateParameter("@dob", SqlDbType.NVarChar, 10, ParameterDirection.Input, dob);

                int retVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Table1Ins", objParam);
                // True only when exactly one row is reported, so an insert that affects no row
                // returns false instead of throwing.
                if (retVal == 1)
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
                if (connection != null) connection.Dispose();
            }
        }

        /// <summary>
        /// Mirrors Table1Ins with the Table1Upt procedure. A count other than 1, such as 0 when no
        /// row was updated, gives false.
        /// </summary>
        public bool Table1Upt(int eid, string ename, string dob)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] objParam = new SqlParameter[3];

                objParam[0] = ModHelper.CreateParameter("@eid", SqlDbType.SmallInt, 8, ParameterDirection.Input, eid);
                objParam[1] = ModHelper.CreateParameter("@ename", SqlDbType.NVarChar, 50, ParameterDirection.Input, ename);
                objParam[2] = ModHelper.CreateParameter("@dob", SqlDbType.NVarChar, 10, ParameterDirection.Input, dob);

                int retVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Table1Upt", objParam);
                if (retVal == 1)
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
                if (connection != null) connection.Dispose();
            }
        }

        public DataSet Table1Get()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Returning the DataSet still works after finally disposes the connection, because
                // a DataSet keeps its rows in memory, independent of the connection.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Table1Get");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }
        #endregion
    }
}
