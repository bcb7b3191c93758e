/*
 * Wraps a set of SQL Server stored procedures for bill, token, challan, GPF and file-upload
 * records, turning each .NET call into one procedure call with typed parameters built by
 * ModHelper.CreateParameter. Results come back in whatever shape the caller needs: a DataTable
 * (the first result set), a whole DataSet, an SqlDataReader, a bool from a scalar test, or a
 * string. Some methods open an SqlConnection in the shared connection field and dispose it in
 * finally; others use SqlHelper overloads that take no connection object. Failures are handled in
 * two ways: a few methods rethrow, while most end by returning null or false, so callers must
 * check for those values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess
{
    public partial class CommonDB
    {

        /// <summary>
        /// Default connection string, copied once in the constructor. Methods that take an
        /// FTPConnection argument use that caller-supplied string instead and never read this one.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// One field shared by every method that opens a connection. Each call overwrites it with a
        /// new SqlConnection and disposes it in finally, so no open connection carries over from
        /// one call to the next.
        /// </summary>
        private SqlConnection connection;
        Converttodate cvtdt = new Converttodate();

        public CommonDB()
        {
            // The string value is read here only once, so a later change to
            // SqlHelper.GetConnectionString does not reach an instance that already exists.
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Runs CheckfileExists against the database named by the caller's FTPConnection string,
        /// not the default one, and returns the first result table. The TO code is sent as
        /// NVarChar(4) and the batch text as VarChar(17).
        /// </summary>
        public DataTable CheckfileExists(string tocode, string dtbatch, string FTPConnection)
        {
         
            try
            {
                connection = new SqlConnection(FTPConnection);


                SqlParameter[] pms = new SqlParameter[2];

                pms[0] = ModHelper.CreateParameter("@Tocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, tocode);
                pms[1] = ModHelper.CreateParameter("@dtbatch", SqlDbType.VarChar, 17, ParameterDirection.Input, dtbatch);
               
                // Tables[0] expects the procedure to return at least one result set. If it returns
                // none, the indexer throws, and the catch turns that into an ApplicationException
                // like any other failure.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "CheckfileExists", pms).Tables[0];
            }
            catch (Exception ex)
            {
                // Only the message text is carried into the ApplicationException. Callers catching
                // it see neither the original exception type nor an inner exception.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The null check matters when the SqlConnection constructor itself throws, for
                // example on a malformed connection string. In that case the field still holds its
                // earlier value, which is null on a fresh instance or an already disposed
                // connection, and disposing that again does no harm.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the first GetLastuploaded table for a month sent as NVarChar(2) and a year sent
        /// as VarChar(4), both as text, on the default database. Failures surface as
        /// ApplicationException, as in CheckfileExists.
        /// </summary>
        public DataTable GetLastuploaded(string mnth, string yr)
        {
        
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] pms = new SqlParameter[2];

                pms[0] = ModHelper.CreateParameter("@mnth", SqlDbType.NVarChar, 2, ParameterDirection.Input, mnth);
                pms[1] = ModHelper.CreateParameter("@yr", SqlDbType.VarChar, 4, ParameterDirection.Input, yr);

                
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetLastuploaded", pms).Tables[0];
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
        /// Calls SavefileinControl on the database named by FTPConnection and returns nothing. Any
        /// failure is rethrown as an ApplicationException that carries only the message.
        /// </summary>
        public void Savefilename(string tocode, string dtbatch, string FTPConnection)
{
            
try
    {
        
            connection = new SqlConnection(FTPConnection);
            SqlParameter[] pms = new SqlParameter[3];
            pms[0] = ModHelper.CreateParameter("@Tocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, tocode);
            pms[1] = ModHelper.CreateParameter("@dtbatch", SqlDbType.NVarChar, 50, ParameterDirection.Input, dtbatch);
      
            
             // The affected-row count is discarded. Success is shown only by the method returning
             // without an exception.
             SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"SavefileinControl", pms);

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
        /// Sends a user ID, TO code and file name to SavefileinControl on the default database and
        /// turns the affected-row count into a bool. Failures are rethrown as ApplicationException.
        /// </summary>
        public bool Savefiledata(string UserID, string TOCode, string filename)
{

            try
            {

                connection = new SqlConnection(connectionString);


                // Convert.ToBoolean on an int gives true for any non-zero value. One row affected
                // gives true and zero gives false. A count of -1, which ADO.NET reports when the
                // procedure runs with NOCOUNT on, also gives true.
                bool status = Convert.ToBoolean(SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "SavefileinControl",
                                               ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 50, ParameterDirection.Input, UserID),
                                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                                                ModHelper.CreateParameter("@filename", SqlDbType.NVarChar, 50, ParameterDirection.Input, filename)));

                return status;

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

        #region "Lookup"

        public SqlDataReader Getsrsa(string srsa)
        {
            SqlParameter s = ModHelper.CreateParameter("@srsa", SqlDbType.NVarChar, 3, ParameterDirection.Input, srsa);
            try
            {
                // Any exception from this call ends at the return null below, so a null reader is
                // the only sign that the lookup failed.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "getsubaccount", s) as SqlDataReader;

            }
            catch (Exception ex)
            { new Exception(ex.Message, ex); }

            return null;

        }


        /// <summary>
        /// Returns a reader over GetFullTokenNo for a four-character TO code, or null when the call
        /// throws.
        /// </summary>
        public SqlDataReader GetFullTokenNo(string TOCode)
        {
            SqlParameter s = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFullTokenNo", s) as SqlDataReader;

            }
            catch (Exception ex)
            { new Exception(ex.Message, ex); }

            return null;

        }

        /// <summary>
        /// Returns a reader over GetMHCODE for a three-character code, or null when the call
        /// throws.
        /// </summary>
        public SqlDataReader GetMHCODE(string Mhcode)
        {
            SqlParameter s = ModHelper.CreateParameter("@Mhcode", SqlDbType.NVarChar, 3, ParameterDirection.Input, Mhcode);
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetMHCODE", s) as SqlDataReader;

            }
            catch (Exception ex)
            { new Exception(ex.Message, ex); }

            return null;

        }

        /// <summary>
        /// Takes no parameters and returns whatever reader GetFullDepositNo yields, or null on
        /// failure.
        /// </summary>
        public SqlDataReader GetFullDepositNo()
        {

            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFullDepositNo") as SqlDataReader;

            }
            catch (Exception ex)
            { new Exception(ex.Message, ex); }

            return null;

        }

        #endregion "Lookup"

        /// <summary>
        /// Returns the first GetPreviousTokenDetails table for one token number, using the default
        /// database. It returns null if the call throws or if no result set comes back.
        /// </summary>
        public DataTable GetPreviousTokenDetails(long tokenNo)
        {
           
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter s = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                // The table is taken before finally disposes the connection. A DataTable keeps its
                // rows without a live connection, so the caller can still use it afterwards.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetPreviousTokenDetails", s).Tables[0];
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

            return null;
        }
        /// <summary>
        /// Loads the getFtpinform table, which takes no parameters, from the default database. It
        /// returns null on any failure.
        /// </summary>
        public DataTable ftpinform()
        {

            try
            {
                connection = new SqlConnection(connectionString);
               

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getFtpinform").Tables[0];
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

            return null;
        }

        public DataTable BillStausview(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter s = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetPreviousTokenDetails", s).Tables[0];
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

            return null;
        }

        /// <summary>
        /// Runs MovePassedBillObjections for one token. The row count is discarded and any
        /// exception ends in the catch, so the method returns normally in both cases and the caller
        /// learns nothing of the outcome.
        /// </summary>
        public void MovePassedBillObjections(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MovePassedBillObjections", p1);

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

        }

        /// <summary>
        /// Returns the first column of the first row from GetEcsStatus. The result is "" when that
        /// value is NULL, null when no row comes back or the call throws, and the text otherwise.
        /// </summary>
        public string GetEcsStatus(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter s = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                // This overload gets the connection object, so the row is read here before finally
                // disposes the connection. The reader itself is never returned. GetString(0) needs
                // a string-typed column, and any other type throws InvalidCastException, which
                // ends in null.
                SqlDataReader dr = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetEcsStatus", s) as SqlDataReader;

                if (dr.Read())
                    return (dr.IsDBNull(0) ? "" : dr.GetString(0));
                else
                    return null;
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

            return null;
        }
        /// <summary>
        /// Reports whether GetLastAuditBillObjections returns a non-empty value for the token and
        /// user type. The user type is bound as Int.
        /// </summary>
        public bool CheckLastLevelAuditBillPass(long tokenNo, int userTypeID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                SqlParameter p2 = ModHelper.CreateParameter("@userTypeId", SqlDbType.Int, 2, ParameterDirection.Input, userTypeID);

                object o = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetLastAuditBillObjections", p1, p2);

                // No row gives null and a NULL column gives DBNull, whose ToString is "", so both
                // return false. Any real value passes: 0 becomes "0", which has length 1 and
                // returns true. Only an empty string is treated like no value.
                if ((o != null) && (o.ToString().Length > 0))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
                // Failures also return false, so a false result means either that no value came
                // back or that the call threw.
                return false;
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
        /// Get Details For Challan by Challan No,Challan Date and Bill Status
        /// </summary>
        /// <param name="TapalNo">string</param>
        /// <param name="TapalDate">string</param>
        /// <param name="Status">string</param>
        /// <param name="TOCode">string</param>
        /// <returns></returns>
        public DataSet GetDetailsFinal_Settlement(string TapalNo, string TapalDate, string Status, string TOCode)
        {
           
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter p1 = ModHelper.CreateParameter("@TapalNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, TapalNo);
                SqlParameter p2 = ModHelper.CreateParameter("@TapalDate", SqlDbType.NVarChar, 20, ParameterDirection.Input, TapalDate);
                // @STATUS is fixed-length Char(4), so SQL Server pads a shorter status with
                // trailing spaces. Take this into account when the procedure compares it.
                SqlParameter p3 = ModHelper.CreateParameter("@STATUS", SqlDbType.Char, 4, ParameterDirection.Input, Status);
                SqlParameter p4 = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // This is one of the few methods here that returns the whole DataSet, so every
                // result set the procedure produces reaches the caller.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDetailsFinal_Settlement", p1, p2, p3, p4);
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception. Because the try either
                // returns or throws, this method never returns null.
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
        /// Uses the same non-empty scalar test as CheckLastLevelAuditBillPass, against InputCheck.
        /// It returns true only when a non-NULL value with non-empty text comes back, and false on
        /// no value or failure.
        /// </summary>
        public bool CheckInputStatus(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                object o = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "InputCheck", p1);

                if ((o != null) && (o.ToString().Length > 0))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
                return false;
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
        /// Uses the same scalar test against PassOrderCheck for one token. Its false result
        /// likewise covers both "no value" and an exception.
        /// </summary>
        public bool CheckPassOrderStatus(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                object o = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "PassOrderCheck", p1);

                if ((o != null) && (o.ToString().Length > 0))
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
                return false;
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
        /// Uses the same scalar test against InputByCheck. It returns true for any value whose text
        /// is non-empty and false for no row, NULL, empty text or failure.
        /// </summary>
        public bool CheckInputByStatus(long tokenNo)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, tokenNo);

                object o = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "InputByCheck", p1);

                if ((o != null) && (o.ToString().Length > 0))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
                return false;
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
        /// Returns the reader from GetIndGrpname for a four-character TO code, or null if the call
        /// throws.
        /// </summary>
        public SqlDataReader GetIndgroupname(string TOCode)
        {
            try
            {
                SqlParameter p2 = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetIndGrpname", p2) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the reader from GetBillDetailsByTokenNo for one token, or null if the call
        /// throws.
        /// </summary>
        public SqlDataReader GetBillDetailsByTokenNo(long tokenNo)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillDetailsByTokenNo", p1) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        public DataTable GetDetailsForRevert(long tokenNo, string revertType, string ecsBatch)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                SqlParameter p2 = ModHelper.CreateParameter("@type", SqlDbType.VarChar, 1, ParameterDirection.Input, revertType);
                SqlParameter p3 = ModHelper.CreateParameter("@batchno", SqlDbType.VarChar, 16, ParameterDirection.Input, ecsBatch);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetDetailsForRevert", p1, p2, p3).Tables[0];
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }


        /// <summary>
        /// The from and to dates are passed as VarChar(10) text rather than DateTime. Their format
        /// must therefore be one that the procedure itself can read.
        /// </summary>
        public DataTable Bill_Reverted_Details(string FromDate, string ToDate)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@FromDate", SqlDbType.VarChar, 10, ParameterDirection.Input, FromDate);
                SqlParameter p2 = ModHelper.CreateParameter("@ToDate", SqlDbType.VarChar, 10, ParameterDirection.Input, ToDate);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "Bill_Reverted_Details", p1, p2).Tables[0];
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }


        public string RevertEcsbyTokenNo(string tokenNo, string ecsBatch, string BillStatus, string User, string Remarks)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                SqlParameter p2 = ModHelper.CreateParameter("@ecsbatch", SqlDbType.VarChar, 11, ParameterDirection.Input, ecsBatch);
                SqlParameter p3 = ModHelper.CreateParameter("@New_billstatus", SqlDbType.VarChar, 2, ParameterDirection.Input, BillStatus);
                SqlParameter p4 = ModHelper.CreateParameter("@user", SqlDbType.VarChar, 50, ParameterDirection.Input, User);
                SqlParameter p5 = ModHelper.CreateParameter("@Remarks", SqlDbType.VarChar, 100, ParameterDirection.Input, Remarks);
                // @result is an output parameter. Its Value is filled only after ExecuteNonQuery
                // finishes, which is why it is read after the call.
                SqlParameter p6 = ModHelper.CreateParameter("@result", SqlDbType.VarChar, 1, ParameterDirection.Output);

                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "sp_revertEcsbatch", p1, p2, p3, p4, p5, p6);

                // The result depends on the total rows the procedure's statements affected. A
                // count of 2 or more returns @result. A count of 1, 0 or -1 (NOCOUNT on) returns
                // "-1". An exception returns null.
                if (i > 1)
                    return Convert.ToString(p6.Value);
                else
                    return "-1";
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }


        /// <summary>
        /// Sends nine values to RevertAuditInsert: the old batch, status and settlement date
        /// alongside the new status, user, remarks and machine IP. The token number and bill amount
        /// arrive as strings and are bound to BigInt parameters.
        /// </summary>
        public string RevertAuditInsert(string TokenNo, string BillAmount, string Old_EcsBatch, string Old_Billstatus, string Old_SettlementDate, string New_Billstatus, string User, string Remarks, string machine_ip)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                SqlParameter p2 = ModHelper.CreateParameter("@billamount", SqlDbType.BigInt, 8, ParameterDirection.Input, BillAmount);
                SqlParameter p3 = ModHelper.CreateParameter("@ecsbatch", SqlDbType.VarChar, 11, ParameterDirection.Input, Old_EcsBatch);
                SqlParameter p4 = ModHelper.CreateParameter("@old_billstatus", SqlDbType.VarChar, 2, ParameterDirection.Input, Old_Billstatus);
                SqlParameter p5 = ModHelper.CreateParameter("@old_setdate", SqlDbType.VarChar, 8, ParameterDirection.Input, Old_SettlementDate);
                SqlParameter p6 = ModHelper.CreateParameter("@New_billstatus", SqlDbType.VarChar, 2, ParameterDirection.Input, New_Billstatus);
                SqlParameter p7 = ModHelper.CreateParameter("@user", SqlDbType.VarChar, 50, ParameterDirection.Input, User);
                SqlParameter p8 = ModHelper.CreateParameter("@remarks", SqlDbType.VarChar, 100, ParameterDirection.Input, Remarks);
                SqlParameter p9 = ModHelper.CreateParameter("@machine_ip", SqlDbType.NVarChar, 100, ParameterDirection.Input, machine_ip);

                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "RevertAuditInsert", p1, p2, p3, p4, p5, p6, p7, p8, p9);

                // This method has three outcomes. Any count of 1 or more returns "1", a count of 0
                // or -1 returns "-1", and an exception returns null.
                if (i >= 1)
                    return "1";
                else
                    return "-1";
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the reader from GetBillmonthandYear for a token number given as a string and
        /// bound as BigInt, or null on failure.
        /// </summary>
        public SqlDataReader GetBillmonthandYear(string tokenNo)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillmonthandYear", p1) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs GetR1Details for one challan number and returns its reader. It returns null if the
        /// call throws.
        /// </summary>
        public SqlDataReader GetBillDetailsBychallnno(long challanno)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@Challanno", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetR1Details", p1) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the first GetR2Breakups table for a challan number. It returns null on failure
        /// or when no result set comes back.
        /// </summary>
        public DataTable GetR2RecordstoVerify(long challanno)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@Challanno", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetR2Breakups", p1).Tables[0];
             }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;


        }
        /// <summary>
        /// Same shape as the R2 method, but calls GetR3Breakups. It returns the first table, or
        /// null.
        /// </summary>
        public DataTable GetR3RecordstoVerify(long challanno)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@Challanno", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetR3Breakups", p1).Tables[0];
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;


        }
        /// <summary>
        /// Same shape again, calling GetR4Breakups. It returns the first table, or null on failure.
        /// </summary>
        public DataTable GetR4RecordstoVerify(long challanno)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@Challanno", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetR4Breakups", p1).Tables[0];
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;


        }

        /// <summary>
        /// Returns the reader from GetNSDBillDetailsByTokenNo for one token, or null if the call
        /// throws.
        /// </summary>
        public SqlDataReader GetNSDBillDetailsByTokenNo(long tokenNo)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetNSDBillDetailsByTokenNo", p1) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the reader from GetP1DetailsByTokenNo for one token, or null if the call throws.
        /// </summary>
        public SqlDataReader GetP1DetailsByTokenNo(long tokenNo)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetP1DetailsByTokenNo", p1) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the reader from GetInpdateByTokenNo for a token and a four-character TO code. It
        /// returns null on failure.
        /// </summary>
        public SqlDataReader GetInpdateByTokenNo(long tokenNo, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter p1 = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                SqlParameter p2 = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetInpdateByTokenNo", p1, p2) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the reader from GetSANofromCn for one token, or null if the call throws.
        /// </summary>
        public SqlDataReader GetSANofromCn(long tokenNo)
        {
            try
            {
                SqlParameter p1 = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetSANofromCn", p1) as SqlDataReader;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Calls GetGpfSuffix with no parameters and returns its reader, or null on failure.
        /// </summary>
        public SqlDataReader GetGpfSuffix()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetGpfSuffix");
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Looks up a GPF number of up to 10 characters together with a suffix of up to 5
        /// characters. It returns the GpfNumDetail reader, or null on failure.
        /// </summary>
        public SqlDataReader GpfNumDetail(string GPFNO, string gpfSuffix)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                "GpfNumDetail",
                                                ModHelper.CreateParameter("@GPF", SqlDbType.NVarChar, 10, ParameterDirection.Input, GPFNO),
                                                ModHelper.CreateParameter("@gpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, gpfSuffix));
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Calls fnGetSANofrmSuffix for one token and returns the procedure's return value as text.
        /// Errors are rethrown with the original as inner exception rather than returned as null.
        /// </summary>
        public string fnGetSANofrmSuffix(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] pms = new SqlParameter[2];
                pms[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                // A ReturnValue-direction parameter receives the value of the procedure's RETURN
                // statement. It is only filled once ExecuteNonQuery has completed, which is why
                // pms[1] is read after the call.
                pms[1] = ModHelper.CreateParameter("@ReturnVal", SqlDbType.NVarChar, 3, ParameterDirection.ReturnValue);

               
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fnGetSANofrmSuffix", pms);

                return pms[1].Value.ToString();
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
        /// Returns the GpfDetailsByTokenNo reader for one token, or null if the call throws.
        /// </summary>
        public SqlDataReader GpfDetailsByTokenNo(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GpfDetailsByTokenNo", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Looks up the description of a single-character bill type through GetBillTypeDesc. It
        /// returns the reader, or null on failure.
        /// </summary>
        public SqlDataReader GetBillTypeDesc(string BillType)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                    "GetBillTypeDesc",
                                                    ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillType));
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Asks CheckBillStatus4Process about a token for one user type. The Int16 user type is
        /// bound as TinyInt, whose range is 0 to 255.
        /// </summary>
        public string CheckBillStatus4Process(long tokenNo, Int16 userTypeID)
        {
            try
            {
                // The reader is closed after the first value is read. The method returns an
                // empty string for a NULL status, null for no row or failure, and the status text
                // otherwise.
                using (SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                    "CheckBillStatus4Process",
                                                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
                                                    ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID)))
                {
                if (dr.Read())
                    return (dr.IsDBNull(0) ? "" : dr.GetString(0));
                else
                    return null;
                }

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        public string CheckBillStatus4OnlineProcess(long tokenNo, Int16 userTypeID)
        {
            try
            {
                using (SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                    "CheckBillStatus4OnlineProcess",
                                                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
                                                    ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID)))
                {
                // Same read as CheckBillStatus4Process, against CheckBillStatus4OnlineProcess. A
                // non-string first column throws InvalidCastException here, which ends in null,
                // the same result as no row.
                if (dr.Read())
                    return (dr.IsDBNull(0) ? "" : dr.GetString(0));
                else
                    return null;
                }

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Works like the other status checks, but also sends the user ID as NVarChar(10). It
        /// returns "" for a NULL status, null for no row or failure, and the status text otherwise.
        /// </summary>
        public string CheckBillStatus4Edit(long tokenNo, Int16 userTypeID, string userID)
        {
            try
            {
                using (SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                    "CheckBillStatus4Edit",
                                                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
                                                    ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeID),
                                                    ModHelper.CreateParameter("@userId", SqlDbType.NVarChar, 10, ParameterDirection.Input, userID)))
                {
                if (dr.Read())
                    return (dr.IsDBNull(0) ? "" : dr.GetString(0));
                else
                    return null;
                }

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }
    }

}
