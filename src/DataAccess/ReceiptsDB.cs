/*
 * Wraps stored procedures, named for receipts, receipt transactions, funds receipts, deposits,
 * challan numbers and refunds, where each public method builds typed input parameters with
 * ModHelper.CreateParameter and runs one procedure through SqlHelper. Write methods put a new
 * SqlConnection into the shared connection field, run a non-query, turn the reported row count
 * into a bool or a deposit number, and dispose the connection in finally. Lookups mostly hand back
 * open SqlDataReader objects for the caller to read and close, while GetReceiptTran and
 * BindRecDPCode return disconnected DataSet or DataTable results. Caught failures are rethrown as
 * new exceptions carrying the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// Holds no state beyond the connection string read once at construction and a connection field
    /// that methods overwrite on every call, so the field only ever refers to the most recent
    /// call's connection.
    /// </summary>
    public class ReceiptsDB
    {
        /// <summary>
        /// Read once in the constructor and reused by every method that builds its own
        /// SqlConnection; changing the helper's value later does not affect an existing instance.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Reassigned at the start of each connection-based method and disposed in that method's
        /// finally block, except in GETDDLDEPOSITTYPE, where the returned reader still depends on
        /// it.
        /// </summary>
        private SqlConnection connection;

        /// <summary>
        /// Copies SqlHelper.GetConnectionString into the field, so any instance created before that
        /// value is usable will carry whatever value the helper returned at that moment.
        /// </summary>
        public ReceiptsDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }
        /// <summary>
        /// Parameterless overload that returns a reader, unlike the bool overload below, and calls
        /// the procedure named "ReceiptIns" rather than "ReceiptsIns"; the reader is not closed
        /// here, so the caller owns it.
        /// </summary>
        public SqlDataReader ReceiptsIns()
        {
            try
            {
                SqlDataReader dr;
                // This overload of ExecuteReader takes no connection argument, so which connection
                // the reader runs on is decided inside SqlHelper, not by the connection field.
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptIns");
                return dr;
            }
            catch (Exception e)
            {
                // Rethrows as a plain System.Exception with the same message; callers that need
                // the original exception type must look at InnerException.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Inserts one receipt header from a voucher number, date and two short codes, and reports
        /// success only when the procedure affects exactly one row.
        /// </summary>
        public bool ReceiptsIns(int VoucherNumber, DateTime VoucherDate, string DoCode, string ReceiptType)
        {
            try
            {
                // A new connection per call; the finally block below disposes it whether the call
                // succeeds, returns false or throws.
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[4];

                param[0] = ModHelper.CreateParameter("@VoucherNumber", SqlDbType.Int, 4, ParameterDirection.Input, VoucherNumber);
                param[1] = ModHelper.CreateParameter("@VoucherDate", SqlDbType.DateTime, 8, ParameterDirection.Input, VoucherDate);
                // @DoCode is declared with size 5 and @ReceiptType with size 2; callers are
                // expected to pass codes within those lengths.
                param[2] = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
                param[3] = ModHelper.CreateParameter("@ReceiptType", SqlDbType.NVarChar, 2, ParameterDirection.Input, ReceiptType);
                // The integer returned by SqlHelper.ExecuteNonQuery is treated as the affected-row
                // count reported for the procedure.
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ReceiptsIns", param);
                // Exactly one row counts as success: a count of 0 (nothing inserted) or 2 (for
                // example extra rows touched inside the procedure) both return false rather than
                // throwing.
                if (Result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                // The null check means disposal is attempted only when the field holds a
                // connection; the dispose runs after the return value has already been computed.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds one line to a voucher, keyed by voucher number and DP code, and returns true only
        /// when exactly one row is affected.
        /// </summary>
        public bool ReceiptTranIns(int voucherNo, string dpcode, double amount)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@VoucherNumber", SqlDbType.Int, 4, ParameterDirection.Input, voucherNo);
                param[1] = ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                // The amount arrives as a double but is declared as BigInt, so the value sent is
                // whatever the parameter conversion makes of it; whole-number amounts such as
                // 1500.0 map directly to 1500.
                param[2] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, amount);
                
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ReceiptTranIns", param);
                // Same exact-one-row rule as ReceiptsIns: 0 or more than 1 affected rows give
                // false.
                if (Result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Update counterpart of ReceiptTranIns with the same three parameters and sizes; the
        /// voucher number and DP code identify the line whose amount is replaced by the procedure.
        /// </summary>
        public bool ReceiptTranUpd(int voucherNo, string dpcode, double amount)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@VoucherNumber", SqlDbType.Int, 4, ParameterDirection.Input, voucherNo);
                param[1] = ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                param[2] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, amount);
                
                // Returns true only when the procedure reports exactly one updated row, so an
                // unknown voucher or DP code yields false instead of an exception.
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ReceiptTranUpd", param);
                if (Result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Returns every result set of GetReceiptTran for one voucher as a DataSet, which stays
        /// usable after the connection is disposed in finally because a DataSet holds its rows in
        /// memory.
        /// </summary>
        public DataSet GetReceiptTran(int voucherNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter param = ModHelper.CreateParameter("@VoucherNumber", SqlDbType.Int, 4, ParameterDirection.Input, voucherNo);

                // The single parameter is passed directly, not in an array, which SqlHelper
                // accepts through its parameter list overload.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetReceiptTran", param);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Deletes one voucher line identified by voucher number and DP code; true means exactly
        /// one row was removed.
        /// </summary>
        public bool ReceiptTranDel(int voucherNo, string DpCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[2];

                param[0] = ModHelper.CreateParameter("@VoucherNumber", SqlDbType.Int, 4, ParameterDirection.Input, voucherNo);
                param[1] = ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DpCode);
                
                // A voucher line that does not exist affects 0 rows and returns false, so callers
                // can distinguish "nothing deleted" from a database error, which still throws.
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ReceiptTranDel", param);
                if (Result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Returns an open reader over all DO codes; differs from GetAllDOCodes(string) below only
        /// by letter case, which C# treats as a separate method calling a separate procedure name.
        /// </summary>
        public SqlDataReader GetAllDoCodes()
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllDoCodes");
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Open reader over the receipt type list; the caller must close it, since nothing here
        /// does.
        /// </summary>
        public SqlDataReader GetReceiptTypeMas()
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetReceiptTypeMas");
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Looks up a single DP code for an MH code through a scalar call and returns it as a
        /// string.
        /// </summary>
        public string GetDPCode(string MHCode)
        {
            string DPCode;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                // @MHCode is declared with size 11 here, whereas GetRefdprDPCode uses size 4 for a
                // parameter of the same name.
                param[0] = ModHelper.CreateParameter("@MHCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCode);

                // A null scalar casts to a null string and is returned as is; a DBNull or
                // non-string first column fails the cast, and the resulting InvalidCastException
                // is rethrown by the catch.
                DPCode = (string)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetDPCode", param);

                return DPCode;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Open reader over the funds and SA code list; no parameters are sent.
        /// </summary>
        public SqlDataReader ReceiptsFundsSaCodeGet()
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptsFundsSaCodeGet");
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Open reader over receipt subtypes; closing it is the caller's job.
        /// </summary>
        public SqlDataReader ReceiptSubTypeGet()
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptSubTypeGet");
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Parameterless overload that lists funds codes; the string overload below calls a
        /// different procedure for the details of one code.
        /// </summary>
        public SqlDataReader ReceiptFundsCodeGet()
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptFundsCodeGet");
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }


        //For TOCode Fetching
        public SqlDataReader STOCodeGet()
        {
            try
            {
                SqlDataReader dr;
                // Returns an open reader from STOCodeGet with no parameters; the reader is the
                // caller's to close.
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "STOCodeGet");
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public SqlDataReader ReceiptFundsCodeGet(string Code)
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptFundsCodeDetailsGet", ModHelper.CreateParameter("@code", SqlDbType.NVarChar, 2, ParameterDirection.Input, Code));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public SqlDataReader ReceiptSACodeGet(string SANo)
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptSACodeDetailsGet", ModHelper.CreateParameter("@SANo", SqlDbType.NVarChar, 3, ParameterDirection.Input, SANo));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public bool AMReceiptsFundsIns(string Type
                                    , string DoType
                                    , string Name
                                    , string DPCode
                                    , string SaNo
                                    , string SRCode
                                    , string Remarks
                                    , long Amount
                                    , string PAY_NATURE
                                    , string ReceiptDate
                                    , string UserID
                                    , string FundsCode
                                    , string TOCode
                                    , string AMSign)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[14];

                param[0] = ModHelper.CreateParameter("@Type", SqlDbType.NVarChar, 1, ParameterDirection.Input, Type);
                param[1] = ModHelper.CreateParameter("@DoType", SqlDbType.NVarChar, 1, ParameterDirection.Input, DoType);
                param[2] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                param[3] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[4] = ModHelper.CreateParameter("@SaNo", SqlDbType.NVarChar, 3, ParameterDirection.Input, SaNo);
                param[5] = ModHelper.CreateParameter("@SRCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, SRCode);
                param[6] = ModHelper.CreateParameter("@Remarks", SqlDbType.NVarChar, 50, ParameterDirection.Input, Remarks);
                param[7] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount);
                param[8] = ModHelper.CreateParameter("@PAY_NATURE", SqlDbType.NVarChar, 1, ParameterDirection.Input, PAY_NATURE);
                // The receipt date travels as an NVarChar of size 10 and is not parsed here, so
                // its format is entirely the caller's responsibility.
                param[9] = ModHelper.CreateParameter("@ReceiptDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ReceiptDate);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 6, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@FundsCode", SqlDbType.NVarChar, 2, ParameterDirection.Input, FundsCode);
                param[12] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[13] = ModHelper.CreateParameter("@AMSign", SqlDbType.NVarChar, 1, ParameterDirection.Input, AMSign);

                // The procedure is expected to touch several rows in one call; the count checked
                // below is its total across those statements.
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMReceiptsFundsIns", param);
                // Only an exact count of 4 returns true; for example 3 or 5 affected rows both
                // return false, and no exception is raised for either.
                if (Result == 4)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Updates an existing funds receipt identified by ChallanNo; the parameter order in the
        /// array differs from the insert (DoType moves to index 11 and AMDate is added).
        /// </summary>
        public bool AMReceiptsFundsUpt(long ChallanNo
                                        , string Type
                                        , string Name
                                        , string DPCode
                                        , string SaNo
                                        , string SRCode
                                        , string Remarks
                                        , long Amount
                                        , string PAY_NATURE
                                        , string ReceiptDate
                                        , string UserID
                                        , string DoType
                                        , string FundsCode
                                        , string AMDate
                                        , string AMSign)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[15];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);
                param[1] = ModHelper.CreateParameter("@Type", SqlDbType.NVarChar, 1, ParameterDirection.Input, Type);
                param[2] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                param[3] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[4] = ModHelper.CreateParameter("@SaNo", SqlDbType.NVarChar, 3, ParameterDirection.Input, SaNo);
                param[5] = ModHelper.CreateParameter("@SRCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, SRCode);
                param[6] = ModHelper.CreateParameter("@Remarks", SqlDbType.NVarChar, 50, ParameterDirection.Input, Remarks);
                param[7] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount);
                param[8] = ModHelper.CreateParameter("@PAY_NATURE", SqlDbType.NVarChar, 1, ParameterDirection.Input, PAY_NATURE);
                param[9] = ModHelper.CreateParameter("@ReceiptDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ReceiptDate);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 6, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@DoType", SqlDbType.NVarChar, 1, ParameterDirection.Input, DoType);
                param[12] = ModHelper.CreateParameter("@FundsCode", SqlDbType.NVarChar, 2, ParameterDirection.Input, FundsCode);
                param[13] = ModHelper.CreateParameter("@AMDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, AMDate);
                param[14] = ModHelper.CreateParameter("@AMSign", SqlDbType.NVarChar, 1, ParameterDirection.Input, AMSign);

                // The same Type, Name, DPCode and other values as the insert are sent again in
                // full, so callers must supply every field, not only the changed ones.
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMReceiptsFundsUpt", param);
                // Success requires exactly 3 affected rows, not the 4 required by the insert; any
                // other count returns false.
                if (Result == 3)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }


        //for postestreceipt.aspx
        public bool ReceiptsFundsIns(string Type
                                    , string DoType
                                    , string Name
                                    , string DPCode
                                    , string SaNo
                                    , string SRCode
                                    , string Remarks
                                    , long Amount
                                    , string PAY_NATURE
                                    , string ReceiptDate
                                    , string UserID
                                    , string FundsCode
                                    , string TOCode
                                    , string Docode)
        {
            // Non-AM counterpart of AMReceiptsFundsIns: same procedure shape and sizes, but the
            // fourteenth parameter is @DOCode instead of @AMSign.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[14];

                param[0] = ModHelper.CreateParameter("@Type", SqlDbType.NVarChar, 1, ParameterDirection.Input, Type);
                param[1] = ModHelper.CreateParameter("@DoType", SqlDbType.NVarChar, 1, ParameterDirection.Input, DoType);
                param[2] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                param[3] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[4] = ModHelper.CreateParameter("@SaNo", SqlDbType.NVarChar, 3, ParameterDirection.Input, SaNo);
                param[5] = ModHelper.CreateParameter("@SRCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, SRCode);
                param[6] = ModHelper.CreateParameter("@Remarks", SqlDbType.NVarChar, 50, ParameterDirection.Input, Remarks);
                param[7] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount);
                param[8] = ModHelper.CreateParameter("@PAY_NATURE", SqlDbType.NVarChar, 1, ParameterDirection.Input, PAY_NATURE);
                param[9] = ModHelper.CreateParameter("@ReceiptDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ReceiptDate);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 6, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@FundsCode", SqlDbType.NVarChar, 2, ParameterDirection.Input, FundsCode);
                param[12] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // @DOCode is declared with size 5, matching @DoCode in ReceiptsIns.
                param[13] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, Docode);

                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ReceiptsFundsIns", param);
                // As with the AM insert, exactly four affected rows is the only outcome that
                // returns true.
                if (Result == 4)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Non-AM update; takes all fifteen values of AMReceiptsFundsUpt plus Docode as a sixteenth
        /// parameter, so the array is sized 16.
        /// </summary>
        public bool ReceiptsFundsUpt(long ChallanNo
                                        , string Type
                                        , string Name
                                        , string DPCode
                                        , string SaNo
                                        , string SRCode
                                        , string Remarks
                                        , long Amount
                                        , string PAY_NATURE
                                        , string ReceiptDate
                                        , string UserID
                                        , string DoType
                                        , string FundsCode
                                        , string AMDate
                                        , string AMSign
                                        , string Docode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[16];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);
                param[1] = ModHelper.CreateParameter("@Type", SqlDbType.NVarChar, 1, ParameterDirection.Input, Type);
                param[2] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                param[3] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[4] = ModHelper.CreateParameter("@SaNo", SqlDbType.NVarChar, 3, ParameterDirection.Input, SaNo);
                param[5] = ModHelper.CreateParameter("@SRCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, SRCode);
                param[6] = ModHelper.CreateParameter("@Remarks", SqlDbType.NVarChar, 50, ParameterDirection.Input, Remarks);
                param[7] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount);
                param[8] = ModHelper.CreateParameter("@PAY_NATURE", SqlDbType.NVarChar, 1, ParameterDirection.Input, PAY_NATURE);
                param[9] = ModHelper.CreateParameter("@ReceiptDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ReceiptDate);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 6, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@DoType", SqlDbType.NVarChar, 1, ParameterDirection.Input, DoType);
                param[12] = ModHelper.CreateParameter("@FundsCode", SqlDbType.NVarChar, 2, ParameterDirection.Input, FundsCode);
                param[13] = ModHelper.CreateParameter("@AMDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, AMDate);
                param[14] = ModHelper.CreateParameter("@AMSign", SqlDbType.NVarChar, 1, ParameterDirection.Input, AMSign);
                // The parameter name here is "@Docode", spelled differently from "@DOCode" in
                // ReceiptsFundsIns; the procedure's own declaration decides whether the spelling
                // matters.
                param[15] = ModHelper.CreateParameter("@Docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, Docode);

                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ReceiptsFundsUpt", param);
                // Exactly three affected rows means success, mirroring AMReceiptsFundsUpt.
                if (Result == 3)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Reads one funds receipt by challan number for the AM flow; the returned reader is open
        /// and owned by the caller.
        /// </summary>
        public SqlDataReader AMReceiptsFundsGet(long ChallanNo)
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "AMReceiptsFundsGet", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        //for postestreceipts.aspx
        public SqlDataReader ReceiptsFundsGet(long ChallanNo)
        {
            try
            {
                SqlDataReader dr;
                // Same shape as AMReceiptsFundsGet but calls ReceiptsFundsGet, so the two flows
                // read through separate procedures for the same challan number.
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ReceiptsFundsGet", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        //for ammodifypostestreceipts.aspx
        public SqlDataReader GetReceiptsDetailsByChallanNo(long challanNo)
        {
            try
            {
                // The challan number is sent as BigInt, matching the long parameter, so values
                // beyond the int range are passed without loss.
                SqlParameter parameter = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetReceiptsDetailsByChallanNo", parameter);
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            
        }

        //for AMRefunds.aspx
        public SqlDataReader AMReceiptsRefundsGet(long challanNo)
        {
            try
            {
                SqlDataReader dr;
                // The method name reads AMReceiptsRefunds but the procedure called is
                // AMRefundsReceiptsGet; searches by procedure name must use the latter.
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "AMRefundsReceiptsGet", ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        //for RefundPreRec.aspx
        public SqlDataReader ReceiptsRefundsGet(long challanNo)
        {
            try
            {
                // Builds the parameter first and hands it to ExecuteReader; the result is an open
                // reader the caller must close.
                SqlParameter param = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "RefundsReceiptsGet", param);
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Filters DO codes by a four-character TO code; see GetAllDoCodes for the unfiltered,
        /// differently cased method.
        /// </summary>
        public SqlDataReader GetAllDOCodes(string TOCode)
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllDOCodes", ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        public SqlDataReader GetAllDOCodesforReceipt(string TOCode)
        {
            try
            {
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllDOCodesforReceipt", ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
                return dr;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Obtains the next AM challan number for a TO code by reading the procedure's return value
        /// rather than a result set.
        /// </summary>
        public long GetNextAMChallanNo(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                string ChallanNo;
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // Declared with ReturnValue direction, so its Value is only filled after
                // execution; it stays at index 1 because the code below reads it by that index.
                param[1] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 14, ParameterDirection.ReturnValue);

                // The scalar result itself is discarded; only the side effect of filling param[1]
                // is used.
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetNextAMChallanNo", param);
                // If Value is null, ToString throws; a DBNull value becomes an empty string, which
                // makes the conversion below fail.
                ChallanNo = param[1].Value.ToString();
                // A numeric string such as "1200045" becomes 1200045; an empty or non-numeric
                // string throws FormatException, which the catch rethrows.
                return Convert.ToInt64(ChallanNo);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Returns an open reader over deposit types using a connection created here; unlike the
        /// write methods, this one has no finally block.
        /// </summary>
        public SqlDataReader GETDDLDEPOSITTYPE()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Disposing the connection here would end the reader before the caller could use
                // it, so the connection stays open until the caller deals with the reader it runs
                // on.
                return SqlHelper.ExecuteReader(connection , CommandType.StoredProcedure, "GETDDLDEPOSITTYPE");
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public long depositmasterIns(string remittersname,
                                          string deposit_type,
                                            string depositdate,
                                             long depositamount,
                                            string bankchallannumber,
                                            string Dpcode, 
                                                 string  RefAuthority,
                                                 string DepositPlace,
                                                 string purpose,
                                                 string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[11];
                param[0] = ModHelper.CreateParameter("@remittersname", SqlDbType.NVarChar, 50, ParameterDirection.Input, remittersname);
                param[1] = ModHelper.CreateParameter("@deposit_type", SqlDbType.NVarChar, 20, ParameterDirection.Input, deposit_type);
                // The deposit date is sent as text of size 10, like the receipt dates above, and
                // is not validated here.
                param[2] = ModHelper.CreateParameter("@depositdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, depositdate);
                param[3] = ModHelper.CreateParameter("@depositamount", SqlDbType.BigInt, 8, ParameterDirection.Input, depositamount);
                param[4] = ModHelper.CreateParameter("@bankchallannumber", SqlDbType.NVarChar, 17, ParameterDirection.Input, bankchallannumber);
                param[5] = ModHelper.CreateParameter("@Dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, Dpcode);
                // Output parameter; it must remain at index 6 because the number returned below is
                // read from param[6] after execution.
                param[6] = ModHelper.CreateParameter("@DepositNo", SqlDbType.BigInt, 8, ParameterDirection.Output);
                param[7]= ModHelper.CreateParameter("@RefAuthority", SqlDbType.NVarChar, 30, ParameterDirection.Input, RefAuthority);
                param[8] = ModHelper.CreateParameter("@DepositPlace", SqlDbType.NVarChar, 30, ParameterDirection.Input, DepositPlace);
                param[9] = ModHelper.CreateParameter("@purpose", SqlDbType.NVarChar, 50, ParameterDirection.Input, purpose);
                param[10] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                // Output values are only available after this call completes, so the read of
                // param[6] must come after it.
                int Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "depositmasterIns", param);
                // Requires more than one affected row: a count of 2 or more returns the deposit
                // number, while 0 or 1 returns -1.
                if (Result > 1)
                {
                    // If the procedure leaves @DepositNo as DBNull, Convert.ToInt64 throws and the
                    // catch rethrows it instead of returning -1.
                    return Convert.ToInt64(param[6].Value);
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Non-AM counterpart of GetNextAMChallanNo, calling GetNextChallanNo with the same
        /// return-value technique.
        /// </summary>
        public long GetNextChallanNo(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                string ChallanNo;
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // Declared with size 17 here against 14 in GetNextAMChallanNo; either way the
                // value is read back through its string form.
                param[1] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 17, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetNextChallanNo", param);
                ChallanNo = param[1].Value.ToString();
                // Converts the returned text to a long; for example "20240001" would yield
                // 20240001, and an empty string throws FormatException.
                return Convert.ToInt64(ChallanNo);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        public string GetRefdprDPCode(string MHCode)
        {
            string DPCode;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@MHCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, MHCode);

                // As in GetDPCode, a null result returns null and a DBNull result fails the cast
                // and is rethrown.
                DPCode = (string)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefdprDPCode", param);

                return DPCode;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Reads the details of one challan; the reader is open on return and not closed by this
        /// method.
        /// </summary>
        public SqlDataReader GetChallanDetails(long challanNo)
        {
            try
            {
                
                
                SqlParameter param = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                SqlDataReader dr;
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChallanDetails", param);
                return dr;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Sends two XML text payloads and a TO code to AMRefundsReceiptsIns in one call, so the
        /// procedure handles both payloads together.
        /// </summary>
        public bool AMRefundsReceiptsIns(string xmlText4R1R2, string xmlText4R3,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                    SqlParameter[] param = new SqlParameter[3];
      
                        // NText parameters carry the XML strings; the size argument given is 8000.
                        param[0] = ModHelper.CreateParameter("@xmlData4R1R2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R2);
                        param[1] = ModHelper.CreateParameter("@xmlData4R3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R3);
                        param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                        int Result = 0;

                             // Result starts at 0 so the check below has a defined value, though
                             // it is always overwritten by this call before being read.
                             Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMRefundsReceiptsIns", param);

                    //Insert into ReceiptRefunds:
                            if (Result > 0)
                            {
                                // Any positive count means success, unlike the fixed counts of the
                                // funds methods; only 0 or a negative count returns false.
                                return true;
                            }
                            else
                            {
                                return false;
                            }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Non-AM refund insert: sends the same two XML payloads as AMRefundsReceiptsIns but no TO
        /// code.
        /// </summary>
        public bool RefundsReceiptsIns(string xmlText4R1R2, string xmlText4R3)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@xmlData4R1R2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R2);
                param[1] = ModHelper.CreateParameter("@xmlData4R3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R3);
                int Result = 0;

                // The procedure name here is RefundsReceiptsIns; success below is any positive
                // affected-row count.
                Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RefundsReceiptsIns", param);

                //Insert into ReceiptRefunds:
                if (Result > 0)
                {
                    // Reached for a count of 1 or more; a procedure that changes nothing returns
                    // false rather than throwing.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// AM refund update taking the same two XML payloads as the insert; which rows are updated
        /// is decided inside the procedure from the XML.
        /// </summary>
        public bool AMRefundsReceiptsUpt(string xmlText4R1R2, string xmlText4R3)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@xmlData4R1R2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R2);
                param[1] = ModHelper.CreateParameter("@xmlData4R3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R3);
                int Result = 0;

                // Any count above zero returns true below, so partial updates cannot be
                // distinguished from complete ones by this result.
                Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMRefundsReceiptsUpt", param);

                //Insert into ReceiptRefunds:
                if (Result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Non-AM refund update, matching AMRefundsReceiptsUpt but calling RefundsReceiptsUpt.
        /// </summary>
        public bool RefundsReceiptsUpt(string xmlText4R1R2, string xmlText4R3)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@xmlData4R1R2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R2);
                param[1] = ModHelper.CreateParameter("@xmlData4R3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R3);
                int Result = 0;

                // True for any positive count; 0 affected rows returns false.
                Result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RefundsReceiptsUpt", param);

                //Insert into ReceiptRefunds:
                if (Result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Returns an open reader. A failed query is thrown on, with the original exception kept as
        /// the inner exception.
        /// </summary>
        public SqlDataReader GetFullTokenNo()
        {
            try
            {
                // Calls the connectionless ExecuteReader overload, so the returned reader's
                // connection is managed by SqlHelper, not by the connection field.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFullTokenNo");
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            return null;
        }

        /// <summary>
        /// Returns the first table produced by GetRecDPCode for one DP code, detached from the
        /// connection disposed in finally.
        /// </summary>
        public DataTable BindRecDPCode(string DPCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[1];
                // Uses VarChar rather than the NVarChar used elsewhere, with size 4, although the
                // DPCode parameters of the write methods are sized 15.
                param[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 4, ParameterDirection.Input, DPCode);

               
                // The dataset is fully read into memory before the finally block disposes the
                // connection.
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRecDPCode", param);
              
                // If the procedure produces no result set, Tables[0] throws
                // IndexOutOfRangeException, which the catch converts.
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                // Unlike every other method, this rethrows an ApplicationException with only the
                // message, so the original exception and its stack trace are not carried along.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                // Runs after the table has been taken from the dataset, so disposing here does not
                // affect the returned DataTable.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
    }
}
