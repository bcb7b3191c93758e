/*
 * Provides two queries with identical inputs, GetReciept2AbstractReportAM and
 * GetReciept2AbstractReport, that differ only in the stored procedure they run. Each builds four
 * input parameters: an SA number, two date strings converted by cvtdt.cvtdate, and a
 * four-character office code. It runs the procedure over a new connection and returns the first
 * table of the result. Errors are rethrown as ApplicationException with the original message, and
 * finally disposes the connection on both the success and the failure path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;


namespace bravoDor.DataAccess.ReportClass
{
    public class clsReceipt2AbstractDB
    {
        string connectionString;
        /// <summary>
        /// Replaced on each call, so it holds only the latest call's connection.
        /// </summary>
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        public clsReceipt2AbstractDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }
        /// <summary>
        /// Apart from the procedure name, this method matches GetReciept2AbstractReport below.
        /// </summary>
        public DataTable GetReciept2AbstractReportAM(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtSelect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                // cvtdt.cvtdate produces the values bound to the 8-byte DateTime parameters. It
                // runs inside try, so any exception it raises is caught below and rethrown as
                // ApplicationException.
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                dtSelect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetReciept2AbstractReportAM", sparam).Tables[0];
                return dtSelect;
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
        }
        public DataTable GetReciept2AbstractReport(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtSelect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);

                // Same call, but with the procedure GetReciept2AbstractReport.
                dtSelect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetReciept2AbstractReport", sparam).Tables[0];
                return dtSelect;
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
    }
}
