/*
 * Reads data for the DLeaf report. GetDataforDLeaf returns rows for an SA number, a date range, a
 * one-character PorNP flag and an office code. GetAmountforDLeaf returns a single amount for one
 * token as a string. Both methods open a new connection into the shared field, bind typed input
 * parameters and dispose the connection in finally. Errors become ApplicationException with the
 * original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsDleafDB
    {
        string connectionString;
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        public clsDleafDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable GetDataforDLeaf(string sacno, string sfromdate, string stodate, string pornp, string TOCode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[5];
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                // @PorNP is declared as a VarChar of length 1, a single character.
                sparam[3] = ModHelper.CreateParameter("@PorNP", SqlDbType.VarChar, 1, ParameterDirection.Input, pornp);
                sparam[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataforDLeaf", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// tablename is sent as a two-character string and noofdpcode as an int, alongside two
        /// three-character dpcode values. How these select an amount is decided inside
        /// GetPAmountforDLeaf.
        /// </summary>
        public string GetAmountforDLeaf(long TokenNo, string dpcode1, string dpcode2, int noofdpcode, string tablename)
        {
            // Declared outside try so the result can still be examined after finally has disposed
            // the connection.
            object s;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[5];
                sparam[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                sparam[1] = ModHelper.CreateParameter("@dpcode1", SqlDbType.VarChar, 3, ParameterDirection.Input, dpcode1);
                sparam[2] = ModHelper.CreateParameter("@dpcode2", SqlDbType.VarChar, 3, ParameterDirection.Input, dpcode2);
                sparam[3] = ModHelper.CreateParameter("@noofdpcode", SqlDbType.Int, 4, ParameterDirection.Input, noofdpcode);
                sparam[4] = ModHelper.CreateParameter("@tablename", SqlDbType.VarChar, 2, ParameterDirection.Input, tablename);

                s = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetPAmountforDLeaf", sparam);
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            // A null scalar, as when the procedure returns no row, becomes "0". A DBNull result is
            // not null, so it would reach ToString and give an empty string. The amount methods in
            // clsDlistDB return "" rather than "0" for null.
            if (s != null)
                return s.ToString();
            return "0";
        }
    }
}
