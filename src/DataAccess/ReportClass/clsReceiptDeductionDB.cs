/*
 * Returns the data for the receipt deduction report from the GetReciptDeductionReport stored
 * procedure, given an SA number, a date range as strings and an office code. The dates are
 * converted with cvtdt.cvtdate, the call runs over a new connection that finally disposes, and
 * only the first result table is returned. Errors are rethrown as ApplicationException with the
 * original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;


namespace bravoDor.DataAccess.ReportClass
{
    public class clsReceiptDeductionDB
    {
        string connectionString;
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        public clsReceiptDeductionDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable GetReciptDeductionReport(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtSelect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                // @SANo is declared as a VarChar of length 3 and @TOCode as a VarChar of length 4.
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                dtSelect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetReciptDeductionReport", sparam).Tables[0];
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
