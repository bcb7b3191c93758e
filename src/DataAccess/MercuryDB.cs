/*
 * Wraps SQL Server stored procedures for pay bills, wages bills, advances and cheque issue, and
 * most public methods are keyed by a token number. Write methods build a fixed-size SqlParameter
 * array through ModHelper.CreateParameter and open a fresh SqlConnection from the string read once
 * in the constructor. They run the procedure through SqlHelper.ExecuteNonQuery and turn the
 * reported row count into a result. Read methods either return an SqlDataReader from the
 * SqlHelper.ExecuteReader overload that takes no connection, or fill a DataSet over a per-call
 * connection that is disposed in a finally block. Caught failures are rewrapped and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class MercuryDB
    {
        /// <summary>
        /// Read once in the constructor and reused by every method below that builds its own
        /// SqlConnection.
        /// </summary>
        String connectionString;

        /// <summary>
        /// Each method that uses this field assigns a new connection to it and disposes it in its
        /// finally block, so between calls it refers at most to an already disposed connection.
        /// </summary>
        SqlConnection connection;
        public MercuryDB()
        {
            // The value is taken once, at construction, so a later change to what
            // GetConnectionString yields is not seen by an existing instance.
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Has no try block, so any failure reaches the caller exactly as thrown rather than
        /// wrapped. The reader comes from the SqlHelper overload that takes no connection, so this
        /// class opens and disposes nothing for it.
        /// </summary>
        public SqlDataReader PayBillGet(Int64 TokenNo)
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PayBillGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                    );
        }

        /// <summary>
        /// Sends sixteen input parameters to PayBillIns and returns true only when the reported row
        /// count is exactly 2. A count of 1 or 3, for instance, yields false rather than an
        /// exception. The amount arguments go as BigInt, so they carry whole numbers only.
        /// </summary>
        public bool PayBillIns(Int64 TokenNo, int BillMonth, int BillYear,
            Int64 Gross, Int64 Deductions, Int64 PTax, Int64 NSDTotal, char BillType, string billSub1, string billSub2, Int16 UserTypeId,
            string UserID,int Tomonth,int Toyear,int Days,int Rate)
        {

            try
            {

                // A new connection is made on every call, and the finally block disposes it
                // whether the procedure succeeds or throws.
                connection = new SqlConnection(connectionString);
                // The array length has to match the number of slots filled below, because the
                // whole array is handed to the procedure call.
                SqlParameter[] objParams1 = new SqlParameter[16];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                objParams1[1] = ModHelper.CreateParameter("@BillMonth", SqlDbType.Int, 4, ParameterDirection.Input, BillMonth);
                objParams1[2] = ModHelper.CreateParameter("@BillYear", SqlDbType.Int, 4, ParameterDirection.Input, BillYear);
                objParams1[3] = ModHelper.CreateParameter("@Gross", SqlDbType.BigInt, 8, ParameterDirection.Input, Gross);
                objParams1[4] = ModHelper.CreateParameter("@Deductions", SqlDbType.BigInt, 8, ParameterDirection.Input, Deductions);
                objParams1[5] = ModHelper.CreateParameter("@PTax", SqlDbType.BigInt, 8, ParameterDirection.Input, PTax);
                objParams1[6] = ModHelper.CreateParameter("@NSDTotal", SqlDbType.BigInt, 8, ParameterDirection.Input, NSDTotal);
                // The char becomes a one-character string to match the NVarChar size of 1.
                objParams1[7] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillType.ToString());
                objParams1[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                objParams1[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                // An Int16 is sent as TinyInt, so the value has to lie between 0 and 255 to
                // convert.
                objParams1[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                objParams1[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                objParams1[12] = ModHelper.CreateParameter("@Tomonth", SqlDbType.Int, 4, ParameterDirection.Input, Tomonth);
                objParams1[13] = ModHelper.CreateParameter("@Toyear", SqlDbType.Int, 4, ParameterDirection.Input, Toyear);
                // The method argument Days is sent under the name @NOdays, which is the name the
                // procedure must declare.
                objParams1[14] = ModHelper.CreateParameter("@NOdays", SqlDbType.Int, 4, ParameterDirection.Input, Days);
                objParams1[15] = ModHelper.CreateParameter("@Rate", SqlDbType.Int, 4, ParameterDirection.Input, Rate);

                // The count returned by SqlHelper.ExecuteNonQuery is the only signal of success
                // this method uses.
                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillIns", objParams1);
                // Any other count, including 0 when the procedure changes nothing, makes the
                // method return false.
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The new Exception keeps the original as InnerException but changes the outer
                // type, so a caller that catches SqlException by type has to look at
                // InnerException instead.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Disposal runs on both the success path and the exception path.
                if (null != connection)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Takes the same sixteen parameters and applies the same exactly-two-rows rule as
        /// PayBillIns, but calls PayBillUpdate, so keep the two parameter lists in step when either
        /// changes.
        /// </summary>
        public bool PayBillUpdate(Int64 TokenNo, int BillMonth, int BillYear,
          Int64 Gross, Int64 Deductions, Int64 PTax, Int64 NSDTotal, char BillType, string billSub1, string billSub2, Int16 UserTypeId,
          string UserID, int Tomonth, int Toyear, int Days, int Rate)
        {

            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[16];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                objParams1[1] = ModHelper.CreateParameter("@BillMonth", SqlDbType.Int, 4, ParameterDirection.Input, BillMonth);
                objParams1[2] = ModHelper.CreateParameter("@BillYear", SqlDbType.Int, 4, ParameterDirection.Input, BillYear);
                objParams1[3] = ModHelper.CreateParameter("@Gross", SqlDbType.BigInt, 8, ParameterDirection.Input, Gross);
                objParams1[4] = ModHelper.CreateParameter("@Deductions", SqlDbType.BigInt, 8, ParameterDirection.Input, Deductions);
                objParams1[5] = ModHelper.CreateParameter("@PTax", SqlDbType.BigInt, 8, ParameterDirection.Input, PTax);
                objParams1[6] = ModHelper.CreateParameter("@NSDTotal", SqlDbType.BigInt, 8, ParameterDirection.Input, NSDTotal);
                objParams1[7] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillType.ToString());
                objParams1[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                objParams1[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                objParams1[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                objParams1[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                objParams1[12] = ModHelper.CreateParameter("@Tomonth", SqlDbType.Int, 4, ParameterDirection.Input, Tomonth);
                objParams1[13] = ModHelper.CreateParameter("@Toyear", SqlDbType.Int, 4, ParameterDirection.Input, Toyear);
                objParams1[14] = ModHelper.CreateParameter("@NOdays", SqlDbType.Int, 4, ParameterDirection.Input, Days);
                objParams1[15] = ModHelper.CreateParameter("@Rate", SqlDbType.Int, 4, ParameterDirection.Input, Rate);

                // True only when PayBillUpdate reports exactly two affected rows.
                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillUpdate", objParams1);
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Inserts a wages bill with ten parameters. Unlike the pay bill methods, Gross and
        /// Deductions are int and go as SQL Int, so amounts above 2,147,483,647 cannot be passed.
        /// </summary>
        public bool WagesBillIns(Int64 TokenNo, int BillMonth, int BillYear,
          int Gross, int Deductions, char BillType, string billSub1, string billSub2, Int16 UserTypeId,
          string UserID)
        {

            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[10];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                objParams1[1] = ModHelper.CreateParameter("@BillMonth", SqlDbType.Int, 4, ParameterDirection.Input, BillMonth);
                objParams1[2] = ModHelper.CreateParameter("@BillYear", SqlDbType.Int, 4, ParameterDirection.Input, BillYear);
                objParams1[3] = ModHelper.CreateParameter("@Gross", SqlDbType.Int, 4, ParameterDirection.Input, Gross);
                objParams1[4] = ModHelper.CreateParameter("@Deductions", SqlDbType.Int, 4, ParameterDirection.Input, Deductions);
                objParams1[5] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillType.ToString());
                objParams1[6] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                objParams1[7] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                objParams1[8] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                objParams1[9] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                // As with the pay bill methods, only a count of exactly 2 returns true.
                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "WagesBillIns", objParams1);
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Sends the token number, the date string and the order number to WagesIns, and returns
        /// true only for exactly one affected row, unlike the two-row rule of the bill methods.
        /// </summary>
        public bool WagesIns(Int64 TokenNo, string Sacdate, int SacOrder, char BillType, string billSub1, string billSub2, Int16 UserTypeId, string UserID)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[3];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                // The date travels as text of up to 10 characters in whatever format the caller
                // supplies, and nothing here parses it.
                objParams1[1] = ModHelper.CreateParameter("@Sacdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, Sacdate);
                objParams1[2] = ModHelper.CreateParameter("@SacOrder", SqlDbType.NVarChar, 10, ParameterDirection.Input, SacOrder);

                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "WagesIns", objParams1);
                if (iRowAffected == 1)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Update counterpart of WagesBillIns, sending the same ten parameters to WagesBillUpt and
        /// applying the same exactly-two-rows test.
        /// </summary>
        public bool WagesBillUpt(Int64 TokenNo, int BillMonth, int BillYear,
         int Gross, int Deductions, char BillType, string billSub1, string billSub2, Int16 UserTypeId,
         string UserID)
        {

            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[10];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                objParams1[1] = ModHelper.CreateParameter("@BillMonth", SqlDbType.Int, 4, ParameterDirection.Input, BillMonth);
                objParams1[2] = ModHelper.CreateParameter("@BillYear", SqlDbType.Int, 4, ParameterDirection.Input, BillYear);
                objParams1[3] = ModHelper.CreateParameter("@Gross", SqlDbType.Int, 4, ParameterDirection.Input, Gross);
                objParams1[4] = ModHelper.CreateParameter("@Deductions", SqlDbType.Int, 4, ParameterDirection.Input, Deductions);
                objParams1[5] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillType.ToString());
                objParams1[6] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                objParams1[7] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                objParams1[8] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                objParams1[9] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "WagesBillUpt", objParams1);
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }

        }

        public bool WagesUpt(Int64 TokenNo, string Sacdate, int SacOrder, char BillType, string billSub1, string billSub2, Int16 UserTypeId, string UserID)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[3];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                objParams1[1] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, Sacdate);
                objParams1[2] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.Int, 4, ParameterDirection.Input, SacOrder);

                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "WagesUpt", objParams1);
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns a reader over WagesGet for one token. The try block only rewraps failures raised
        /// while this call runs, not failures during the caller's later reads.
        /// </summary>
        public SqlDataReader WagesGet(Int64 TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "WagesGet",
                        ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                        );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// The procedure called is permanentGet, not a name matching this method, so look for that
        /// name when tracing it in the database.
        /// </summary>
        public SqlDataReader PermanentAdvanceGet(Int64 TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "permanentGet",
                        ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                        );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks a cheque up by both cheque number and token, and the cheque number is limited to
        /// NVarChar 10, the same size UptChequeIssue uses.
        /// </summary>
        public SqlDataReader IssuedChequeDetails(string chequeNo,long TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "IssuedChequeDetails",
                        ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, chequeNo),
                        ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                        );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns only the first table of the result. If the procedure yields no result set, the
        /// index access throws and the error is rewrapped like the others.
        /// </summary>
        public DataTable GetDDOChequeIssueDetails(string strDDOCode)
        {
            DataSet objDataSet;

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = ModHelper.CreateParameter("@DDOCode", SqlDbType.VarChar, 5, ParameterDirection.Input, strDDOCode);


                // The DataSet is filled before the finally block disposes the connection, and an
                // ADO.NET DataSet is disconnected, so the returned table stays usable afterwards.
                objDataSet = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDDOChequeIssueDetails", objParams);
                return objDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns the whole DataSet, so a caller can reach every result set of GetChequeNumber and
        /// not just the first.
        /// </summary>
        public DataSet GetChequeNumber(Int64 TokenNo)
        {
            DataSet objDataSet;

            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                objDataSet = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChequeNumber", objParams);
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Follows the same pattern as GetChequeNumber, for GetChequeIssueDetails.
        /// </summary>
        public DataSet GetChequeIssueDetails(Int64 TokenNo)
        {
            DataSet objDataSet;

            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                objDataSet = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChequeIssueDetails", objParams);
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns a reader over ChequeIssueGet for one token, with failures rewrapped as in
        /// WagesGet.
        /// </summary>
        public SqlDataReader ChequeIssueGet(Int64 TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ChequeIssueGet",
                        ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                        );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the delivered-to name and the two user fields to ChequeIssueIns, and success
        /// requires exactly two reported rows.
        /// </summary>
        public bool ChequeIssueIns(string CqDeliveredTo, Int16 UserTypeId, string UserID,Int64 amt,string ChqDyDate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] objParams1 = new SqlParameter[3];
                // Calling ToString on a null string throws, so a null CqDeliveredTo ends in the
                // wrapped exception before any database call is made.
                objParams1[0] = ModHelper.CreateParameter("@CqDeliveredTo", SqlDbType.NVarChar, 50, ParameterDirection.Input, CqDeliveredTo.ToString());
                objParams1[1] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                objParams1[2] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIssueIns", objParams1);
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Updates the cheque record for a token. Both date strings go through Convert.ToDateTime,
        /// which uses the current culture, so the same day-month text can parse to different dates
        /// under day-first and month-first settings, and unparsable text throws FormatException.
        /// The method returns nothing, so callers learn of success only from the absence of an
        /// exception.
        /// </summary>
        public void UptChequeIssue(Int64 TokenNo, string chequeNo, string ChqDyDate, string ChqDeliveredTo, string ChqDeliveredBy,string chequedate)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[6];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                objParams1[1] = ModHelper.CreateParameter("@chequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, chequeNo);
                // A null string converts to DateTime.MinValue, which lies below the earliest value
                // SQL datetime accepts, so the call then fails when the command runs.
                objParams1[2] = ModHelper.CreateParameter("@chqDyDate", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(ChqDyDate));
                objParams1[3] = ModHelper.CreateParameter("@ChqDeliveredTo", SqlDbType.NVarChar, 50, ParameterDirection.Input, ChqDeliveredTo);
                objParams1[4] = ModHelper.CreateParameter("@ChqDeliveredBy", SqlDbType.NVarChar, 50, ParameterDirection.Input, ChqDeliveredBy);
                objParams1[5] = ModHelper.CreateParameter("@chqDate", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(chequedate));

                // The procedure invoked is ChequeIssueUpd, which differs from this method's name.
                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIssueUpd", objParams1);
            }
            catch (Exception ex)
            {
                // ApplicationException receives only the message, so the original exception's type
                // and stack do not reach the caller, unlike in the Exception-wrapping methods.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Sets the cheque date, the one-character ecs value and the four-character TOCode for a
        /// token via ChequeIssueUpdNew. Any positive count returns true, while 0 returns false, and
        /// so does -1, the count ADO.NET reports when the procedure turns row counting off.
        /// </summary>
        public bool UptChequeIssueNew(Int64 TokenNo,string chequedate,string ecs,string TOCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[4];
                objParams1[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                // Parsed the same way as in UptChequeIssue, so the same culture and null rules
                // apply.
                objParams1[1] = ModHelper.CreateParameter("@chqDate", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(chequedate));
                objParams1[2] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);
                objParams1[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIssueUpdNew", objParams1);
                if (iRowAffected<= 0)
                {
                    return false;

                }
                else
                    return true;
                
            }
            catch (Exception ex)
            {
                // As in UptChequeIssue, only the message of the original failure is kept.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Mirrors ChequeIssueIns but calls ChequeIssueUpt, with the same three parameters and the
        /// same exactly-two-rows test.
        /// </summary>
        public bool ChequeIssueUpt(string CqDeliveredTo, Int16 UserTypeId, string UserID, Int64 amt, string ChqDyDate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] objParams1 = new SqlParameter[3];
                objParams1[0] = ModHelper.CreateParameter("@CqDeliveredTo", SqlDbType.NVarChar, 50, ParameterDirection.Input, CqDeliveredTo.ToString());
                objParams1[1] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                objParams1[2] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIssueUpt", objParams1);
                if (iRowAffected == 2)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }
        }
    }
}
