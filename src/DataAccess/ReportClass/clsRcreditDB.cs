/*
 * Returns the rows of the GetDataForRcredit stored procedure for an SA number, a from date, a to
 * date and an office code. A new connection is placed in the field and disposed in finally, and
 * the two date strings are converted by cvtdt.cvtdate. Errors are rethrown as ApplicationException
 * with the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsRcreditDB
    {
        string connectionString;
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        public clsRcreditDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }
        
        public DataTable GetDataForRcredit(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                // Only the first result set is returned; any further tables the procedure produces
                // are dropped.
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataForRcredit", sparam).Tables[0];
                return dtlselect;

            }
            catch (Exception ex)
            {
                // No inner exception is attached, only the message.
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
