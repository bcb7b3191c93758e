/*
 * Wraps stored procedures behind typed methods: payment and receipt checks and inserts keyed by an
 * AM date plus a token or challan number, insert and delete of indmas rows, and a lookup of a
 * receipt's nature. Each method builds a SqlParameter array with ModHelper.CreateParameter, runs
 * one procedure through SqlHelper and converts the result to an int, string or nothing. Each call
 * creates a new connection in the shared field and disposes it in its finally block, so no
 * connection is held between calls. Every failure reaches the caller as an ApplicationException.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// Each instance reads its connection string once, when it is built; methods can then be called
    /// in any order.
    /// </summary>
    public class AMModuleDB
    {

        #region Member Variables
        private string connectionString;
        /// <summary>
        /// Reassigned at the start of every method and disposed at its end; it holds no open
        /// connection between calls.
        /// </summary>
        private System.Data.SqlClient.SqlConnection connection;
        #endregion

        #region Constructor
        public AMModuleDB()
        {
            // SqlHelper supplies the connection string, so a change there takes effect for new
            // instances only.
            connectionString = SqlHelper.GetConnectionString;
        }
        #endregion

        /// <summary>
        /// Returns the count the procedure reports for this AM date and token, or 0 when the scalar
        /// result is null; the caller can test it before calling InsertPaymentBillRecord2AMTable.
        /// </summary>
        public int CheckPaymentBill4AMProcess(string AMDate, Int64 TokenNo)
        {
            object oAMCount = null;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                // AMDate is parsed with Convert.ToDateTime under the current culture, so text that
                // does not parse throws a FormatException before the procedure runs; that error is
                // then rethrown as an ApplicationException.
                arParams[0] = ModHelper.CreateParameter("@AMDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(AMDate));
                arParams[1] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                oAMCount = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "CheckPaymentBill4AMProcess", arParams);
                return oAMCount != null ? Convert.ToInt32(oAMCount) : 0;
            }
            catch (Exception e)
            {
                // Only the message is passed on: the original exception type and stack trace are
                // not attached, so callers see only ApplicationException.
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
        /// Writes one payment row for the AM date and token; the row count is discarded, so a row
        /// that is not written gives no signal to the caller.
        /// </summary>
        public void InsertPaymentBillRecord2AMTable(string AMDate, Int64 TokenNo, string AMDestSign)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = ModHelper.CreateParameter("@AMDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(AMDate));
                arParams[1] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                // The parameter is sized to a single character for the destination sign.
                arParams[2] = ModHelper.CreateParameter("@AMDestSign", SqlDbType.Char, 1, ParameterDirection.Input, AMDestSign);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertPaymentBillRecord2AMTable", arParams);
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
        /// Inserts or changes an indmas row through insindmas, with mode passed through as one
        /// character; the procedure decides what each mode does.
        /// </summary>
        public int insertindmas(string indcode, string description, string chq1, string chq2, string TOCode, string mode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[6];
                // The sizes follow the procedure's columns: indcode up to 5 characters,
                // description up to 50, each cheque field up to 100, TOCode up to 4.
                arParams[0] = ModHelper.CreateParameter("@indcode", SqlDbType.NVarChar, 5, ParameterDirection.Input, indcode);
                arParams[1] = ModHelper.CreateParameter("@description", SqlDbType.NVarChar, 50, ParameterDirection.Input, description);
                arParams[2] = ModHelper.CreateParameter("@chq1", SqlDbType.NVarChar, 100, ParameterDirection.Input, chq1);
                arParams[3] = ModHelper.CreateParameter("@chq2", SqlDbType.NVarChar, 100, ParameterDirection.Input, chq2);
                arParams[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                arParams[5] = ModHelper.CreateParameter("@mode", SqlDbType.NVarChar, 1, ParameterDirection.Input, mode);

                int nRows = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "insindmas", arParams);

                // Any positive count is reduced to a flag: 3 affected rows give 1, and 0 or a
                // negative count gives 0.
                if (nRows >= 1)
                    return 1;
                else
                    return 0;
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
        /// Deletes through DelInd by indcode and TOCode and returns 1 when at least one row was
        /// affected, otherwise 0.
        /// </summary>
        public int Delindmas(string indcode, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[6];
                arParams[0] = ModHelper.CreateParameter("@indcode", SqlDbType.NVarChar, 5, ParameterDirection.Input, indcode);
                arParams[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // Only the first two slots of the array are filled before the call.
                int nRows = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DelInd", arParams);
                if (nRows >= 1)
                    return 1;
                else
                    return 0;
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
        /// Returns the receipt-side count for this AM date and challan number, or 0 for a null
        /// result; it has the same shape as CheckPaymentBill4AMProcess.
        /// </summary>
        public int CheckReceiptBill4AMProcess(string AMDate, Int64 ChallanNo)
        {
            object oAMCount = null;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@AMDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(AMDate));
                arParams[1] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);
                oAMCount = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "CheckReceiptBill4AMProcess", arParams);
                return oAMCount != null ? Convert.ToInt32(oAMCount) : 0;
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
        /// Receipt counterpart of InsertPaymentBillRecord2AMTable, keyed by ChallanNo instead of
        /// TokenNo.
        /// </summary>
        public void InsertReceiptBillRecord2AMTable(string AMDate, Int64 ChallanNo, string AMDestSign)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = ModHelper.CreateParameter("@AMDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(AMDate));
                arParams[1] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);
                arParams[2] = ModHelper.CreateParameter("@AMDestSign", SqlDbType.Char, 1, ParameterDirection.Input, AMDestSign);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertReceiptBillRecord2AMTable", arParams);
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
        /// Returns the nature value as text, or an empty string when the scalar result is null.
        /// </summary>
        public string GetReceiptBillNature(Int64 ChallanNo)
        {
            object oChallanNature = null;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);
                oChallanNature = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetReceiptBillNature", arParams);
                // A database NULL comes back as DBNull, whose ToString gives an empty string, so
                // callers get "" both for no row and for a NULL value.
                return oChallanNature != null ? oChallanNature.ToString() : "";
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    // Disposal runs even when the procedure throws, so the connection is closed
                    // before the ApplicationException reaches the caller.
                    connection.Dispose();
                }
            }
        }

    }
}
