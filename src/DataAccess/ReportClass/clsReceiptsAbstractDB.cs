/*
 * Returns the first table produced by the GetRecords4ReceiptsAbstractReport stored procedure for
 * an SA number, a date range given as strings and an office code. It follows the same steps as the
 * other report classes. It stores a new connection in the field, converts the dates with
 * cvtdt.cvtdate and binds four typed input parameters. It throws ApplicationException on failure
 * and disposes the connection in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsReceiptsAbstractDB
    {
        string connectionString;
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();
        public clsReceiptsAbstractDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable GetRecords4ReceiptsAbstract(string sacno, string sfromdate, string stodate, string TOCode)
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
                // The procedure name has a Report suffix that the method name lacks, so searching
                // the database for the method name alone will not find it.
                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRecords4ReceiptsAbstractReport", sparam).Tables[0];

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
    }
}
