/*
 * Wraps named stored procedures for bill and challan data, each sent with typed SqlParameters
 * built by ModHelper.CreateParameter and run through SqlHelper; many are keyed by a long token or
 * challan number sent as BigInt. Lookups hand back a live SqlDataReader, a DataSet or a DataTable,
 * while status checks read either the first column of the first row or a ReturnValue parameter.
 * Methods that open their own SqlConnection store it in the class's shared connection field and
 * dispose it in finally, so that field only holds a usable connection during one call. Failure
 * handling differs by method: some return null or false when anything throws, while others rethrow
 * a wrapped exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// the class contains methods used for getting/to insert records in various tables of DC.
    /// </summary>
    public partial class CommonDB
    {
        /// <summary>
        /// Procedure to check whether challan has been modified by user in the PL stage (Audit2.aspx)
        /// </summary>
        /// <param name="TokenNo">Challan no</param>
        /// <param name="UserTypeID">User type (DC OPERATOR/SUPERVISOR etc)</param>
        /// <param name="userID">User Id</param>

        public string CheckBillStatus4Audit2Edit(long tokenNo, short userTypeID, string userID)
        {
            try
            {

                // The reader is opened inside using, so it is closed as soon as the first row's
                // first column has been read or control leaves the block; only that one string
                // leaves the method.
                using (SqlDataReader myReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4Audit2Edit", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo), ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID), ModHelper.CreateParameter("@userId", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID)))
                if (myReader.Read())
                {
                    // A row whose first column is NULL yields an empty string, which callers can
                    // tell apart from the null this method returns when there is no row or the
                    // call throws.
                    return myReader.IsDBNull(0) ? "" : myReader.GetString(0);
                }


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // Reached when Read finds no row or when an exception was caught, so null means that
            // no status came back, not that the status was empty.
            return null;

        }

        /// <summary>
        /// Procedure to check whether challan has been modified by user in the vehicle registration stage (or STA stage) (Audit3.aspx)
        /// </summary>
        /// <param name="TokenNo">Challan No</param>
        /// <param name="UserTypeID">User Type (DOCS OPERATOR ETC)</param>
        /// <param name="userID">User Id</param>

        public string CheckBillStatus4Audit3Edit(long tokenNo, short userTypeID, string userID)
        {
            try
            {

                // Same single-value pattern as the Audit2 check, against
                // CheckBillStatus4Audit3Edit; userTypeID goes out as TinyInt, which holds only 0
                // to 255 on the server.
                using (SqlDataReader myReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4Audit3Edit", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo), ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID), ModHelper.CreateParameter("@userId", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID)))
                if (myReader.Read())
                {
                    // NULL in the first column becomes "", while no row at all falls through to
                    // the null below.
                    return myReader.IsDBNull(0) ? "" : myReader.GetString(0);
                }


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // Null here covers both an empty result and a failed call; callers must check for null
            // before comparing the status text.
            return null;

        }

        /// <summary>
        /// Procedure to check whether challan has been modified by user in the final stage (Audit4.aspx)
        /// </summary>
        /// <param name="TokenNo">Challan No</param>
        /// <param name="UserTypeID">User Type (DOCS OPERATOR ETC)</param>
        /// <param name="userID">User Id</param>

        public string CheckBillStatus4Audit4Edit(long tokenNo, short userTypeID, string userID)
        {
            try
            {

                // The parameter names here are cased @UserTypeID and @UserID, unlike the two Audit
                // checks above; the user id is sent as NVarChar with size 10.
                using (SqlDataReader myReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4Audit4Edit", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo), ModHelper.CreateParameter("@UserTypeID", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID), ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID)))
                if (myReader.Read())
                {
                    // Only the first column of the first row is read; any further rows or columns
                    // the procedure returns are not read before the using block closes the reader.
                    return myReader.IsDBNull(0) ? "" : myReader.GetString(0);
                }

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // Returned when no row came back or the call threw.
            return null;

        }


        /// <summary>
        /// Procedure to check whether challan has been completed in the PL STAGE
        /// </summary>
        /// <param name="TokenNo">Token No</param>
        /// <param name="userTypeID"></param>

        public SqlDataReader CheckBillStatus4InputProcess(long tokenNo, short userTypeID)
        {
            try
            {

                // The reader is returned open, so the caller owns it and must close or dispose it
                // to free the connection it reads from; nothing in this method closes it.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4InputProcess", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo), ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID));

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // Only reached when ExecuteReader throws; the caller then receives null instead of an
            // exception and must check for it before calling Read.
            return null;
        }

        /// <summary>
        /// Procedure to check whether challan has been modified by user in the PL STAGE (Audit2.aspx)
        /// </summary>
        /// <param name="TokenNo">Challan No</param>
        /// <param name="userid">User ID</param>

        public SqlDataReader CheckBillStatus4InputEdit(long tokenNo, short userTypeID, string userId)
        {
            try
            {

                // @userId is sized 20 here, twice the 10 used by the Audit edit checks above.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4InputEdit", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo), ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID), ModHelper.CreateParameter("@userId", SqlDbType.NVarChar, 20, ParameterDirection.Input, userId));

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // A failure gives null rather than an exception, the same contract as
            // CheckBillStatus4InputProcess.
            return null;
        }


        /// <summary>
        /// Takes only the token number; unlike CheckBillStatus4InputEdit it sends no user type or
        /// user id to its procedure.
        /// </summary>
        public SqlDataReader CheckBillStatus4AMInputEdit(long tokenNo)
        {
            try
            {

                // The open reader goes back to the caller, who must dispose it.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4AMInputEdit", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Procedure to enter when the user want to Verify Data Entered in PL STAGE (Audit2.aspx)
        /// </summary>
        /// <param name="TokenNo">Challan No</param>
        /// <param name="userid">User ID</param>
        /// <param name="status">Status B/N/Y</param>

        public SqlDataReader CheckBillStatus4InputVerify(long tokenNo, short userTypeID, string userId, string status)
        {
            try
            {

                // Four inputs go out in this order: token as BigInt, user type as TinyInt, user id
                // as NVarChar(20) and the status as a one-character NVarChar.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckBillStatus4InputVerify", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo), ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID), ModHelper.CreateParameter("@userId", SqlDbType.NVarChar, 20, ParameterDirection.Input, userId), ModHelper.CreateParameter("@status", SqlDbType.NVarChar, 1, ParameterDirection.Input, status));

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // Null when the call throws; otherwise the caller gets an open reader to close.
            return null;
        }

        public SqlDataReader GetRefP2ByNature(string nature)
        {
            try
            {
                // @nature is sent as NVarChar with size 6; the reader is left open for the caller,
                // and null comes back if ExecuteReader throws.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetRefP2ByNature", ModHelper.CreateParameter("@nature", SqlDbType.NVarChar, 6, ParameterDirection.Input, nature));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;
        }
        public SqlDataReader GetRefP2ByNatureForMHChange(string billytpe)
        {
            try
            {
                // The value is bound under the parameter name @billytpe exactly as written here,
                // so that name has to match the procedure's declared parameter for the call to
                // bind.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetRefP2ByNatureForMHChange", ModHelper.CreateParameter("@billytpe", SqlDbType.NVarChar, 6, ParameterDirection.Input, billytpe));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Sends one change record for a token to MHCodeChangeHistoryIns: the XML text and the
        /// other arguments go in as input parameters, and true means the procedure reported at
        /// least one affected row.
        /// </summary>
        public Boolean MHCodeChangeHistoryIns(string xmlText4P1, long TokenNo, string DOCode, string DPCode, string BillType, long BillAmount, string ChangedBy, string ApprovedBy)
        {
            try
            {
                // The new connection replaces whatever the shared connection field held; the
                // finally block disposes it whether the call succeeds or throws.
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[10];
                // NText carries the XML string; 8000 is the size handed to the parameter, not a
                // limit of the NText type itself.
                arParams[0] = ModHelper.CreateParameter("@xmlData4P1", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1);
                arParams[1] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                arParams[2] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                arParams[3] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                arParams[4] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                // BillAmount is a whole number sent as BigInt, so any fractional amount has to be
                // converted to a long before this call.
                arParams[5] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 16, ParameterDirection.Input, BillAmount);
                arParams[6] = ModHelper.CreateParameter("@ChangedBy", SqlDbType.NVarChar, 15, ParameterDirection.Input, ChangedBy);
                arParams[7] = ModHelper.CreateParameter("@ApprovedBy", SqlDbType.NVarChar, 15, ParameterDirection.Input, ApprovedBy);

                // ExecuteNonQuery returns the affected-row count, or -1 when the procedure runs
                // with SET NOCOUNT ON, and -1 falls into the false branch below.
                int noofRows = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MHCodeChangeHistoryIns", arParams);
                if (noofRows >= 1)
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
                // Rethrown with the same message and the original exception as InnerException, so
                // callers see a failure as an exception, never as a false result.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    // Disposing closes the connection this call opened; the shared field still
                    // refers to the disposed object afterwards.
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs UpdateTableAfterMHChange for one token and user id; as with the history insert, one
        /// or more affected rows counts as success.
        /// </summary>
        public Boolean UpdateTableAfterMHChange(long TokenNo, string userid)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                arParams[1] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 15, ParameterDirection.Input, userid);

                // The count returned decides the result: 0 or -1 gives false, 1 or more gives
                // true.
                int noofRows = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateTableAfterMHChange", arParams);
                if (noofRows >= 1)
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
        /// Runs RollBackMHChangeDetails for one token; a false result means no rows were reported
        /// changed, which differs from a thrown exception.
        /// </summary>
        public Boolean RollBackMHChangeDetails(long TokenNo)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);

                // Only the token is sent; the rows the procedure touches depend on the procedure.
                int noofRows = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RollBackMHChangeDetails", arParams);
                if (noofRows >= 1)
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
        /// Asks the database whether an MH code is accepted for a nature by reading the procedure's
        /// return value, not a result set; a thrown error is rethrown rather than turned into
        /// false.
        /// </summary>
        public Boolean Check4DigitDPCode(string MHCode, string nature)
        {
            // Holds the converted return value; the 0 it starts with is overwritten before it is
            // tested.
            int result = 0;
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = ModHelper.CreateParameter("@MHCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, MHCode);
                arParams[1] = ModHelper.CreateParameter("@Nature", SqlDbType.NVarChar, 1, ParameterDirection.Input, nature);
                // Created without a value; the ReturnValue direction makes the server fill it once
                // the procedure has run.
                arParams[2] = ModHelper.CreateParameter("@Result", SqlDbType.Bit, 1, ParameterDirection.ReturnValue);

                 // The affected-row count is ignored here; only the return value filled into
                 // arParams[2] matters.
                 SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fnMHCodeCheck4Nature", arParams);
                 
                 // Convert.ToInt32 turns the returned value into an int, so 1 gives true and 0 or
                 // any other number gives false.
                 result = Convert.ToInt32(arParams[2].Value);
                 if (result == 1)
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
        /// Procedure to return the records for an RSANo for populating in the RSA dropdown list in P3.aspx.cs
        /// </summary>
        /// <returns></returns>
        public SqlDataReader GetAllRefP3()
        {
            try
            {
                // No parameters are needed, so the overload that takes only the command type and
                // procedure name is used; null comes back if it throws.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllRefP3");
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }


        public SqlDataReader getfileinfo(string TOCode, string FTPConnection)
        {

            try
            {

                // Only TOCode is sent, as a four-character NVarChar; the reader goes back to the
                // caller open.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Getfileinfo", ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        public SqlDataReader GetRefP3AllRSANo()
        {
            try
            {
                // Returns every row the procedure yields with no filter; the caller closes the
                // reader, and null means the call failed.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetRefP3AllRSANo");
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        /// <summary>
        /// Procedure to Get the Record Based On The TokenNo (For PL STage)
        /// </summary>
        /// <param name="tokenNo">TokenNo</param>
        /// <returns>A SqlDataReader containing the records</returns>

        public SqlDataReader P2Get(long tokenNo)
        {
            try
            {

                // @tokenNo is BigInt with size 8, the byte width of a long, so any long token
                // value fits.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "P2Get", ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }
        public SqlDataReader P2AMGet(long tokenNo)
        {
            try
            {

                // Same token parameter as P2Get but a different procedure; a failure again yields
                // null rather than an exception.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "P2AMGet", ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        /// <summary>
        /// Procedure to Get the Record Based On The TokenNo (For STA Stage)
        /// </summary>
        /// <param name="tokenNo">TokenNo</param>
        /// <returns>A SqlDataReader containing the records</returns>

        public SqlDataReader P3Get(long tokenNo)
        {
            try
            {

                // The caller must dispose the returned reader; a null return means the call threw.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "P3Get", ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }
        public SqlDataReader P3AMGet(long tokenNo)
        {
            try
            {

                // Pairs with P3Get in the same way P2AMGet pairs with P2Get, with only the
                // procedure name changed.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "P3AMGet", ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        /// <summary>
        /// Procedure to Get the Record Based On The TokenNo (For Final Authentication Stage)
        /// </summary>
        /// <param name="tokenNo">TokenNo</param>
        /// <returns>A SqlDataReader containing the records</returns>

        public SqlDataReader P4Get(long tokenNo)
        {
            try
            {

                // Open reader handed to the caller, or null on failure.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "P4Get", ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }
        public SqlDataReader P4AMGet(long tokenNo)
        {
            try
            {

                // Same single BigInt token parameter as P4Get, sent to P4AMGet.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "P4AMGet", ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        public SqlDataReader R2AMGet(long ChallanNo)
        {
            try
            {
                // The R readers take the same kind of long value but bind it as @ChallanNo rather
                // than @tokenNo.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "R2AMGet", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }
        public SqlDataReader R2Get(long ChallanNo)
        {
            try
            {
                // The reader stays open for the caller; null comes back if ExecuteReader throws.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "R2Get", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        public System.Data.DataSet CheckStampDeduction()
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                // The DataSet is filled completely before it is returned, so disposing the
                // connection in finally leaves the returned data usable.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "CheckStampDeduction");
            }
            catch (Exception ex)
            {
                // Unlike the reader lookups, a failure here is rethrown wrapped, with the original
                // as InnerException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }

        public SqlDataReader R3AMGet(long ChallanNo)
        {
            try
            {
                // Open reader for the caller to close, or null on failure.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "R3AMGet", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }
        public SqlDataReader R3Get(long ChallanNo)
        {
            try
            {
                // Same BigInt @ChallanNo binding as the other R readers.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "R3Get", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        public SqlDataReader R4AMGet(long ChallanNo)
        {
            try
            {
                // A failure returns null, matching R2AMGet and R3AMGet.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "R4AMGet", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }
        public SqlDataReader R4Get(long ChallanNo)
        {
            try
            {
                // The returned reader must be closed by the caller.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "R4Get", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));


            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;

        }

        /// <summary>
        /// Method to Control Pen Record
        /// </summary>
        /// <returns></returns>
        public Boolean DoRefPenCheck(string dpcode)
        {
            try
            {
                // Opens its own connection in the shared field, disposed in the finally block
                // below.
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                // Holds the procedure's return value; it is read only after ExecuteNonQuery has
                // completed.
                arParams[1] = ModHelper.CreateParameter("@returnval", SqlDbType.Bit, 1, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fnRefPenCheck", arParams);
                // Convert.ToBoolean maps 0 to false and any nonzero value to true.
                return Convert.ToBoolean(arParams[1].Value);
            }

            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
            // Reached only after an exception, so a failed call and a negative check both return
            // false and cannot be told apart.
            return false;
        }
        public String GetDPCode4SANo(string SANo)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                // @SANo is limited to three characters and the code comes back through a
                // ReturnValue parameter declared NVarChar with size 15.
                arParams[0] = ModHelper.CreateParameter("@SANo", SqlDbType.NVarChar, 3, ParameterDirection.Input, SANo);
                arParams[1] = ModHelper.CreateParameter("@returnval", SqlDbType.NVarChar, 15, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetDPCode4SANo", arParams);
                // The value is turned into a string with ToString; if it came back as DBNull this
                // yields an empty string, since DBNull.ToString returns "".
                return (arParams[1].Value.ToString());
            }

            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
            // Null here means the call threw, which differs from the empty string a DBNull result
            // gives.
            return null;
        }

        public SqlDataReader GetChallanFirstPart(string TOCode)
        {
            try
            {
                // TOCode is sent as a four-character NVarChar; the caller closes the returned
                // reader, and null comes back on failure.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChallanFirstPart", ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            return null;
        }
        public SqlDataReader GetBillSub1(string billType, int billCategory)
        {
            try
            {
                // billCategory is an int sent as TinyInt, so only values 0 to 255 are accepted by
                // the server type.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillSub1", ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, billType), ModHelper.CreateParameter("@Category", SqlDbType.TinyInt, 2, ParameterDirection.Input, billCategory));
            }
            catch (Exception ex)
            {
                // Failures here are rethrown wrapped rather than turned into null, so callers get
                // either a reader or an exception.
                throw new Exception(ex.Message, ex);
            }
        }
        public SqlDataReader GetBillSub1ByCode(string Code, string BillType)
        {
            try
            {
                // Code goes as up to 3 characters and BillType as NVarChar with size 2, narrower
                // than the size 6 used for BillType by GetBillSub1 and GetBillSub2.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillSub1ByCode", ModHelper.CreateParameter("@Code", SqlDbType.NVarChar, 3, ParameterDirection.Input, Code), ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 2, ParameterDirection.Input, BillType));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        public SqlDataReader GetBillSub2(string billType, int billCategory)
        {
            try
            {
                // Same parameters and types as GetBillSub1, sent to GetBillSub2; the caller closes
                // the returned reader.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillSub2", ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, billType), ModHelper.CreateParameter("@Category", SqlDbType.TinyInt, 2, ParameterDirection.Input, billCategory));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        public String GetFormUrl(String billType)
        {

            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, billType);
                // The URL comes back through this ReturnValue parameter, declared NVarChar with
                // size 100, not through a result set.
                arParams[1] = ModHelper.CreateParameter("@FormUrl", SqlDbType.NVarChar, 100, ParameterDirection.ReturnValue);


                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fnGetFormUrl", arParams);
                // ToString gives the text form of whatever the parameter holds after the call.
                return arParams[1].Value.ToString();
            }

            catch (Exception ex)
            {
                // Errors are rethrown with the original as InnerException, never swallowed.
                throw new Exception(ex.Message, ex);
                
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        public String GetAdjbudget(String billsub1)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@BillSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billsub1);
                // The answer is one character read from the ReturnValue parameter after
                // fnGetAdjbudget runs.
                arParams[1] = ModHelper.CreateParameter("@Adjbudget", SqlDbType.NVarChar, 1, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fnGetAdjbudget", arParams);
                // The single character is returned as a string; a DBNull value would come back as
                // "".
                return arParams[1].Value.ToString();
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
        /// To return the list of records for populating in various dropdown lists
        /// </summary>
        /// <param name="spName">The procedure name</param>
        /// <param name="parameterValues">The values of input sql parameters used for filtering the records</param>
        /// <returns>A SqlDataReader instance containing the records</returns>
        public SqlDataReader GetRecords4LookUp(string spName, params object[] parameterValues)
        {
            try
            {
                // GetSpParameterSet looks up the parameters that spName declares, so callers pass
                // only values and never build SqlParameters themselves.
                SqlParameter[] arrP1 = SqlHelperParameterCache.GetSpParameterSet(spName);
                // AssignParameterValues pairs the values with those parameters in order, so
                // parameterValues must follow the procedure's declared parameter order.
                AssignParameterValues(arrP1, parameterValues);
                // The filled parameter set is sent with the procedure; the reader goes back open
                // for the caller to close.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spName, arrP1);
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception(ex.Message, ex);
            }
            // Null when the lookup, the value assignment or the execution throws.
            return null;
        }

        //function for getting ADHDCode for auto updating in transaction form
        public string GetADHDCode(string txtdpcode)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[1];
                object result = null;
                parms[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 20, ParameterDirection.Input, txtdpcode);
                // ExecuteScalar yields the first column of the first row, or null when the
                // procedure returns no rows.
                result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetADHDCode", parms);
                if (result != null)
                {
                    // A non-empty value is returned as is; an empty one, including a NULL column
                    // since DBNull.ToString() gives "", becomes a single space, so DBNull gives ""
                    // and then " ".
                    return (result.ToString().Length > 0) ? result.ToString() : " ";
                }
                else
                {
                    // No row at all gives an empty string, so " " and "" mark different cases for
                    // the caller.
                    return "";
                };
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

        public string GetADHDCodeAM(string txtdpcode)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[1];
                object result = null;
                parms[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 20, ParameterDirection.Input, txtdpcode);
                // Same scalar handling as GetADHDCode, sent to GetADHDCodeAM: no row gives "", an
                // empty or NULL value gives " ".
                result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetADHDCodeAM", parms);
                if (result != null)
                {
                    return (result.ToString().Length > 0) ? result.ToString() : " ";
                }
                else
                {
                    return "";
                };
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
        //For Demand Generation
        public DataTable GetP2RecordsForDemand(string txtdateTr, string stocode)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                DataSet dataSet = new DataSet();
                // dateTr is sent as text of up to 10 characters, so the date format is whatever
                // the caller builds and the procedure parses.
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // The local DataSet created above is replaced by the one SqlHelper fills and
                // returns.
                dataSet = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2RecordsForDemand", arParams);
                // Only the first table is used; a procedure that returns no result set makes
                // Tables[0] throw, and the catch below rethrows that.
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                // Rethrown as an ApplicationException built from the message alone, with no
                // InnerException set.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        public DataTable GetP2RecordsForDemandAM(string txtdateTr, string stocode)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                DataSet dataSet = new DataSet();
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // Same two parameters and first-table handling as GetP2RecordsForDemand, against
                // GetP2RecordsForDemandAM.
                dataSet = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2RecordsForDemandAM", arParams);
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                // Only the message is carried into the ApplicationException.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        public DataTable GetR2RecordsForDemand(string txtdateTr, string stocode)
        {
            try
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                DataSet dataSet = new DataSet();
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // The R2 demand query takes the same date text and four-character office code as
                // the P2 versions; only the first returned table is handed back.
                dataSet = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR2RecordsForDemand", arParams);
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The DataTable stays usable after the connection is disposed because it is
                // already filled.
                if (connection != null) connection.Dispose();
            }

        }





    }
}
