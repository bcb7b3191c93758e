/*
 * Fetches B-leaf report rows and checks SPF26C existence through stored procedures. It follows the
 * same pattern as the other report data classes: a new connection per call, dates converted by
 * Converttodate, and any failure rethrown as an ApplicationException carrying only the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsBLeafDB
    {
        string connectionString;
        SqlConnection connection;

        Converttodate cvtdt = new Converttodate();
        public clsBLeafDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable GetBleafReportRecords(String sacno, String sfromdate, String stodate, String sReportType, String TOCode)
        {
                   try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[5];
                // @RType is declared as an eight-character VarChar and occupies the first slot.
                // TOCode here is VarChar, not the NVarChar that clsAlistDB uses.
                Param[0] = ModHelper.CreateParameter("@RType",SqlDbType.VarChar, 8, ParameterDirection.Input, sReportType);
                Param[1] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[2] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[3] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode); 

                // Only the first result table is returned. If the procedure produces none,
                // Tables[0] throws, and the caller receives an ApplicationException.
                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "BleafReport", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }


        public bool SPF26CExists(String DPCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 11, ParameterDirection.Input, DPCode);
                Object OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "SPF26CExists", Param);
                // Same logic as clsAlistDB.SPF26CExists. Any non-null scalar, DBNull.Value
                // included, yields true; only null yields false.
                return ((OBJ != null) ? true : false);

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }


    }
}
