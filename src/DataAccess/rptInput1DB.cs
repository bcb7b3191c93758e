/*
 * Wraps stored procedures for input checks, certification and lookups. Depending on the method,
 * the result is the first result set as a DataTable, a value read back from a ReturnValue
 * parameter, or a success flag. Each call builds a new SqlConnection into the shared field, builds
 * parameters with ModHelper.CreateParameter, runs the procedure through SqlHelper, and disposes
 * the connection in finally. Date text is converted by the shared Converttodate instance rather
 * than by Convert.ToDateTime, so the accepted formats are whatever cvtdate accepts. Errors are
 * rethrown as a plain Exception with the original kept as the inner exception.
 */
using System;
using System.Runtime;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess
{
   public class rptInput1DB
   {
        #region Variables
        /// <summary>
        /// Taken from SqlHelper once in the constructor and reused by every method.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Holds only the connection of the call in progress. Each method overwrites it and
        /// disposes it in finally, so one instance should not run two calls at once.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Created together with the instance and shared by every method that takes date text.
        /// </summary>
        private Converttodate cvtodt = new Converttodate();
        #endregion

        #region Constructors
        public rptInput1DB()
        {

            // Get connection string (if any).
            connectionString = SqlHelper.GetConnectionString;

        }
        #endregion
        /// <summary>
        /// Sends the converted date and the code to Input1Ins and returns its first table. Anything
        /// cvtdate throws is wrapped by the catch, just like a database error.
        /// </summary>
        public DataTable GetInput1(string txtdateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];

                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Input1Ins", paramsArray);
                // Only table 0 is used. If the procedure yields no result set, this indexer throws
                // and the catch wraps the error.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // The message is kept and the original, for example a SqlException, goes into
                // InnerException, so callers that need the specific type must unwrap it.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The null check covers a first call whose SqlConnection constructor threw before
                // the field was ever set.
                if (connection != null) connection.Dispose();
            }
        }

        public DataTable CalculateRBDTotal(string txtdateTr)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] paramsArray = new SqlParameter[1];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "CalculateRBDTotal", paramsArray);
                return ds.Tables[0];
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

        public DataTable CalculateRBDTotalNew(string txtdateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "CalculateRBDTotalNew", paramsArray);
                return ds.Tables[0];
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
        public DataTable Input1certify(string date1, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];

                paramsArray[0] = ModHelper.CreateParameter("@date1", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(date1));

                paramsArray[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Input1Certtify", paramsArray);
                return ds.Tables[0];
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
        /// Same shape as Input1certify; only the procedure name differs, Input2Certtify.
        /// </summary>
        public DataTable Input2certify(string date1, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];
                paramsArray[0] = ModHelper.CreateParameter("@date1", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(date1));

                paramsArray[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Input2Certtify", paramsArray);
                return ds.Tables[0];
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
        public DataTable Getvalidateerr1(string txtdateTr, string todate, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[3];
                paramsArray[0] = ModHelper.CreateParameter("@txtDateTr", SqlDbType.DateTime, 8, ParameterDirection.Input,cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@TODate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(todate));

                paramsArray[2] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ProcReturnErrorCountNew", paramsArray);
                return ds.Tables[0];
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
        /// Each end of the range goes through cvtdate separately, so both strings must convert
        /// before the CHKECSAMOUNTWITHP1 procedure runs.
        /// </summary>
        public DataTable GetEcsamtwithp1amt(string txtdateTr,string TODate, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[3];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@TODate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(TODate));

                paramsArray[2] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "CHKECSAMOUNTWITHP1", paramsArray);
                return ds.Tables[0];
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
        /// Same range and code inputs as GetEcsamtwithp1amt, but here the DateTime parameters are
        /// declared with size 10 instead of 8. The result is the first table from check7610inREFP4.
        /// </summary>
        public DataTable Get7610Records(string txtdateTr, string txttodate,string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[3];

                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@TODate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtodt.cvtdate(txttodate));

                paramsArray[2] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar ,4, ParameterDirection.Input,stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "check7610inREFP4", paramsArray);
                return ds.Tables[0];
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
        /// Same three range inputs as the methods above, sent to ChkP1amtChqamt; its first table is
        /// returned.
        /// </summary>
        public DataTable Getp1amtchqamt(string txtdateTr, string TODate, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[3];

                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@TODate", SqlDbType.DateTime, 8, ParameterDirection.Input,cvtodt.cvtdate(TODate));

                paramsArray[2] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ChkP1amtChqamt", paramsArray);
                return ds.Tables[0];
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
        /// A single date plus code, sent to GetInputCRDetails; its first table is returned.
        /// </summary>
        public DataTable GetInput1CRDetails(string txtdateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar ,4, ParameterDirection.Input,stocode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetInputCRDetails", paramsArray);
                return ds.Tables[0];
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
        public float rptSumAmt4P4(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo), ModHelper.CreateParameter("@Amt", SqlDbType.Float, 10, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "rptSumAmt4P4", paramsArray);
                // Convert.ToInt64 rounds to a whole number before the value widens to float. A
                // value of 12.75 comes back as 13, and 12.5 comes back as 12 because ties round to
                // the even number.
                return Convert.ToInt64(paramsArray[1].Value);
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
        public string fnGetDODescrption(string DoCode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode), ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode), ModHelper.CreateParameter("@DoDesc", SqlDbType.NVarChar,20, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetDODescription", paramsArray);
                // Convert.ToString turns null or DBNull into an empty string, so a missing
                // description gives an empty string rather than null.
                return Convert.ToString(paramsArray[2].Value);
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
        public string GetRefdppMajhDesc(string majh)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@majh", SqlDbType.NVarChar, 4, ParameterDirection.Input, majh), ModHelper.CreateParameter("@Desc1", SqlDbType.NVarChar, 10, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefdppMajhDesc", paramsArray);
                return Convert.ToString(paramsArray[1].Value);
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
        /// Takes a token and a date and reads the amount from the third parameter. As in
        /// rptSumAmt4P4, Convert.ToInt64 rounds the amount to a whole number before the float is
        /// returned.
        /// </summary>
        public float rptPart2Amt(long TokenNo, string dateTr)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo), ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input,cvtodt.cvtdate(dateTr)), ModHelper.CreateParameter("@Amt", SqlDbType.Float, 10, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "rptPart2Amt", paramsArray);
                return Convert.ToInt64(paramsArray[2].Value);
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
        public string rptPart2Text(string TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TokenNo", SqlDbType.NVarChar, 4, ParameterDirection.Input, TokenNo), ModHelper.CreateParameter("@Ptext", SqlDbType.Float, 10, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "rptPart2Amt", paramsArray);
                return Convert.ToString(paramsArray[1].Value);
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
        public string fnGetrefp2Desc(string TpCode, string Natr)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TpCode", SqlDbType.NVarChar, 3, ParameterDirection.Input, TpCode), ModHelper.CreateParameter("@natr", SqlDbType.NVarChar, 1, ParameterDirection.Input, Natr), ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 30, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetrefp2Desc", paramsArray);
                return Convert.ToString(paramsArray[2].Value);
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
        /// The code is declared with size 3. The subject is read from the second parameter and
        /// comes back as an empty string when unset.
        /// </summary>
        public string fnGetCnDesc(string TpCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TpCode", SqlDbType.NVarChar, 3, ParameterDirection.Input, TpCode), ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 30, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetCnDesc", paramsArray);
                return Convert.ToString(paramsArray[1].Value);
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
        public DataTable GetP2Details(long TokenNo, string dateTr)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];

                paramsArray[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                paramsArray[1] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(dateTr));

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2Details", paramsArray);
                return ds.Tables[0];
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
        /// Same single-code lookup as fnGetCnDesc, but the code is declared with size 15.
        /// </summary>
        public string fnGetrefp4Desc(string TpCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, TpCode), ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 30, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetrefp4Desc", paramsArray);
                return Convert.ToString(paramsArray[1].Value);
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
        /// Same shape as fnGetrefp4Desc; only the procedure called, fnGetrefdeppDesc, differs.
        /// </summary>
        public string fnGetrefdeppDesc(string TpCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@TpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, TpCode), ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 30, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetrefdeppDesc", paramsArray);
                return Convert.ToString(paramsArray[1].Value);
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
        public string fnGetLoanRef(string MhCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = { ModHelper.CreateParameter("@MhCode", SqlDbType.NVarChar, 14, ParameterDirection.Input, MhCode), ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 30, ParameterDirection.ReturnValue) };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetLoanRef", paramsArray);
                return Convert.ToString(paramsArray[1].Value);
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
        /// Uses the helper overload without a parameter array, since the procedure is sent none.
        /// </summary>
        public DataTable GetMhAbst()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMhAbst");
                return ds.Tables[0];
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
        /// Returns true for any non-negative count from ExecuteNonQuery, so affecting zero rows
        /// still counts as success. Only -1 gives false.
        /// </summary>
        public bool Inp2DeleteOutput()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Inp2DeleteOutput");
                if (i >= 0)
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
                if (connection != null) connection.Dispose();

            }
        }
        /// <summary>
        /// This test is the reverse of Inp2DeleteOutput: it returns true only when the helper
        /// reports -1. A count of 0 or 5 affected rows returns false.
        /// </summary>
        public bool TruncateMhAbst()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TruncateMhAbst");
                if (i == -1)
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
                if (connection != null) connection.Dispose();
            }
        }
        /// <summary>
        /// The procedure called is GetSumCrOrAmt1, with a trailing 1 that the method name lacks.
        /// The inputs are the converted date and the code.
        /// </summary>
        public DataTable GetSumCrOrAmt(string dateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];

                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtodt.cvtdate(dateTr));

                paramsArray[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSumCrOrAmt1", paramsArray);
                return ds.Tables[0];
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

   }
}
