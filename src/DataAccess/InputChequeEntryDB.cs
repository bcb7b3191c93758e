/*
 * Runs the stored procedures behind cheque input: a lookup that reports whether a code is known,
 * an insert and an update of a cheque row keyed by a token number, a read of the rows stored under
 * a token, and the issue of a new token for a TOCode. The insert, update and read methods all take
 * the token as a long, which is the type getNewTokenNumber returns, but nothing here enforces an
 * order between them. Every method builds its parameters with ModHelper.CreateParameter, assigns a
 * new SqlConnection to the shared connection field and hands both to SqlHelper. Any failure is
 * rethrown as a new exception that carries the original message.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class InputChequeEntryDB
    {
        /// <summary>
        /// Copied once from SqlHelper.GetConnectionString in the constructor, so an existing
        /// instance keeps the string it started with.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Every method assigns a new SqlConnection here before its call, so the field refers to
        /// the connection of the most recent call.
        /// </summary>
        private SqlConnection connection;

        public InputChequeEntryDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Returns true when the checkMHCode4chqinput procedure yields any non-null scalar for the
        /// code, and false when it yields null, as an ADO.NET scalar call does when no row comes
        /// back. The value itself is never examined.
        /// </summary>
        public bool checkMHCode4chqinput(string mhcode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                object dsObject = new object();
                SqlParameter[] arParms = new SqlParameter[1];              
                arParms[0] = ModHelper.CreateParameter("@mhcode", SqlDbType.VarChar, 4, ParameterDirection.Input, mhcode);
                dsObject = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "checkMHCode4chqinput", arParms);
                // DBNull.Value is not null, so a returned row whose first column is NULL still
                // counts as found.
                if (dsObject != null)
                { return true; }
                else
                { return false; }

            }
            catch (Exception ex)
            {
                // Rewrapped as a plain Exception that keeps the original as its inner exception,
                // unlike the other methods here, which throw an ApplicationException built from
                // the message.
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
        /// Inserts one cheque row by calling StoreRecordsinPTable with the token, cheque details,
        /// amount, date, nature and payment type as input parameters. Nothing is returned, so a
        /// caller learns of failure only through the exception.
        /// </summary>
        public void StoreRecordsinPTable(long TokenNo,
                                                                    string chequeno,
                                                                    string docode,
                                                                    string dpcode,
                                                                    double amount,
                                                                    string CheqDate,
                                                                    string nature,
                                                                    string paymenttype)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[8];
                arParms[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                arParms[1] = ModHelper.CreateParameter("@chequeno", SqlDbType.VarChar, 7, ParameterDirection.Input, chequeno);
                arParms[2] = ModHelper.CreateParameter("@docode", SqlDbType.VarChar, 5, ParameterDirection.Input, docode);
                arParms[3] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 15, ParameterDirection.Input, dpcode);
                arParms[4] = ModHelper.CreateParameter("@amount", SqlDbType.Decimal, 12, ParameterDirection.Input, amount);
                arParms[5] = ModHelper.CreateParameter("@ChqDate", SqlDbType.DateTime, 8, ParameterDirection.Input, CheqDate);
                arParms[6] = ModHelper.CreateParameter("@Nature", SqlDbType.VarChar, 1, ParameterDirection.Input, nature);
                arParms[7] = ModHelper.CreateParameter("@PaymentType", SqlDbType.VarChar, 1, ParameterDirection.Input, paymenttype);
                // The affected-row count from ExecuteNonQuery is discarded, so a call that inserts
                // nothing still completes normally.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "StoreRecordsinPTable", arParms);

            }
            catch (Exception ex)
            {
                // Only the message moves into the ApplicationException, so callers see neither the
                // original exception type nor its stack.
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

        public void UpdateRecordsinPTable(long TokenNo,
                                                                   string chequeno,
                                                                    string docode,
                                                                    string dpcode,
                                                                    double amount,
                                                                    string Dt,
                                                                    string nature,
                                                                    string paymenttype)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[8];
                arParms[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                arParms[1] = ModHelper.CreateParameter("@chequeno", SqlDbType.VarChar, 7, ParameterDirection.Input, chequeno);
                arParms[2] = ModHelper.CreateParameter("@docode", SqlDbType.VarChar, 5, ParameterDirection.Input, docode);
                arParms[3] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 15, ParameterDirection.Input, dpcode);
                arParms[4] = ModHelper.CreateParameter("@amount", SqlDbType.Decimal, 12, ParameterDirection.Input, amount);
                arParms[5] = ModHelper.CreateParameter("@ChqDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Dt);
                arParms[6] = ModHelper.CreateParameter("@Nature", SqlDbType.VarChar, 1, ParameterDirection.Input, nature);
                arParms[7] = ModHelper.CreateParameter("@PaymentType", SqlDbType.VarChar, 1, ParameterDirection.Input, paymenttype);
                // As with the insert, the row count is ignored, so an update that matches no row
                // is not reported.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateRecordsinPTable", arParms);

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
        /// Returns the first result table for the token from the procedure GetP1Recordstoupdate,
        /// whose name differs from this method's name.
        /// </summary>
        public DataTable GetRecordsfromPTable(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];
                DataSet ds = new DataSet();
                arParms[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt,8, ParameterDirection.Input, TokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP1Recordstoupdate", arParms);
                // The DataTable is filled in memory and stays usable after finally disposes the
                // connection. If the procedure produces no result set, Tables is empty, this index
                // throws, and the error surfaces as an ApplicationException.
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
        /// Gets a new token for the TOCode from the getNewTokenNumber procedure and returns it as a
        /// long. The token is read from an output parameter, not from a result set.
        /// </summary>
        public Int64 getNewTokenNumber(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                object dsObject = new object();
                SqlParameter[] arParms = new SqlParameter[2];

                // Declared as output with no value. SqlClient copies the procedure's value back
                // into arParms[0] once the command has run.
                arParms[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt,8, ParameterDirection.Output);
                arParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "getNewTokenNumber", arParms);
                // If the procedure leaves @TokenNo NULL, Value is DBNull and Convert.ToInt64
                // throws InvalidCastException, which the catch turns into an ApplicationException.
                return Convert.ToInt64(arParms[0].Value);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
