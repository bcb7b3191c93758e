/*
 * Wraps stored procedures for the cheque, ECS batch, breakup, posting and report screens. Each
 * public method binds its arguments through ModHelper.CreateParameter and runs one procedure
 * through SqlHelper. Most methods that return a DataTable assign a new SqlConnection to the shared
 * connection field, pass it to SqlHelper.ExecuteDataset, take Tables[0] and dispose the field in a
 * finally block. Methods that return a SqlDataReader call SqlHelper.ExecuteReader without passing
 * that field and hand the reader to the caller. Write-style methods turn the rows-affected count
 * from ExecuteNonQuery into a bool or an int flag, and failures reach callers as
 * ApplicationException, Exception or SqlException, depending on the method.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
namespace bravoDor.DataAccess
{
    /// <summary>
    /// Common Data Base Class to handle Most Common Functionality
    /// </summary>
    public partial class CommonDB
    {
        #region CheckCheque
                /// <summary>
                /// Returns the first result table of GetAllChequeissuedRecords for one date string
                /// and TOCode. The date is bound as a 10-character NChar, so it travels as
                /// fixed-length text rather than as a DateTime, and a shorter string is
                /// space-padded to 10 characters by the NChar type on the server side.
                /// </summary>
                public DataTable GetAllChequeIssuedtokens(string dt, string TOCode)
                {
                    try
                    {
                        //Connection String
                        connection = new SqlConnection(connectionString);
                        // Two slots, one per procedure parameter. The order only fixes array
                        // positions, because SqlClient matches stored-procedure parameters by name
                        // when CommandType.StoredProcedure is used.
                        SqlParameter[] p = new SqlParameter[2];
                        //Date
                        p[0] = ModHelper.CreateParameter("@Cdate", SqlDbType.NChar, 10, ParameterDirection.Input,
                            (dt));
                        p[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                       (TOCode));

                        // Tables[0] takes only the first result set. If the procedure returns no
                        // result set at all, the indexer throws, and the catch below turns that
                        // into an ApplicationException.
                        return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllChequeissuedRecords", p).Tables[0];
                        
                    }
                    catch (Exception e)
                    {
                        // Only the message text is carried over. The original exception type,
                        // stack trace and SQL error details are not attached, so callers can catch
                        // ApplicationException but cannot read the SqlException number from it.
                        throw new ApplicationException(e.Message);
                    }
                    finally
                    {
                        // Runs whether the query succeeded or threw, so the connection created for
                        // this call is disposed before control leaves the method in either case.
                        if (connection != null)
                        {
                            connection.Dispose();
                        }
                    }
                }

                /// <summary>
                /// Same shape as GetAllChequeIssuedtokens but runs GetAllPendingChequeRecords. Both
                /// take the date as 10-character NChar text and TOCode as a 4-character NVarChar,
                /// so their parameter definitions need to stay in step with the procedures.
                /// </summary>
                public DataTable GetAllPendingChequeRecords(string dt, string TOCode)
                {
                    try
                    {
                        //Connection String
                        connection = new SqlConnection(connectionString);
                        SqlParameter[] p = new SqlParameter[2];
                        //Date
                        p[0] = ModHelper.CreateParameter("@Cdate", SqlDbType.NChar, 10, ParameterDirection.Input,
                            (dt));
                        p[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                      (TOCode));

                        // Only the first result table is returned; any further result sets from
                        // the procedure are dropped with the DataSet.
                        return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllPendingChequeRecords", p).Tables[0];

                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(e.Message);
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
                /// Unlike the two cheque methods above, this returns a live SqlDataReader over
                /// GetAllChqRealisedRecords rather than a filled table, and it does not touch the
                /// connection field. The caller reads the rows from it and closes it when done.
                /// </summary>
                public SqlDataReader GetAllRealisedCheque(string dt, string TOCode)
                {
                    SqlDataReader dr;
                    try
                    {
                        //Stored Procedure is called and dr is returned
                        dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllChqRealisedRecords",
                            ModHelper.CreateParameter("@Cdate", SqlDbType.NChar, 10, ParameterDirection.Input,
                            (dt)),
                             ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                      (TOCode)));
                        return dr;
                    }
                    catch (Exception e)
                    {
                        new Exception(e.Message, e);
                    }
                    return null;
                }



                /// <summary>
                /// This looks up the batch a token belongs to. It throws when the lookup does
                /// not complete.
                /// </summary>
                public long GetBatchno(long tokenno)
                {
                    // The batch number comes back through the procedure's return value, not
                    // through a result set. p[1] is declared with ParameterDirection.ReturnValue,
                    // ExecuteScalar runs fnGetBatchforTokenno, and only after that call has
                    // finished is p[1].Value filled in.
                    try
                    {
                        connection = new SqlConnection(connectionString);
                        SqlParameter[] p = new SqlParameter[2];                       
                        p[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input,
                            (tokenno));
                        // Carries no input value; after execution SqlClient writes the procedure's
                        // return value into it.
                        p[1] = ModHelper.CreateParameter("@Returnval", SqlDbType.NVarChar, 11, ParameterDirection.ReturnValue);
                        SqlHelper.ExecuteScalar(CommandType.StoredProcedure, "fnGetBatchforTokenno", p);                       
                        // The value is turned to text and then parsed. For example, a return of
                        // 4521 becomes "4521" and then 4521L. A DBNull gives an empty string, so
                        // Convert.ToInt64 throws FormatException; a null Value throws
                        // NullReferenceException. Either way, the catch below wraps the error.
                        return Convert.ToInt64(p[1].Value.ToString());
                    }
                    catch (Exception e)
                    {
                        // Unlike most methods here, this keeps the original exception as the inner
                        // exception, so the SQL or parsing error detail stays reachable from the
                        // caller.
                        throw new Exception(e.Message, e);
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
                /// Runs UpdateBatchinCounterstage for one token and user id and reports whether the
                /// database counted any changed rows. userid is bound as a 6-character NVarChar and
                /// the token as BigInt.
                /// </summary>
                public bool UpdateBatchinCounterstage(long TokenNo,string userid)
                {
                    try
                    {
                        connection = new SqlConnection(connectionString);
                        SqlParameter[] p = new SqlParameter[2];
                        p[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input,
                            (TokenNo));
                        p[1] = ModHelper.CreateParameter("@userid", SqlDbType.NVarChar, 6, ParameterDirection.Input,
                            (userid));
                        int rowaffect;
                        // ExecuteNonQuery returns the rows-affected count summed over the
                        // procedure's insert, update and delete statements. SqlClient reports -1
                        // when none were counted, for example when the procedure runs with NOCOUNT
                        // on.
                        rowaffect = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateBatchinCounterstage", p);
                        // Both 0 and -1 map to false. Three rows updated gives true, while 0 or -1
                        // gives false, so false does not tell "nothing matched" apart from "count
                        // not reported".
                        if (rowaffect <= 0)
                        {
                            return false;
                        }
                        return true;
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(e.Message);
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
                /// Answers yes or no by the rows-affected count from ChequeBatchinEcscheque, not by
                /// reading a result. A procedure that only selects reports -1 through
                /// ExecuteNonQuery and so yields false here.
                /// </summary>
                public bool CheckBatchinEcsCheque(string batchno)
                {
                    try
                    {
                        connection = new SqlConnection(connectionString);
                        SqlParameter[] p = new SqlParameter[1];
                        // The batch number travels as an 11-character NVarChar here and in the ECS
                        // methods below, while GetBatchno returns it as a long, so a value from
                        // GetBatchno must be turned into text before it is passed here.
                        p[0] = ModHelper.CreateParameter("@Batchno", SqlDbType.NVarChar, 11, ParameterDirection.Input, (batchno));
                        int rowaffect;
                        rowaffect = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeBatchinEcscheque", p);
                        // Same mapping as UpdateBatchinCounterstage: a positive count gives true,
                        // and 0 or -1 gives false.
                        if (rowaffect <= 0)
                        {
                            return false;
                        }
                        return true;
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(e.Message);
                    }
                    finally
                    {
                        if (connection != null)
                        {
                            connection.Dispose();
                        }
                    }
                }
        #endregion

        #region To get P2 BreakUps

        /// <summary>
        /// To Get the Details of the P2 Breakup
        /// </summary>
        /// <param name="tokenno">Tokenno</param>
        /// <returns>DataTable</returns>
        public DataTable GetP2breakups(long tokenno,string nature)
        {
            // Fetches the first result table of GetP2Breakups for one token, bound as BigInt.
            // nature is passed alongside it as a one-character NVarChar.
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[2];
                //Tokennno
                p[0] = ModHelper.CreateParameter("@Tokenno", SqlDbType.BigInt, 15, ParameterDirection.Input,
                    (tokenno));
                p[1] = ModHelper.CreateParameter("@Nature", SqlDbType.NVarChar, 1, ParameterDirection.Input,
                                       (nature));
                // A fresh connection built just above is used for this one call and disposed in
                // the finally block below.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2Breakups", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region To get P3 BreakUps

        /// <summary>
        /// Same pattern as GetP2breakups but takes only the token number, with no nature argument,
        /// and returns the first table from GetP3Breakups.
        /// </summary>
        public DataTable GetP3breakups(long tokenno)
        {
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[1];
                //Tokennno
                p[0] = ModHelper.CreateParameter("@Tokenno", SqlDbType.BigInt, 15, ParameterDirection.Input,
                    (tokenno));

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP3Breakups", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }



        #endregion

        #region P4 Breakups

        public DataTable GetP4breakups(long tokenno)
        {
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[1];
                //Tokennno
                p[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input,
                    (tokenno));

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "p4Get", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }



        #endregion

        #region For P3 After Screen
        /// <summary>
        /// For P3 After Screen
        /// </summary>
        /// <param name="dpcode"></param>
        /// <returns></returns>

        public DataTable GetRefp3RefdprDescr(string dpcode)
        {
            // Looks up description rows for a dpcode through GetDescfromRefdprRefp3. The code is
            // sent as a 15-character NVarChar, and only the first result table is returned.
            try
            {
                //conNection string
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[1];
                //DP Code
                p[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input,
                    (dpcode));
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDescfromRefdprRefp3", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region ReceiptPostingAbstract
        /// <summary>
        /// The Function GetAllReceiptPostingabstract fetch the records from the Db and display in the Grid
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>               
        public DataTable GetAllReceiptPostingabstract(string fromdate, string todate)
        {
            // The two dates come in as strings but are bound as DateTime parameters, so each must
            // be convertible to a date. Parameter creation and execution both sit inside the try,
            // so a value that cannot be converted ends up as an ApplicationException carrying the
            // conversion message.
            try
            {
                //Sql Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[2];

                //FromDate
                p[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                       (fromdate));
                //Todate
                p[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                                   (todate));

                //Return the Dataset of the Stored Proc..
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ReceiptPostingAbstract", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region PaymentPostingReport
        /// <summary>
        /// The Function GetPaymentPostingReportRegister fetch the records from the Db and display in the Grid
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>               
        public DataTable GetPaymentPostingReportRegister(string fromdate, string todate)
        {
            // Runs GetPaymentPostingReportRegister1 over a from/to date range. As in the receipt
            // abstract above, the dates are strings bound as DateTime, and the first result table
            // is returned.
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[2];
                //From Date
                p[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                       (fromdate));
                //To Date
                p[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                                   (todate));


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetPaymentPostingReportRegister1", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region Internal Reports

        #region Receipt Posting  Breakups
        /// <summary>
        /// The Function GetAllReceiptPostingBreakups fetch the records from the Db and display in the Grid
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>               
        public DataTable GetAllReceiptPostingBreakups(string fromdate, string todate)
        {
            // Same date-range pattern as the two posting reports, returning the first table from
            // GetReceiptPostingBreakups with the connection disposed afterwards.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[2];
                p[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                       (fromdate));
                p[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                                   (todate));


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetReceiptPostingBreakups", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region Payment_76_10 Bre2 Urban
        /// <summary>
        /// The Function GetAllPayment7610Breakups fetch the records from the Db and display in the Grid
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>               
        public DataTable GetAllPayment7610Breakups(string fromdate, string todate)
        {
            // Date-range query against GetAllPayment7610Breakups. Apart from the procedure name,
            // it matches GetAllReceiptPostingBreakups parameter for parameter.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[2];
                p[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                       (fromdate));
                p[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                                   (todate));


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllPayment7610Breakups", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region Gettotchallans
        /// <summary>
        /// Gettotchallans
        /// </summary>
        /// <param name="mhcode"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public SqlDataReader Gettotchallans(string mhcode, string dt)
        {
            // Returns a reader over GetTotChallans for mhcode and dt. mhcode is a 4-character
            // NChar and dt a 10-character NChar, both fixed-length text, and the caller reads and
            // closes the reader.
            try
            {
                //Stored Procedure is called and dr is returned
                return (SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTotChallans",
                        ModHelper.CreateParameter("@mhcode", SqlDbType.NChar, 4, ParameterDirection.Input,
                        (mhcode)),
                         ModHelper.CreateParameter("@dt", SqlDbType.NChar, 10, ParameterDirection.Input,
                                  (dt))));
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }
        #endregion

        #region Gettotvouchers
        /// <summary>
        /// Gettotvouchers
        /// </summary>
        /// <param name="mhcode"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public SqlDataReader Gettotvouchers(string mhcode, string dt)
        {
            // Counterpart of Gettotchallans with identical parameters and sizes, reading from
            // GetTotvouchers instead.
            try
            {
                //Stored Procedure is called and dr is returned
                return (SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTotvouchers",
                        ModHelper.CreateParameter("@mhcode", SqlDbType.NChar, 4, ParameterDirection.Input,
                        (mhcode)),
                         ModHelper.CreateParameter("@dt", SqlDbType.NChar, 10, ParameterDirection.Input,
                                  (dt))));
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }
        #endregion


        public DataTable GetRBDPostingRecords(string fromdate, string todate)
        {
            // Builds the two DateTime parameters inline rather than in an array, and wraps
            // failures in a plain Exception with the original as inner, unlike the
            // ApplicationException used by most of the table methods here.
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetRBDPostingRecords",
                        ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                       (fromdate)),
                        ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                                   (todate))).Tables[0];
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }


        #endregion

        #region GetAcctCompileData

        /// <summary>
        /// Function to Get the Acct Compile File
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns>Database Table</returns>
        public DataTable GetAcctCompileData(string fromdate, string todate, string filemode)
        {
            // Three inputs go to GetAcctConsolidRec: the date range bound as DateTime, and
            // filemode as a 2-character NVarChar passed under the name @File. The first table of
            // the result is returned.
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                // The size of 10 given to the DateTime parameters below has no effect, because
                // SqlClient ignores Size for fixed-size types such as DateTime.
                SqlParameter[] p = new SqlParameter[3];

                //Fromdate
                p[0] = ModHelper.CreateParameter("@FROMDATE", SqlDbType.DateTime, 10, ParameterDirection.Input,
                    (fromdate));
                //Todate
                p[1] = ModHelper.CreateParameter("@TODATE", SqlDbType.DateTime, 10, ParameterDirection.Input,
                    (todate));
                //FileMode
                p[2] = ModHelper.CreateParameter("@File", SqlDbType.NVarChar, 2, ParameterDirection.Input,
                                       (filemode));

                //Return the Dataset
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAcctConsolidRec", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region GenerateEcsUploadfiles1

        public DataTable GenerateEcsUploadfiles1(string batch, string dt,string TOCode)
        {
            // Feeds one ECS batch, a settle date and TOCode to EcsUploadfiles1. Unlike the
            // date-range reports, dt is passed through cvtdt.cvtdate before binding, so the
            // caller's string must be in a form that method accepts.
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[3];
               
                //Ecs Batch
                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                  (batch));
                //Setdate
                p[1] = ModHelper.CreateParameter("@settledate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                      cvtdt.cvtdate(dt));
                p[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                     (TOCode));

                // Only the first result table of EcsUploadfiles1 is returned; the connection is
                // disposed in the finally block whether or not this throws.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "EcsUploadfiles1", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region GenerateEcsUploadfiles2

        /// <summary>
        /// Takes the same inputs as GenerateEcsUploadfiles1, including the cvtdt.cvtdate step for
        /// the settle date, but reads from EcsUploadfiles2.
        /// </summary>
        public DataTable GenerateEcsUploadfiles2(string batch, string dt,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[3];

                //Ecsbatch
                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                  (batch));
                //Setdate
                p[1] = ModHelper.CreateParameter("@settledate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                      cvtdt.cvtdate(dt));
                p[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                     (TOCode));

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "EcsUploadfiles2", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region RBIReport


        /// <summary>
        /// Returns a reader over GetRBICONTROL for one TOCode. The rows come back to the caller
        /// unbuffered, so the caller reads and closes the reader.
        /// </summary>
        public SqlDataReader GetRBIHeader(string TOCode)
        {
            SqlDataReader dr;
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                //Stored Procedure is called and dr is returned
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetRBICONTROL",
                        ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                        (TOCode)));
                return dr;

            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }


        /// <summary>
        /// GenerateRBIReport
        /// </summary>
        /// <param name="batch"></param>
        /// <param name="dt"></param>
        /// <param name="ecs"></param>
        /// <returns></returns>
        public DataTable GenerateRBIReport(string batch, string dt, string ecs, string TOCode)
        {
            // Four inputs go to RBICREINSnew: the ECS batch, the settle date after cvtdt.cvtdate,
            // the ecs value as a 2-character NVarChar, and TOCode. The DateTime size is 10 here
            // and 8 in the upload methods, which makes no difference for a fixed-size type.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[4];
                
                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                  (batch));
                //Setdate
                p[1] = ModHelper.CreateParameter("@settledate", SqlDbType.DateTime, 10, ParameterDirection.Input,
                                      cvtdt.cvtdate(dt));
                //Ecs
                p[2] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 2, ParameterDirection.Input,
                                       (ecs));
                p[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                          (TOCode));

                // The batch and TOCode sizes match the upload methods, so the same batch string
                // can be passed to both without change.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "RBICREINSnew", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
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
        /// GetEcsDataforRBI
        /// </summary>
        /// <param name="batch"></param>
        /// <param name="dt"></param>
        /// <param name="ecs"></param>
        /// <returns></returns>
        public DataTable GetEcsDataforRBI(string batch, string dt, string ecs,string TOCode)
        {
            // Takes the same four inputs as GenerateRBIReport, converted the same way, and returns
            // the first table of GetEcsDataforRBI.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[4];
                
                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                  (batch));
                //Setdate
                p[1] = ModHelper.CreateParameter("@settledate", SqlDbType.DateTime, 10, ParameterDirection.Input,
                                      cvtdt.cvtdate(dt));
                //Ecs
                p[2] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 2, ParameterDirection.Input,
                                       (ecs));
                p[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                              (TOCode));

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetEcsDataforRBI", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region GetSetDateforEcsBatch
        /// <summary>
        /// GetSetDateforEcsBatch
        /// </summary>
        /// <param name="batch"></param>
        /// <returns></returns>
        public DataTable GetSetDateforEcsBatch(string batch,string TOCode)
        {
            // Returns the first table from GetSetDateforEcsBatch for one batch and TOCode. Both
            // are passed as given, with no date or number conversion on this side.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[2];
                
                //Ecs
                p[0] = ModHelper.CreateParameter("@EcsBatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                                       batch);
                p[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                              TOCode);

                         
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSetDateforEcsBatch", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region GetECSPaymentRegister 
        /// <summary>
        /// Reader-returning lookup of GetECSPaymentRegister for one ECS batch and TOCode. The
        /// parameter array goes to the ExecuteReader overload that takes no connection, and the
        /// caller owns the returned reader.
        /// </summary>
        public SqlDataReader GetECSPaymentRegister(string batch, string TOCode)
        {
            try
            {
                SqlParameter[] p = new SqlParameter[3];

                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                                      (batch));
                p[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                       (TOCode));

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetECSPaymentRegister", p);
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }
        #endregion

        #region  GetECSDataCheckRegister
        /// <summary>
        /// GetECSDataCheckRegister
        /// </summary>
        /// <param name="ecsbatch"></param>
        /// <param name="userid"></param>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public DataTable GetECSDataCheckRegister(string ecsbatch, string userid, string TOCode)
        {
            // Runs GetECSDataCheckRegister with the batch, userid as a 10-character NVarChar, and
            // TOCode. It fills and returns the first table and disposes the connection afterwards.
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);

                SqlParameter[] p = new SqlParameter[3];

                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                    (ecsbatch));
                p[1] = ModHelper.CreateParameter("@userid", SqlDbType.NVarChar, 10, ParameterDirection.Input,
                    (userid));
                p[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                     (TOCode));

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetECSDataCheckRegister", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        #endregion

        #region  GetECSCheckRegister 

        /// <summary>
        ///  GetECSCheckRegister 
        /// </summary>
        /// <param name="batch"></param>
        /// <param name="userid"></param>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public SqlDataReader GetECSCheckRegister(string batch, string userid, string TOCode)
        {
            // Reader form of the check register: it takes the same three inputs as
            // GetECSDataCheckRegister but runs GetECScheckRegister and returns rows for the caller
            // to read and close.
            try
            {
                SqlParameter[] p = new SqlParameter[4];

                p[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                    (batch));
                p[1] = ModHelper.CreateParameter("@userid", SqlDbType.NVarChar, 10, ParameterDirection.Input,
                    (userid));
                p[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                     (TOCode));
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetECScheckRegister", p);
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }
        #endregion
             
        public DataTable GetDuplicateNameACNo(int Month, int Year, string Type,string TOCode,string EcsBatch)
        {
            // Month and Year go as Int parameters and Type as a one-character NVarChar, together
            // with TOCode and EcsBatch. All five are bound by name, and the procedure's first
            // result table comes back.
            try
            {
                //Connection String
                connection = new SqlConnection(connectionString);
                SqlParameter[] p = new SqlParameter[5];

                //Month
                p[0] = ModHelper.CreateParameter("@Month", SqlDbType.Int, 2, ParameterDirection.Input,
                   Month);

                //Year
                p[1] = ModHelper.CreateParameter("@Year", SqlDbType.Int, 4, ParameterDirection.Input,
                   Year);
                //Type
                p[2] = ModHelper.CreateParameter("@Type", SqlDbType.NVarChar, 1, ParameterDirection.Input,
                   Type);
                p[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                    TOCode);
                p[4] = ModHelper.CreateParameter("@EcsBatch", SqlDbType.NVarChar, 11, ParameterDirection.Input,
                    EcsBatch);

                // Like the other table methods, this surfaces a missing result set or any SQL
                // failure as an ApplicationException carrying only the message.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDuplicateNameACNo", p).Tables[0];
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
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
        /// To Get the Details of the ECS Bill
        /// </summary>
        /// <param name="tokenno">Tokenno</param>
        public SqlDataReader GetEcsDetailforTokenno(long tokenno)
        {
            SqlDataReader dr;
            // Returns a reader over GetEcsDetailforTokenno for one token bound as BigInt; the
            // caller reads and closes it.
            try
            {
                (dr) = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetEcsDetailforTokenno",
                                   ModHelper.CreateParameter("@Tokenno", SqlDbType.BigInt, 15, ParameterDirection.Input,
                                    (tokenno)));
                return dr;
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }

        public SqlDataReader GetBillDetailsForECSBatch(long tokenno)
        {
            SqlDataReader dr;
            // Same single-token reader pattern as GetEcsDetailforTokenno, reading from
            // GetBillDetailsForECSBatch.
            try
            {
                (dr) = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillDetailsForECSBatch",
                                   ModHelper.CreateParameter("@Tokenno", SqlDbType.BigInt, 15, ParameterDirection.Input,
                                    (tokenno)));
                return dr;
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }

        public SqlDataReader GetDatafromtable(string Fdate,string Tdate,string table)
        {
            SqlDataReader dr;
            // The table name is sent as an ordinary 15-character NVarChar parameter alongside the
            // two dates, which are strings bound as DateTime; how the name is used is decided
            // inside GetDatafromtable.
            try
            {
                (dr) = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDatafromtable",
                                   ModHelper.CreateParameter("@Fdate", SqlDbType.DateTime, 10, ParameterDirection.Input,
                                    (Fdate)),
                                    ModHelper.CreateParameter("@Tdate", SqlDbType.DateTime, 10, ParameterDirection.Input,
                                    (Tdate)),
                                     ModHelper.CreateParameter("@Table", SqlDbType.NVarChar, 15, ParameterDirection.Input,
                                    (table)));
                return dr;
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }

        public int PaymentdataIns(string xmldoc,string table)
        {
            int flag;
            // Sends a whole XML document as one NText parameter, together with a table name, to
            // PaymentDataIns. The declared size of 1000000000 characters leaves room for large
            // documents.
            try
            {
                flag = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "PaymentDataIns",
                                   ModHelper.CreateParameter("@xmlData", SqlDbType.NText, 1000000000, ParameterDirection.Input,
                                    (xmldoc)),
                                    ModHelper.CreateParameter("@table", SqlDbType.NVarChar, 15, ParameterDirection.Input,
                                    (table)));
                // Only a rows-affected count of 2 or more is passed back. For example, 5 rows
                // returns 5, while 1, 0 or -1 all return -1, so callers test for -1 rather than
                // for zero.
                if (flag >= 2)
                    return flag;
                else
                    return -1;
            }
            catch (SqlException se)
            {
                // SQL errors reach the caller as the same SqlException object, so its Number and
                // Errors stay available. Any other exception is wrapped below with the original as
                // inner.
                throw se;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public SqlDataReader GenerateReportForXML(string fromdate, string todate)
        {
            SqlDataReader dr;
            // Returns a reader over GenerateReportForXML for a date range, with the two strings
            // bound as DateTime under @SCDate1 and @SCDate2.
            try
            {
                (dr) = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GenerateReportForXML",
                                   ModHelper.CreateParameter("@SCDate1", SqlDbType.DateTime, 25, ParameterDirection.Input,
                                    (fromdate)),
                                    ModHelper.CreateParameter("@SCDate2", SqlDbType.DateTime, 25, ParameterDirection.Input,
                                    (todate)));
                return dr;
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }

        public int CheckAvailabilityCSNO(string SCDate,string concat)
        {
            int flag;
            // Runs CheckAvailabilityCSNO for a date and the concat value, bound as @BankCd. The
            // answer is a rows-affected count rather than a selected value.
            try
            {
                flag = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CheckAvailabilityCSNO",
                                   ModHelper.CreateParameter("@SCDate", SqlDbType.DateTime, 25, ParameterDirection.Input,
                                    (SCDate)),
                                    ModHelper.CreateParameter("@BankCd", SqlDbType.NVarChar, 10, ParameterDirection.Input,
                                    (concat)));
                // The threshold here is 1, not the 2 used in PaymentdataIns: 1 row returns 1,
                // while 0 or -1 returns -1.
                if (flag >= 1)
                    return flag;
                else
                    return -1;
            }
            catch (SqlException se)
            {
                throw se;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public int SaveUploadedXMLData(string FileName,int Count,string StartChallanNo,string EndChallanNo,string SCDate)
        {
            int flag;
            // Records one uploaded file's details through XMLDetails: file name, record count as
            // Int, start and end challan numbers as 50-character NVarChar, and SCDate bound as
            // DateTime.
            try
            {
                flag = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "XMLDetails",
                                   ModHelper.CreateParameter("@FileName", SqlDbType.NVarChar, 100, ParameterDirection.Input,
                                    (FileName)),
                                    ModHelper.CreateParameter("@NoOfrecords", SqlDbType.Int, 4, ParameterDirection.Input,
                                    (Count)),
                                     ModHelper.CreateParameter("@StartChallNo", SqlDbType.NVarChar, 50, ParameterDirection.Input,
                                    (StartChallanNo)),
                                    ModHelper.CreateParameter("@EndChallNo", SqlDbType.NVarChar, 50, ParameterDirection.Input,
                                    EndChallanNo),
                                    ModHelper.CreateParameter("@SCDate", SqlDbType.DateTime, 25, ParameterDirection.Input,
                                    SCDate));
                // Same mapping as CheckAvailabilityCSNO: any count of 1 or more is returned as is,
                // and anything lower becomes -1.
                if (flag >= 1)
                    return flag;
                else
                    return -1;
            }
            catch (SqlException se)
            {
                // As in the other int-returning methods, SqlException passes through unwrapped,
                // and other exceptions are wrapped with the original kept as inner.
                throw se;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

    }
}
