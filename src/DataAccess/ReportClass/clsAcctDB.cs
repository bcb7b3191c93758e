/*
 * Runs account-report stored procedures and hands each result back as a DataTable. Every method
 * follows the same path. It builds a new SqlConnection into the shared field and turns the from
 * and to date strings into DateTime values through the Converttodate helper. It sends a
 * three-character sano plus, depending on the method, mhcode, part and TOCode. It then calls
 * SqlHelper.ExecuteDataset, returns the first table and disposes the connection in finally. The
 * methods differ only in the procedure called and in which extra values they send, and any failure
 * is rethrown as ApplicationException carrying only the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsAcctDB
    {
        /// <summary>
        /// Set only in the constructor from SqlHelper and reused by every report call.
        /// </summary>
        private string connectionString = null;
        /// <summary>
        /// Each call overwrites this field with its own connection and disposes it in finally, so
        /// calls on one instance must not overlap.
        /// </summary>
        private SqlConnection connection = null;
        /// <summary>
        /// Shared date converter: every method runs both date strings through cvtdate before they
        /// become DateTime parameters, so the accepted string format is whatever cvtdate accepts.
        /// </summary>
        bravoDor.SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();

        public clsAcctDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Selects by sano, the date range and TOCode only; no mhcode is sent.
        /// </summary>
        public DataTable GetDataforAcct(string sano, string sfromdate, string stodate,string TOCode)
        {
            //Creating SqlParameters
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[4];

                sqlParams[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                // The conversion runs inside try, so if cvtdate throws on a bad date string, that
                // error comes out as the same ApplicationException as a database failure.
                sqlParams[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sqlParams[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sqlParams[3] = ModHelper.CreateParameter("@TOcode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                // Tables[0] assumes the procedure returns at least one result set; if none comes
                // back, the IndexOutOfRangeException is caught below and rethrown as
                // ApplicationException, and any later result sets are ignored.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataforAcct1", sqlParams).Tables[0];

            }
            catch (Exception e)
            {
                // Only the message survives; the exception type, the inner exception and the stack
                // trace are not kept.
                throw new System.ApplicationException(e.Message);
            }
            finally
            {
                // Runs on success and on the rethrow; on success the DataTable is already filled,
                // so disposing here does not empty it.
                if (connection != null)
                {
                   // Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }

        /// <summary>
        /// Same date range and TOCode as GetDataforAcct, further narrowed by an 11-character mhcode
        /// and a one-character part; this is the only method that sends part.
        /// </summary>
        public DataTable GetCRORFAforAcct(string sano, string sfromdate, string stodate, string mhcode, string part,string TOCode)
        {
            //Creating SqlParameters
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[6];

                sqlParams[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                sqlParams[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sqlParams[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sqlParams[3] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, mhcode);
                sqlParams[4] = ModHelper.CreateParameter("@part", SqlDbType.NVarChar, 1, ParameterDirection.Input, part);
                // TOcode is VarChar rather than NVarChar here and in every method that sends it,
                // so its value goes as non-Unicode text of up to 4 characters.
                sqlParams[5] = ModHelper.CreateParameter("@TOcode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCRORFAforAcct1", sqlParams).Tables[0];
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                   // Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }

        /// <summary>
        /// Takes sano, dates, mhcode and TOCode but no part; GetAMCRORFAforAcctfromp1p2p3p4 takes
        /// the same inputs and differs only in the procedure called.
        /// </summary>
        public DataTable GetAMDataforAcctfromP1P2P3P4(string sano, string sfromdate, string stodate, string mhcode,string TOCode)
        {
            //Creating SqlParameters
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[5];

                sqlParams[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                sqlParams[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sqlParams[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sqlParams[3] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, mhcode);
                sqlParams[4] = ModHelper.CreateParameter("@TOcode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAMDataforAcctfromP1P2P3P4", sqlParams).Tables[0];

            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    // Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }

        /// <summary>
        /// Differs from GetAMDataforAcctfromP1P2P3P4 only in sending no TOCode and in calling
        /// GetAMDataforAcctfromPX, whose name does not follow the method name.
        /// </summary>
        public DataTable GetAMDataforAcctfromP1AMP2AMetc(string sano, string sfromdate, string stodate, string mhcode)
        {
            //Creating SqlParameters
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[4];

                sqlParams[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                sqlParams[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sqlParams[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sqlParams[3] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, mhcode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAMDataforAcctfromPX", sqlParams).Tables[0];

            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    // Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }

        /// <summary>
        /// Same inputs as GetAMDataforAcctfromP1P2P3P4, routed to GetAMCRORFAforAcctfromp1p2p3p4
        /// instead.
        /// </summary>
        public DataTable GetAMCRORFAforAcctfromp1p2p3p4(string sano, string sfromdate, string stodate, string mhcode, 
                           string TOCode)
        {
            //Creating SqlParameters
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[5];

                sqlParams[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                sqlParams[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sqlParams[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sqlParams[3] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, mhcode);                
                sqlParams[4] = ModHelper.CreateParameter("@TOcode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAMCRORFAforAcctfromp1p2p3p4", sqlParams).Tables[0];
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    // Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }

        /// <summary>
        /// Related to GetAMCRORFAforAcctfromp1p2p3p4 as GetAMDataforAcctfromP1AMP2AMetc is to
        /// GetAMDataforAcctfromP1P2P3P4: same sano, dates and mhcode, without TOCode.
        /// </summary>
        public DataTable GetAMCRORFAforAcctfromp1ametc(string sano, string sfromdate, string stodate, string mhcode)
        {
            //Creating SqlParameters
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[4];

                sqlParams[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                sqlParams[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sqlParams[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sqlParams[3] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, mhcode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAMCRORFAforAcctfromp1ametc", sqlParams).Tables[0];
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
            finally
            {
                // As in every method here, disposal runs even when the query or date conversion
                // throws.
                if (connection != null)
                {
                    // Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }
    }
}
