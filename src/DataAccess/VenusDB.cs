/*
 * Wraps stored procedures for medical bills, extraordinary grants, leave travel advances, TPF
 * bills and GPF / AIS PF bills, plus a few lookup reads. Every method builds an SqlParameter array
 * through ModHelper.CreateParameter and hands it to SqlHelper with CommandType.StoredProcedure.
 * Write methods turn the integer from ExecuteNonQuery into a bool by comparing it with a fixed
 * expected value. Reads return a DataSet, a DataTable, a scalar, a RETURN value or a live
 * SqlDataReader. An instance shares one connection string and one connection field that many of
 * its methods overwrite, so an instance should run one call at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// Each public method is self-contained: it needs no earlier call on the same instance, and
    /// nothing one method writes to the fields is read by another, since every method that uses the
    /// connection field assigns it first.
    /// </summary>
    public class VenusDB
    {
        /// <summary>
        /// Read once in the constructor and reused for every SqlConnection the methods create; a
        /// configured value that changes later is not seen by an existing instance.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Holds the connection of the call in progress; each method that uses it assigns a fresh
        /// SqlConnection first. Because the field is shared, calls on one instance must not
        /// overlap: a second call replaces the reference that the first call's finally block
        /// disposes.
        /// </summary>
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        /// <summary>
        /// Only captures the connection string; no connection is created or opened until a method
        /// runs.
        /// </summary>
        public VenusDB()
        {
            // GetConnectionString is read as a property, with no call parentheses, and its value
            // at construction is the one every later call uses.
            connectionString = SqlHelper.GetConnectionString;
        }

        #region MedicalBill

        #region MedicalBillBr

        /// <summary>
        /// Inserts the branch-level medical bill row for a token: claimed and sanctioned totals,
        /// two bill subject codes and the entering user. The int amounts go out as BigInt, so any
        /// C# int fits. Only a result of exactly 2 counts as success; any other value, such as 0, 1
        /// or 3, returns false rather than throwing, so the caller must treat false as a failed
        /// save.
        /// </summary>
        public bool MedicalBillBrIns(long TokenNo, int AmtClaimed, int AmtSanctioned, string billSub1, string billSub2, Int16 UserTypeId, string UserID)
        {
            try
            {
                // Created unopened and handed to SqlHelper, which runs the procedure on it; the
                // finally block disposes it whatever the outcome.
                connection = new SqlConnection(connectionString);

                // The array length must match the slots filled below, since an unfilled slot would
                // stay null inside the array passed to SqlHelper.
                SqlParameter[] Parameters = new SqlParameter[7];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@AmtClaimed", SqlDbType.BigInt, 8, ParameterDirection.Input, AmtClaimed);
                Parameters[2] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.BigInt, 8, ParameterDirection.Input, AmtSanctioned);
                Parameters[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                // UserTypeId is an Int16 but is sent as TinyInt, which holds 0 to 255, so callers
                // must keep it in that range.
                Parameters[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MedicalBillBrIns", Parameters));
                // An exact comparison: a result of 1 gives false, and so does -1, the value
                // ADO.NET reports when a procedure runs with NOCOUNT ON.
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Wraps the failure in a plain Exception that keeps the original message and holds
                // the original, for example a SqlException from the server, as InnerException;
                // callers that need the SQL error number must unwrap it.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Disposing releases the connection whether the call succeeded, returned false or
                // threw.
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Same parameters, order and exact-2 success rule as MedicalBillBrIns, sent to the update
        /// procedure. A false result tells the caller only that the procedure did not report 2, not
        /// why.
        /// </summary>
        public bool MedicalBillBrUpd(long TokenNo, int AmtClaimed, int AmtSanctioned, string billSub1, string billSub2, Int16 UserTypeId, string UserID)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[7];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@AmtClaimed", SqlDbType.BigInt, 8, ParameterDirection.Input, AmtClaimed);
                Parameters[2] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.BigInt, 8, ParameterDirection.Input, AmtSanctioned);
                Parameters[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MedicalBillBrUpd", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        #endregion MedicalBillBr

        #region MedicalBillEmp

        /// <summary>
        /// Adds one employee line under a token. Unlike the branch methods, success here is an
        /// exact result of 1. Basic and the two amounts are ints sent as BigInt. GpfNo allows ten
        /// characters and GpfSuffix five, the sizes the detail read, update and delete use, so the
        /// trio of token, GpfNo and GpfSuffix is what identifies the line afterwards.
        /// </summary>
        public bool MedicalBillEmpIns(long TokenNo, string GpfNo, string GpfSuffix, string EmpName, int Basic, int AmtClaimed, int AmtSanctioned)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[7];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@EmpName", SqlDbType.NVarChar, 30, ParameterDirection.Input, EmpName);
                Parameters[4] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 8, ParameterDirection.Input, Basic);
                Parameters[5] = ModHelper.CreateParameter("@AmtClaimed", SqlDbType.BigInt, 8, ParameterDirection.Input, AmtClaimed);
                Parameters[6] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.BigInt, 8, ParameterDirection.Input, AmtSanctioned);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MedicalBillEmpIns", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Updates one employee line identified by token, GpfNo and GpfSuffix, with the same seven
        /// values as the insert and the same success rule of exactly 1.
        /// </summary>
        public bool MedicalBillEmpUpd(long TokenNo, string GpfNo, string GpfSuffix, string EmpName, int Basic, int AmtClaimed, int AmtSanctioned)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[7];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@EmpName", SqlDbType.NVarChar, 30, ParameterDirection.Input, EmpName);
                // These three amounts go out as Int here while the insert sends them as BigInt;
                // both carry any C# int, so the procedure receives the same numbers either way.
                Parameters[4] = ModHelper.CreateParameter("@Basic", SqlDbType.Int, 8, ParameterDirection.Input, Basic);
                Parameters[5] = ModHelper.CreateParameter("@AmtClaimed", SqlDbType.Int, 8, ParameterDirection.Input, AmtClaimed);
                Parameters[6] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.Int, 8, ParameterDirection.Input, AmtSanctioned);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MedicalBillEmpUpd", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Removes one employee line by the same token, GpfNo and GpfSuffix trio used by
        /// MedicalBillEmpUpd and GetMedicalBillDetails. Any result other than 1, for example 0,
        /// returns false.
        /// </summary>
        public bool MedicalBillEmpDel(long TokenNo, string GpfNo, string GpfSuffix)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[3];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MedicalBillEmpDel", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        #endregion MedicalBillEmp

        /// <summary>
        /// Parameterless lookup of suffix values. The DataSet is filled before the finally block
        /// disposes the connection, and a filled DataSet keeps no link to its connection, so the
        /// result stays usable afterwards.
        /// </summary>
        public DataSet GetGpfSuffix()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetGpfSuffix");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns a count for the token, taken from the first column of the first row. The (Int32)
        /// cast is an unboxing, so the procedure must select an int: a bigint value raises
        /// InvalidCastException, and no row at all makes ExecuteScalar yield null, which raises on
        /// unboxing; both reach the caller through the wrapping catch.
        /// </summary>
        public int CountBillReceivable(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                return (Int32)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "CountBillReceivable", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Parameterless scalar read with the same unboxing rule as CountBillReceivable: the first
        /// column of the first row must be a non-null int, so a selected 60 returns 60.
        /// </summary>
        public int GetRetirementAge()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return (Int32)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRetirementAge");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Reads a total for the token from the procedure's RETURN value rather than from a result
        /// set; the object ExecuteScalar returns is discarded.
        /// </summary>
        public Int64 GetSumIndAmt(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[2];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                // Marked ReturnValue, so SqlClient fills it with the integer the procedure RETURNs
                // and does not match its name against the procedure's parameters. SQL Server
                // return values are int, so the total fits in 32 bits even though the slot is
                // typed BigInt.
                Parameters[1] = ModHelper.CreateParameter("@sumamt", SqlDbType.BigInt, 8, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetMedicalTotalAmt", Parameters);
                // Read after the call has finished, which is when return values are available; a
                // RETURN 4500 gives 4500.
                return Convert.ToInt64(Parameters[1].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Returns an open reader over the token's medical bill rows without touching the
        /// connection field, because SqlHelper supplies the connection itself. This method keeps no
        /// reference to the reader, so the caller must read it and Close it, as GpfNoCheck does in
        /// its finally block.
        /// </summary>
        public SqlDataReader MedicalBillGet(long TokenNo)
        {
            try
            {
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "MedicalBillGet", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reader for a single employee line, keyed by the same token, GpfNo and GpfSuffix trio
        /// used by the employee update and delete; the caller owns and closes the reader.
        /// </summary>
        public SqlDataReader GetMedicalBillDetails(long TokenNo, string GpfNo, string GpfSuffix)
        {
            try
            {
                SqlParameter[] Parameters = new SqlParameter[3];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "MedicalBillDetails", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// DataSet form of the medical bill detail read for a token. Unlike MedicalBillGet, the
        /// result is filled and detached, so the connection is disposed in finally and the caller
        /// has nothing to close.
        /// </summary>
        public DataSet MedicalBillGetDet(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MedicalBillGetDet", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }


        /// <summary>
        /// Fetches the sanctioned amount for the token's branch row from the procedure's RETURN
        /// value, read the same way as GetSumIndAmt.
        /// </summary>
        public Int64 MedicalBillGetBrAmtSanctioned(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[2];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.BigInt, 8, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MedicalBillGetBrAmtSanctioned", Parameters);
                // DBNull is mapped to 0 before conversion, because Convert.ToInt64 cannot convert
                // DBNull; DBNull gives 0 and a returned 1200 gives 1200.
                return Parameters[1].Value == DBNull.Value ? 0 : Convert.ToInt64(Parameters[1].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Reader over the branch grant rows for a token. No try/catch surrounds this call, so
        /// failures reach the caller as their original exception type instead of a wrapping
        /// Exception; the caller closes the reader.
        /// </summary>
        public SqlDataReader GetGrantsBr(long TokenNo)
        {
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetGrantsBr", Parameters);
        }

        #region Extra Ordinary Grants

        /// <summary>
        /// Inserts the branch row of an extraordinary grant bill: sanction order text of up to
        /// fifty characters, sanction date as text of up to ten, subject codes, entering user, and
        /// gross and deduction amounts as BigInt. As with the medical branch insert, only a result
        /// of exactly 2 returns true.
        /// </summary>
        public bool GrantsBRIns(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, Int16 UserTypeId, string UserID, Int64 Grossamt, Int64 Deductionamt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[9];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                // The date travels as NVarChar, so any conversion to a date happens inside the
                // procedure, and the caller must supply the text in whatever form the procedure
                // expects.
                Parameters[2] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[7] = ModHelper.CreateParameter("@Grossamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Grossamt);
                Parameters[8] = ModHelper.CreateParameter("@Deductionamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Deductionamt);
                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GrantsBRIns", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Counterpart of GrantsBRIns that records a total, a drawn amount and a balance instead of
        /// gross and deductions. Nothing here checks that balance equals total minus drawn: values
        /// such as 10000, 4000 and 6000 are passed exactly as given, and any consistency rule is
        /// left to the procedure. Success needs a result of exactly 2.
        /// </summary>
        public bool GrantIRIns(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, Int16 UserTypeId, string UserID, Int64 Totalamt, Int64 drawamt, Int64 balance)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[10];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[2] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[7] = ModHelper.CreateParameter("@Totalamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Totalamt);
                Parameters[8] = ModHelper.CreateParameter("@drawamt", SqlDbType.BigInt, 8, ParameterDirection.Input, drawamt);
                Parameters[9] = ModHelper.CreateParameter("@balance", SqlDbType.BigInt, 8, ParameterDirection.Input, balance);
                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GrantIRIns", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Update counterpart of GrantsBRIns with the same nine parameters in the same order and
        /// the same exact-2 success rule.
        /// </summary>
        public bool GrantsBRUpt(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, Int16 UserTypeId, string UserID, Int64 Grossamt, Int64 Deductionamt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[9];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[2] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[7] = ModHelper.CreateParameter("@Grossamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Grossamt);
                Parameters[8] = ModHelper.CreateParameter("@Deductionamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Deductionamt);
                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GrantsBRUpt", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Update counterpart of GrantIRIns. Total, drawn and balance are sent as given, and
        /// success again needs a result of exactly 2.
        /// </summary>
        public bool GrantIRUpt(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, Int16 UserTypeId, string UserID, Int64 Totalamt, Int64 drawamt, Int64 balance)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[10];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[2] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[7] = ModHelper.CreateParameter("@Totalamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Totalamt);
                Parameters[8] = ModHelper.CreateParameter("@drawamt", SqlDbType.BigInt, 8, ParameterDirection.Input, drawamt);
                Parameters[9] = ModHelper.CreateParameter("@balance", SqlDbType.BigInt, 8, ParameterDirection.Input, balance);
                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GrantIRUpt", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Reader over the grant bill for a token, with failures wrapped like the other reads; the
        /// caller must close the returned reader.
        /// </summary>
        public SqlDataReader GrantsBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GrantsBRGet", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        #endregion Extra Ordinary Grants

        #region LtcAdvance

        #region BillEmpFam

        /// <summary>
        /// Lookup of relationship values as a detached DataSet, run through the SqlHelper overload
        /// that takes no connection. Without a try/catch, failures propagate unwrapped.
        /// </summary>
        public DataSet GetRelationShip()
        {
            connection = new SqlConnection(connectionString);

            return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetRelationShip");
        }

        /// <summary>
        /// Reader over the leave travel advance branch row for a token. There is no try/catch, so
        /// exceptions arrive unwrapped, and the caller closes the reader.
        /// </summary>
        public SqlDataReader GetLtcAdvBr(long TokenNo)
        {
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetLtcAdvBr", Parameters);
        }

        /// <summary>
        /// Family member details for a token as a DataSet; exceptions propagate unwrapped.
        /// GetLtcDetailed runs the same procedure with the wrapping catch.
        /// </summary>
        public DataSet GetLtcAdvBillEmpFamDet(long TokenNo)
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetLtcAdvBillEmpFamDet", Parameters);
        }

        /// <summary>
        /// Inserts the branch row of a leave travel advance bill: the employee's GPF number and
        /// suffix, sanction order and date text, basic pay, block year text, advance drawn, subject
        /// codes, user and a Code value. The int amounts go out as BigInt, and success needs a
        /// result of exactly 2.
        /// </summary>
        public bool LtcBillBrIns(long TokenNo, string BillTypeCode, string GpfNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
            int Basic, string BlockYear, int AdvDrawn, string billSub1, string billSub2, Int16 UserTypeId, string UserID, int Code)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[13];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                // GpfNo is declared with size 25 here, wider than the 10 used by the medical and
                // GPF methods.
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 25, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[5] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 8, ParameterDirection.Input, Basic);
                Parameters[6] = ModHelper.CreateParameter("@BlockYear", SqlDbType.NVarChar, 9, ParameterDirection.Input, BlockYear);
                Parameters[7] = ModHelper.CreateParameter("@AdvDrawn", SqlDbType.BigInt, 8, ParameterDirection.Input, AdvDrawn);
                Parameters[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[12] = ModHelper.CreateParameter("@Code", SqlDbType.Int, 4, ParameterDirection.Input, Code);


                // The method name and the procedure name differ, so search for LtcAdvBillBrIns,
                // not the method name, when tracing this call into the database.
                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillBrIns", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Update form of LtcBillBrIns with the same parameter list and order, calling
        /// LtcAdvBillBrUpd; success is again an exact 2.
        /// </summary>
        public bool LtcBillBrUpd(long TokenNo, string BillTypeCode, string GpfNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
            int Basic, string BlockYear, int AdvDrawn, string billSub1, string billSub2, Int16 UserTypeId, string UserID, int Code)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[13];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 25, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[5] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 8, ParameterDirection.Input, Basic);
                Parameters[6] = ModHelper.CreateParameter("@BlockYear", SqlDbType.NVarChar, 9, ParameterDirection.Input, BlockYear);
                Parameters[7] = ModHelper.CreateParameter("@AdvDrawn", SqlDbType.BigInt, 8, ParameterDirection.Input, AdvDrawn);
                Parameters[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[12] = ModHelper.CreateParameter("@Code", SqlDbType.Int, 4, ParameterDirection.Input, Code);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillBrUpd", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Adds one family member to a leave travel advance bill, keyed by token and MemberNo.
        /// Gender and OneTwoWay are single characters, the journey date is text of up to ten
        /// characters, the ticket number is text of up to fifteen and the ticket amount a long sent
        /// as BigInt. Success is an exact result of 1, the single-row rule of the employee-line
        /// methods.
        /// </summary>
        public bool LtcBillEmpFamIns(long TokenNo, int MemberNo, string MemberName, int Age, string Gender,
            int RelationShip, string OneTwoWay, string JourneyDate, string TicketNo, long TicketAmt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[10];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 4, ParameterDirection.Input, MemberNo);
                Parameters[2] = ModHelper.CreateParameter("@MemberName", SqlDbType.NVarChar, 30, ParameterDirection.Input, MemberName);
                Parameters[3] = ModHelper.CreateParameter("@age", SqlDbType.Int, 4, ParameterDirection.Input, Age);
                Parameters[4] = ModHelper.CreateParameter("@Gender", SqlDbType.NVarChar, 1, ParameterDirection.Input, Gender);
                Parameters[5] = ModHelper.CreateParameter("@RelationShip", SqlDbType.Int, 4, ParameterDirection.Input, RelationShip);
                Parameters[6] = ModHelper.CreateParameter("@OneTwoWay", SqlDbType.NVarChar, 1, ParameterDirection.Input, OneTwoWay);
                Parameters[7] = ModHelper.CreateParameter("@JourneyDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, JourneyDate);
                Parameters[8] = ModHelper.CreateParameter("@TicketNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, TicketNo);
                Parameters[9] = ModHelper.CreateParameter("@TicketAmt", SqlDbType.BigInt, 8, ParameterDirection.Input, TicketAmt);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillEmpFamIns", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Updates one family member row identified by token and MemberNo, with the same ten
        /// values, types and exact-1 rule as LtcBillEmpFamIns.
        /// </summary>
        public bool LtcBillEmpFamUpd(long TokenNo, int MemberNo, string MemberName, int Age, string Gender,
            int RelationShip, string OneTwoWay, string JourneyDate, string TicketNo, long TicketAmt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[10];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 4, ParameterDirection.Input, MemberNo);
                Parameters[2] = ModHelper.CreateParameter("@MemberName", SqlDbType.NVarChar, 30, ParameterDirection.Input, MemberName);
                Parameters[3] = ModHelper.CreateParameter("@age", SqlDbType.Int, 4, ParameterDirection.Input, Age);
                Parameters[4] = ModHelper.CreateParameter("@Gender", SqlDbType.NVarChar, 1, ParameterDirection.Input, Gender);
                Parameters[5] = ModHelper.CreateParameter("@RelationShip", SqlDbType.Int, 4, ParameterDirection.Input, RelationShip);
                Parameters[6] = ModHelper.CreateParameter("@OneTwoWay", SqlDbType.NVarChar, 1, ParameterDirection.Input, OneTwoWay);
                Parameters[7] = ModHelper.CreateParameter("@JourneyDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, JourneyDate);
                Parameters[8] = ModHelper.CreateParameter("@TicketNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, TicketNo);
                Parameters[9] = ModHelper.CreateParameter("@TicketAmt", SqlDbType.BigInt, 8, ParameterDirection.Input, TicketAmt);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillEmpFamUpd", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Deletes one family member row by token and MemberNo. Any result other than 1, for
        /// example 0, returns false.
        /// </summary>
        public bool LtcBillEmpFamDel(long TokenNo, int MemberNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[2];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 8, ParameterDirection.Input, MemberNo);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillEmpFamDel", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        #endregion BillEmpFam

        /// <summary>
        /// Parameterless reader over scale values. As with the other reader methods, the caller
        /// owns the reader and must close it.
        /// </summary>
        public SqlDataReader GetScale()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetScale");
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Reader over the leave travel advance bill for a token, with failures wrapped; the caller
        /// closes it.
        /// </summary>
        public SqlDataReader LtcGet(long tokenNo)
        {
            try
            {
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "LtcGet", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #region LtcDetailed

        /// <summary>
        /// Runs the same procedure as GetLtcAdvBillEmpFamDet but wraps failures and disposes the
        /// connection in finally. The returned DataSet is detached, so the disposal does not affect
        /// it.
        /// </summary>
        public DataSet GetLtcDetailed(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetLtcAdvBillEmpFamDet", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Writes through the same LtcAdvBillEmpFamIns procedure as LtcBillEmpFamIns, with
        /// identical parameter names, but takes the ticket number and amount as ints. A ticket
        /// number that is not numeric cannot be sent through this method, and amounts are limited
        /// to the int range; LtcBillEmpFamIns takes ticket numbers as text and amounts as long.
        /// </summary>
        public bool LtcDetailedEmpFamIns(long TokenNo, int MemberNo, string MemberName, int Age, string Gender,
            int RelationShip, string OneTwoWay, string JourneyDate, int TicketNo, int TicketAmt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[10];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 4, ParameterDirection.Input, MemberNo);
                Parameters[2] = ModHelper.CreateParameter("@MemberName", SqlDbType.NVarChar, 30, ParameterDirection.Input, MemberName);
                Parameters[3] = ModHelper.CreateParameter("@age", SqlDbType.Int, 4, ParameterDirection.Input, Age);
                Parameters[4] = ModHelper.CreateParameter("@Gender", SqlDbType.NVarChar, 1, ParameterDirection.Input, Gender);
                Parameters[5] = ModHelper.CreateParameter("@RelationShip", SqlDbType.Int, 4, ParameterDirection.Input, RelationShip);
                Parameters[6] = ModHelper.CreateParameter("@OneTwoWay", SqlDbType.NVarChar, 1, ParameterDirection.Input, OneTwoWay);
                Parameters[7] = ModHelper.CreateParameter("@JourneyDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, JourneyDate);
                // Sent as Int, while LtcBillEmpFamIns sends the same name as NVarChar, so the
                // procedure receives a number here where the other method sends text.
                Parameters[8] = ModHelper.CreateParameter("@TicketNo", SqlDbType.Int, 4, ParameterDirection.Input, TicketNo);
                Parameters[9] = ModHelper.CreateParameter("@TicketAmt", SqlDbType.Int, 4, ParameterDirection.Input, TicketAmt);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillEmpFamIns", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Int-typed counterpart of LtcBillEmpFamUpd on the same LtcAdvBillEmpFamUpd procedure,
        /// with the same exact-1 success rule.
        /// </summary>
        public bool LtcDetailedEmpFamUpd(long TokenNo, int MemberNo, string MemberName, int Age, string Gender,
            int RelationShip, string OneTwoWay, string JourneyDate, int TicketNo, int TicketAmt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[10];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 4, ParameterDirection.Input, MemberNo);
                Parameters[2] = ModHelper.CreateParameter("@MemberName", SqlDbType.NVarChar, 30, ParameterDirection.Input, MemberName);
                Parameters[3] = ModHelper.CreateParameter("@age", SqlDbType.Int, 4, ParameterDirection.Input, Age);
                Parameters[4] = ModHelper.CreateParameter("@Gender", SqlDbType.NVarChar, 1, ParameterDirection.Input, Gender);
                Parameters[5] = ModHelper.CreateParameter("@RelationShip", SqlDbType.Int, 4, ParameterDirection.Input, RelationShip);
                Parameters[6] = ModHelper.CreateParameter("@OneTwoWay", SqlDbType.NVarChar, 1, ParameterDirection.Input, OneTwoWay);
                Parameters[7] = ModHelper.CreateParameter("@JourneyDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, JourneyDate);
                Parameters[8] = ModHelper.CreateParameter("@TicketNo", SqlDbType.Int, 4, ParameterDirection.Input, TicketNo);
                Parameters[9] = ModHelper.CreateParameter("@TicketAmt", SqlDbType.Int, 4, ParameterDirection.Input, TicketAmt);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "LtcAdvBillEmpFamUpd", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        #endregion LtcDetailed

        /// <summary>
        /// Reader over GPF category values, returned without a try/catch, so failures are
        /// unwrapped; the caller closes it.
        /// </summary>
        public SqlDataReader GetGpfCategory()
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetGpfCategory");
        }

        /// <summary>
        /// Reader over GPF loan nature values; failures propagate unwrapped and the caller closes
        /// the reader.
        /// </summary>
        public SqlDataReader GetGpfLoanNature()
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetGpfLoanNature");
        }

        /// <summary>
        /// Reader over GPF loan purpose values, with the same ownership rule as the two lookups
        /// above.
        /// </summary>
        public SqlDataReader GetGpfLoanPurpose()
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetGpfLoanPurpose");
        }

        #endregion

        #region TPF BILLS

        /// <summary>
        /// Returns only the first table of the DataSet filled by getTPFDetails, so the procedure
        /// must return at least one result set; otherwise Tables[0] throws
        /// IndexOutOfRangeException, which the catch passes on.
        /// </summary>
        public DataTable GetTPFDetails(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getTPFDetails", Parameters).Tables[0];
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object itself, not a wrapper, so callers see its
                // original type, such as SqlException, unlike the wrapped failures of most methods
                // here.
                throw ex;
            }
        }

        public DataTable GetTPFDetailsByTPFNumber(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTPFDetailsByTPFNumber", Parameters).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes by a TPF row id rather than by token and returns nothing. The procedure's result
        /// is discarded, so the caller learns of a failure only through an exception.
        /// </summary>
        public void DeleteTPFDetails(long tpfid)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TPFId", SqlDbType.BigInt, 8, ParameterDirection.Input, tpfid);


                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeleteTPFDetails", Parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the TPF bill header for a token with subject codes and user. Unlike the other
        /// branch-level saves, success here is an exact result of 1.
        /// </summary>
        public bool TPFSave(long TokenNo, string billSub1, string billSub2, Int16 UserTypeId, string UserID)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[5];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[2] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[3] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[4] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TPFSave", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Inserts one TPF bill with twenty-eight values: employee name, dates as text of up to ten
        /// characters, pay and fund figures as ints, single-character nature and category codes,
        /// purpose, sanction details, user, and the balance, admissible, sanction, pending and
        /// consumed amounts as BigInt. Success is an exact result of 1.
        /// </summary>
        public bool TPFBillInsert(long TokenNo, string TPFNo, string EmpName, string DOB, string DOR, int Basic, int AgAmt,
               int Subs, int Refund, int Ida, int wDrawal, string BillNature, string CommencementDt, string Category,
               int Purpose, int AmtSanctioned, string SanctionOrder, string SanctionDate, string billSub1, string billSub2,
            Int16 UserTypeId, string UserID, long BalAmount, long Admissiableamt, int NoofInstallments, long SanctionAmount, Int64 pendamt, Int64 consamt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // Slot order matters only for filling the array; SqlClient binds stored procedure
                // parameters by name, so the positions need not follow the procedure's declaration
                // order.
                SqlParameter[] Parameters = new SqlParameter[28];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@TPFNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, TPFNo);
                Parameters[2] = ModHelper.CreateParameter("@EmpName", SqlDbType.NVarChar, 30, ParameterDirection.Input, EmpName);
                Parameters[3] = ModHelper.CreateParameter("@DOB", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOB);
                Parameters[4] = ModHelper.CreateParameter("@DOR", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOR);
                Parameters[5] = ModHelper.CreateParameter("@Basic", SqlDbType.Int, 8, ParameterDirection.Input, Basic);
                Parameters[6] = ModHelper.CreateParameter("@AgAmt", SqlDbType.Int, 8, ParameterDirection.Input, AgAmt);
                Parameters[7] = ModHelper.CreateParameter("@Subs", SqlDbType.Int, 8, ParameterDirection.Input, Subs);
                Parameters[8] = ModHelper.CreateParameter("@Refund", SqlDbType.Int, 8, ParameterDirection.Input, Refund);
                Parameters[9] = ModHelper.CreateParameter("@Ida", SqlDbType.Int, 8, ParameterDirection.Input, Ida);
                Parameters[10] = ModHelper.CreateParameter("@wDrawal", SqlDbType.Int, 8, ParameterDirection.Input, wDrawal);
                Parameters[11] = ModHelper.CreateParameter("@BillNature", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillNature);
                Parameters[12] = ModHelper.CreateParameter("@CommencementDt", SqlDbType.NVarChar, 10, ParameterDirection.Input, CommencementDt);
                Parameters[13] = ModHelper.CreateParameter("@Category", SqlDbType.NVarChar, 1, ParameterDirection.Input, Category);
                Parameters[14] = ModHelper.CreateParameter("@Purpose", SqlDbType.Int, 4, ParameterDirection.Input, Purpose);
                Parameters[15] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.Int, 8, ParameterDirection.Input, AmtSanctioned);
                Parameters[16] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[17] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[18] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[19] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[20] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[21] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[22] = ModHelper.CreateParameter("@BalAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BalAmount);
                Parameters[23] = ModHelper.CreateParameter("@Admissiableamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Admissiableamt);
                Parameters[24] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.Int, 4, ParameterDirection.Input, NoofInstallments);
                Parameters[25] = ModHelper.CreateParameter("@SanctionAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, SanctionAmount);
                Parameters[26] = ModHelper.CreateParameter("@pendamt", SqlDbType.BigInt, 8, ParameterDirection.Input, pendamt);
                Parameters[27] = ModHelper.CreateParameter("@consamt", SqlDbType.BigInt, 8, ParameterDirection.Input, consamt);
                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TPFBillInsert", Parameters));
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        #endregion TPF BILLS

        #region GPF AIS PF

        /// <summary>
        /// Inserts a GPF / AIS PF bill. The list is close to TPFBillInsert but adds GpfSuffix,
        /// sends the consumed and pending amounts as ints next to the sanctioned amount, and has no
        /// separate sanction amount. Dates are text. Success is an exact result of 2, where
        /// TPFBillInsert needs 1.
        /// </summary>
        public bool GpfAispfBillIns(long TokenNo, string GpfNo, string GpfSuffix, string EmpName, string DOB, string DOR, int Basic, int AgAmt,
               int Subs, int Refund, int Ida, int wDrawal, string BillNature, string CommencementDt, string Category,
            int Purpose, int AmtSanctioned, int ConsAmt, int PendAmt, string SanctionOrder, string SanctionDate, string billSub1, string billSub2,
            Int16 UserTypeId, string UserID, long BalAmount, long Admissiableamt, int NoofInstallments)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[28];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@EmpName", SqlDbType.NVarChar, 30, ParameterDirection.Input, EmpName);
                Parameters[4] = ModHelper.CreateParameter("@DOB", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOB);
                Parameters[5] = ModHelper.CreateParameter("@DOR", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOR);
                Parameters[6] = ModHelper.CreateParameter("@Basic", SqlDbType.Int, 8, ParameterDirection.Input, Basic);
                Parameters[7] = ModHelper.CreateParameter("@AgAmt", SqlDbType.Int, 8, ParameterDirection.Input, AgAmt);
                Parameters[8] = ModHelper.CreateParameter("@Subs", SqlDbType.Int, 8, ParameterDirection.Input, Subs);
                Parameters[9] = ModHelper.CreateParameter("@Refund", SqlDbType.Int, 8, ParameterDirection.Input, Refund);
                Parameters[10] = ModHelper.CreateParameter("@Ida", SqlDbType.Int, 8, ParameterDirection.Input, Ida);
                Parameters[11] = ModHelper.CreateParameter("@wDrawal", SqlDbType.Int, 8, ParameterDirection.Input, wDrawal);
                Parameters[12] = ModHelper.CreateParameter("@BillNature", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillNature);
                Parameters[13] = ModHelper.CreateParameter("@CommencementDt", SqlDbType.NVarChar, 10, ParameterDirection.Input, CommencementDt);
                Parameters[14] = ModHelper.CreateParameter("@Category", SqlDbType.NVarChar, 1, ParameterDirection.Input, Category);
                Parameters[15] = ModHelper.CreateParameter("@Purpose", SqlDbType.Int, 4, ParameterDirection.Input, Purpose);
                Parameters[16] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.Int, 8, ParameterDirection.Input, AmtSanctioned);
                Parameters[17] = ModHelper.CreateParameter("@ConsAmt", SqlDbType.Int, 8, ParameterDirection.Input, ConsAmt);
                Parameters[18] = ModHelper.CreateParameter("@PendAmt", SqlDbType.Int, 8, ParameterDirection.Input, PendAmt);
                Parameters[19] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);
                Parameters[20] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Parameters[21] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Parameters[22] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Parameters[23] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Parameters[24] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Parameters[25] = ModHelper.CreateParameter("@BalAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BalAmount);
                Parameters[26] = ModHelper.CreateParameter("@Admissiableamt", SqlDbType.BigInt, 8, ParameterDirection.Input, Admissiableamt);
                Parameters[27] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.Int, 4, ParameterDirection.Input, NoofInstallments);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GpfAispfBillIns", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Asks a procedure for a count tied to a GPF number, suffix, bill nature, token and
        /// sanction date, taking it from the RETURN value. Unlike the other GPF calls, SanctionDate
        /// is a DateTime here and GpfNo may be up to fifteen characters.
        /// </summary>
        public int GetGPFReccnt(string GPFNo, string GPFSuffix, string GPFNature, long TokenNo, DateTime SanctionDate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[6];
                Parameters[0] = ModHelper.CreateParameter("@GPFNo", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, GPFNo);
                Parameters[1] = ModHelper.CreateParameter("@GPFSuffix", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, GPFSuffix);
                Parameters[2] = ModHelper.CreateParameter("@BillNature", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, GPFNature);
                Parameters[3] = ModHelper.CreateParameter("@TokenNo", System.Data.SqlDbType.BigInt, 15, System.Data.ParameterDirection.Input, TokenNo);
                // As a DateTime value, the sanction date needs no text parsing, unlike the date
                // text that most other methods send.
                Parameters[4] = ModHelper.CreateParameter("@SanctionDate", System.Data.SqlDbType.DateTime, 15, System.Data.ParameterDirection.Input, SanctionDate);
                // Holds the procedure's RETURN value after execution; SqlClient does not match the
                // name of a ReturnValue parameter against the procedure's parameters.
                Parameters[5] = ModHelper.CreateParameter("@cnt", SqlDbType.Int, 4, ParameterDirection.ReturnValue);

                // The result of ExecuteNonQuery itself is ignored; only the return value slot is
                // read afterwards.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetGPFReccnt_Ralbeto", Parameters);
                return Convert.ToInt16(Parameters[5].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Records a tapal number, a tapal date, a status of up to four characters and a TO code of
        /// up to four characters against a token; success is an exact result of 1.
        /// </summary>
        public bool UpdateTokenNoFinal_Settlement(long TokenNo, string TapalNo, string TapalDate,
            string Status, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[5];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", System.Data.SqlDbType.BigInt, 64, System.Data.ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@TapalNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, TapalNo);
                // TapalDate is a string in a DateTime-typed parameter, so SqlClient must convert
                // the text to a date when the command runs; text it cannot convert fails at that
                // point and reaches the caller through the wrapping catch.
                Parameters[2] = ModHelper.CreateParameter("@TapalDate", System.Data.SqlDbType.DateTime, 25, System.Data.ParameterDirection.Input, TapalDate);
                Parameters[3] = ModHelper.CreateParameter("@Status", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, Status);
                Parameters[4] = ModHelper.CreateParameter("@TOCode", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateTokenNoFinal_Settlement", Parameters));

                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Update form of GpfAispfBillIns with the same twenty-eight parameter names in the same
        /// order and the same exact-2 success rule. Here the four dates arrive as DateTime and go
        /// out as DateTime, so the caller parses dates before calling instead of passing text.
        /// </summary>
        public bool GpfAispfBillUpt(long TokenNo, string GpfNo, string GpfSuffix, string EmpName, DateTime DOB, DateTime DOR, int Basic, int AgAmt,
               int Subs, int Refund, int Ida, int wDrawal, string BillNature, DateTime CommencementDt, string Category,
                int Purpose, int AmtSanctioned, int ConsAmt, int PendAmt, string SanctionOrder, DateTime SanctionDate, string billSub1, string billSub2,
                Int16 UserTypeId, string UserID, long BalAmount, long Admissiableamt, int NoofInstallments)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[28];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@EmpName", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, EmpName);
                Parameters[4] = ModHelper.CreateParameter("@DOB", System.Data.SqlDbType.DateTime, 20, System.Data.ParameterDirection.Input, DOB);
                Parameters[5] = ModHelper.CreateParameter("@DOR", System.Data.SqlDbType.DateTime, 20, System.Data.ParameterDirection.Input, DOR);
                Parameters[6] = ModHelper.CreateParameter("@Basic", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, Basic);
                Parameters[7] = ModHelper.CreateParameter("@AgAmt", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, AgAmt);
                Parameters[8] = ModHelper.CreateParameter("@Subs", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, Subs);
                Parameters[9] = ModHelper.CreateParameter("@Refund", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, Refund);
                Parameters[10] = ModHelper.CreateParameter("@Ida", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, Ida);
                Parameters[11] = ModHelper.CreateParameter("@wDrawal", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, wDrawal);
                Parameters[12] = ModHelper.CreateParameter("@BillNature", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, BillNature);
                Parameters[13] = ModHelper.CreateParameter("@CommencementDt", System.Data.SqlDbType.DateTime, 20, System.Data.ParameterDirection.Input, CommencementDt);
                Parameters[14] = ModHelper.CreateParameter("@Category", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, Category);
                Parameters[15] = ModHelper.CreateParameter("@Purpose", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, Purpose);
                Parameters[16] = ModHelper.CreateParameter("@AmtSanctioned", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, AmtSanctioned);
                // ConsAmt goes out as BigInt here while the insert sends it as Int; both carry any
                // C# int unchanged.
                Parameters[17] = ModHelper.CreateParameter("@ConsAmt", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Input, ConsAmt);
                Parameters[18] = ModHelper.CreateParameter("@PendAmt", System.Data.SqlDbType.Int, 8, System.Data.ParameterDirection.Input, PendAmt);
                Parameters[19] = ModHelper.CreateParameter("@SanctionOrder", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, SanctionOrder);
                Parameters[20] = ModHelper.CreateParameter("@SanctionDate", System.Data.SqlDbType.DateTime, 20, System.Data.ParameterDirection.Input, SanctionDate);
                Parameters[21] = ModHelper.CreateParameter("@billSub1", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, billSub1);
                Parameters[22] = ModHelper.CreateParameter("@billSub2", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, billSub2);
                Parameters[23] = ModHelper.CreateParameter("@UserTypeId", System.Data.SqlDbType.TinyInt, 2, System.Data.ParameterDirection.Input, UserTypeId);
                Parameters[24] = ModHelper.CreateParameter("@UserID", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, UserID);
                Parameters[25] = ModHelper.CreateParameter("@BalAmount", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Input, BalAmount);
                Parameters[26] = ModHelper.CreateParameter("@Admissiableamt", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Input, Admissiableamt);
                Parameters[27] = ModHelper.CreateParameter("@NoofInstallments", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, NoofInstallments);

                int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GpfAispfBillUpt", Parameters));
                if (result == 2)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        public string GetIndividualGpfDetails(long TokenNo, string GpfNo, string GpfSuffix, string BillNature)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Parameters = new SqlParameter[4];
                Parameters[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                Parameters[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.VarChar, 10, ParameterDirection.Input, GpfNo);
                Parameters[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.VarChar, 5, ParameterDirection.Input, GpfSuffix);
                Parameters[3] = ModHelper.CreateParameter("@BillNature", SqlDbType.Char, 1, ParameterDirection.Input, BillNature);

                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetIndividualGpfDetails", Parameters);

                // A null result, which ExecuteScalar gives when there is no row, becomes an empty
                // string; a DBNull value also becomes empty through DBNull.ToString(), and any
                // other value uses its own ToString, so an int 7 gives the text 7.
                return result != null ? result.ToString() : "";

            }
            catch (Exception ex)
            {
                // Fails with an ApplicationException that carries only the message text; the
                // original exception is not attached as InnerException.
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Reader over the GPF / AIS PF bill for a token, with failures wrapped; the caller closes
        /// the reader.
        /// </summary>
        public SqlDataReader GpfAispfBillGet(long tokenNo)
        {
            try
            {
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GpfAispfBillGet", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion GPF AIS PF

        #region Toegen

        /// <summary>
        /// Returns the counter-stage data for a token as a detached DataSet and disposes the
        /// connection in finally.
        /// </summary>
        public DataSet GetFromCounterStage(string TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Parameters = new SqlParameter[1];
                // The string token is converted with Convert.ToInt64 before binding: 1024 as text
                // binds 1024, a null string binds 0, and non-numeric or out-of-range text throws
                // inside try, so it comes back as the wrapping Exception.
                Parameters[0] = ModHelper.CreateParameter("@TOKENNO", SqlDbType.BigInt, 64, ParameterDirection.Input, Convert.ToInt64(TokenNo));



                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetFromCounterStage", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        #endregion Toegen

        /// <summary>
        /// Reader over tapal details for a token, with failures wrapped; the caller closes it.
        /// </summary>
        public SqlDataReader GetTapalDetailsFromDCRG(long tokenNo)
        {
            try
            {
                SqlParameter[] Parameters = new SqlParameter[1];
                Parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTapalDetailsFromDCRG", Parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns true when the procedure yields no row for the GPF number and suffix, and false
        /// when it yields at least one, so true means the pair was not found.
        /// </summary>
        public bool GpfNoCheck(string GpfNo, string GpfSuffix)
        {
            SqlDataReader reader = null;
            try
            {
                // Uses the params overload of ExecuteReader and passes the two parameters inline
                // rather than in an array.
                reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GpfNoCheck",
                    ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo),
                    ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix));

                // Only the existence of a first row is tested and no column is read, so any row at
                // all makes the answer false.
                if (reader.Read())
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                // Wrapped the same message-only way as GetIndividualGpfDetails, with no inner
                // exception attached.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The finally block runs after the return value is chosen, so the reader is closed
                // on the true path, the false path and after an exception. The reader-returning
                // methods leave this same close to their callers.
                if (reader != null)
                    reader.Close();
            }
        }

    }
}
