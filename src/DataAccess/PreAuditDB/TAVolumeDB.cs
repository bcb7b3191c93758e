/*
 * Handles two groups of data: travel-allowance volume rows keyed by an ID number and suffix, and
 * final-settlement records together with several master lists. The volume methods reuse one
 * clsdbCommand made in the constructor and clear its parameters before binding new ones. The
 * settlement and master-list methods instead call SqlHelper with parameters built by
 * ModHelper.CreateParameter. They store a fresh SqlConnection in a shared field and dispose it in
 * finally. Because of that shared state, one instance should serve one call at a time. Volume
 * failures become an ApplicationException with only the message, while the SqlHelper paths keep
 * the original as the inner exception.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;


namespace bravoDor.DataAccess.PreAuditDB
{
   public class TAVolumeDB
    {
       /// <summary>
       /// Read once in the constructor and used for every SqlConnection that the settlement and
       /// master-list methods create.
       /// </summary>
       private string connectionString;
       /// <summary>
       /// Holds the connection of the call in progress. Each SqlHelper-based method overwrites it
       /// on entry and disposes it in finally.
       /// </summary>
       private SqlConnection connection;
       /// <summary>
       /// Created once and shared by SelectTAVolume, AddTAVolume and DeleteTAVolume, so each of
       /// them must clear parameters before binding its own.
       /// </summary>
       private clsdbCommand _objdbcmd;
       /// <summary>
       /// Its cvtdate method converts the settlement date strings before they are bound.
       /// </summary>
       Converttodate cvtdt = new Converttodate();
       
       public TAVolumeDB()
       {

           _objdbcmd = new clsdbCommand();
           connectionString = SqlHelper.GetConnectionString;
       }


       public DataTable SelectTAVolume(string m_idno, string m_idsuffix)
       {
           try
           {
               // The command is shared, so clearing here keeps bindings from an earlier add or
               // delete on this instance from being sent with this query.
               _objdbcmd.ClearParameters();
               // The ID number is bound as nchar(10) and the suffix as nchar(6); this pair is the
               // only filter sent to select_TAVolume.
               _objdbcmd.CreateParameters("@GpfNo", "nchar", 10, m_idno);
               _objdbcmd.CreateParameters("@GpfSuffix", "nchar", 6, m_idsuffix);
               _objdbcmd.TableName = "TAVolume";
               _objdbcmd.ProcedureName = "select_TAVolume";
               return _objdbcmd.ExecuteQuery("TAVolume");
           }
           catch (Exception ex)
           {
               throw new ApplicationException(ex.Message);
           }

       }
       public SqlDataReader SelectTADetails(string tokenno)
       {
           try
           {
               SqlParameter[] param = new SqlParameter[1];
               // The token string is parsed to a long here; text that is not a whole number throws
               // FormatException, which the catch rethrows with the original as inner exception.
               param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 20, ParameterDirection.Input, Convert.ToInt64(tokenno));
               // The reader goes back to the caller open, and the caller is responsible for
               // closing it.
               return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "select_TADetails", param);


           }
           catch (Exception ex)
           {
               // Any failure is rethrown with the original error kept as the inner exception.
               throw new Exception(ex.Message, ex);
           }

           return null;
       }
       public void AddTAVolume(long tokenno, string m_idno, string m_idsuffix, string date, string amount, string fromdate, string todate, string place)
       {
           try
           {
               // Required because this command object also served earlier calls on this instance.
               _objdbcmd.ClearParameters();

               _objdbcmd.CreateParameters("@GpfNo", "nchar", 10, m_idno);
               _objdbcmd.CreateParameters("@GpfSuffix", "nchar", 6, m_idsuffix);
               // Here the token arrives already as a long, unlike SelectTADetails, which parses it
               // from a string.
               _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, tokenno);
               // The three date strings go through Convert.ToDateTime in the current culture. Text
               // that does not parse throws before ExecuteNonQuery, so nothing is inserted.
               _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(date));
               _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(fromdate));
               // Parsed with Convert.ToDecimal in the current culture; for example, "1500.50"
               // binds as 1500.50 where the decimal separator is a dot.
               _objdbcmd.CreateParameters("@Amount", "decimal", 9, Convert.ToDecimal(amount));
               _objdbcmd.CreateParameters("@ToDate", "date", 8, Convert.ToDateTime(todate));
               _objdbcmd.CreateParameters("@PlaceOfvisit", "varchar", 230, place);
               _objdbcmd.TableName = "TAVolume";
               _objdbcmd.ProcedureName = "Add_TAVolume";
               _objdbcmd.ExecuteNonQuery();

           }
           catch (Exception ex)
           {
               throw new ApplicationException(ex.Message);
           }

       }
       public void DeleteTAVolume(string m_idno, string m_idsuffix, long tokenno)
       {
           try
           {
               // Clears the shared command's parameters so only the three keys below reach
               // Del_TAVolume.
               _objdbcmd.ClearParameters();
               _objdbcmd.CreateParameters("@GpfNo", "nchar", 10, m_idno);
               _objdbcmd.CreateParameters("@GpfSuffix", "nchar", 6, m_idsuffix);
               _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, tokenno);

               _objdbcmd.TableName = "TAVolume";

               _objdbcmd.ProcedureName = "Del_TAVolume";

               _objdbcmd.ExecuteNonQuery();
           }
           catch (Exception ex)
           {
               throw new ApplicationException(ex.Message);
           }

       }

       public bool InsertDCRAFinal_Settlement(string DDOCode, string TapalNo, string TapalDate, string AGAuthNo, string AGAuthDate, string Amount, string Name, string Des, string PPONo, string DOR, string Status, string TOCode)
       {
           try
           {
               // A new connection is made on each call and disposed in finally, whether the
               // procedure returns or throws.
               connection = new SqlConnection(connectionString);


                   // Twelve slots, one for each argument, in the order the procedure's parameters
                   // are listed.
                   SqlParameter[] param = new SqlParameter[12];
                   param[0] = ModHelper.CreateParameter("@DDOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DDOCode);
                   param[1] = ModHelper.CreateParameter("@TapalNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, TapalNo);
                   // TapalDate, AGAuthDate and DOR pass through cvtdt.cvtdate rather than
                   // Convert.ToDateTime.
                   param[2] = ModHelper.CreateParameter("@TapalDate", SqlDbType.DateTime, 25, ParameterDirection.Input, cvtdt.cvtdate(TapalDate));
                   param[3] = ModHelper.CreateParameter("@AGAuthNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, AGAuthNo);
                   param[4] = ModHelper.CreateParameter("@AGAuthDate", SqlDbType.DateTime, 25, ParameterDirection.Input, cvtdt.cvtdate(AGAuthDate));
                   param[5] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);
                   param[6] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 10, ParameterDirection.Input, Des);
                   param[7] = ModHelper.CreateParameter("@PPOGPFNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, PPONo);
                   param[8] = ModHelper.CreateParameter("@DOR", SqlDbType.DateTime, 50, ParameterDirection.Input, cvtdt.cvtdate(DOR));
                   // Amount stays a string while the parameter is typed Float, so conversion
                   // happens when the command executes; non-numeric text fails there and is
                   // rethrown by the catch.
                   param[9] = ModHelper.CreateParameter("@Amount", SqlDbType.Float, 10, ParameterDirection.Input, Amount);
                   param[10] = ModHelper.CreateParameter("@Status", SqlDbType.Char, 4, ParameterDirection.Input, Status);
                   param[11] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                   // check receives the affected-row count that SqlHelper reports for the
                   // procedure.
                   int check = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertDCRAFinal_Settlement", param);
                   // Only a count of exactly 1 means success; 0 or any other count returns false
                   // without throwing.
                   if (check == 1)
                   {
                       return true;
                   }
                   else
                   {
                       return false;
                   }

               
           }
           catch (Exception ex)
           {
               // The original exception is kept as the inner exception, so its type and stack
               // survive for the caller.
               throw new Exception(ex.Message, ex);

           }
           finally
           {
               // Runs on both the return and the throw paths, so the connection opened for this
               // call is released either way.
               if (connection != null)
               {
                   connection.Dispose();
               }
           }
       }
       public bool UPDATEDCRAFinal_Settlement(string DDOCode, string TapalNo, string TapalDate, string AGAuthNo, string AGAuthDate, string Amount, string Name, string Des, string PPONo, string DOR, string Status, string TOCode)
       {
           try
           {
               // Same flow as the insert: bind twelve values, run the procedure, and report
               // success only for exactly one affected row.
               connection = new SqlConnection(connectionString);


               SqlParameter[] param = new SqlParameter[12];
               param[0] = ModHelper.CreateParameter("@DDOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DDOCode);
               param[1] = ModHelper.CreateParameter("@TapalNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, TapalNo);
               param[2] = ModHelper.CreateParameter("@TapalDate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(TapalDate));
               param[3] = ModHelper.CreateParameter("@AGAuthNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, AGAuthNo);
               param[4] = ModHelper.CreateParameter("@AGAuthDate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(AGAuthDate));
               param[5] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);
               param[6] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 10, ParameterDirection.Input, Des);
               param[7] = ModHelper.CreateParameter("@PPOGPFNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, PPONo);
               param[8] = ModHelper.CreateParameter("@DOR", SqlDbType.NVarChar, 50, ParameterDirection.Input, cvtdt.cvtdate(DOR));
               param[9] = ModHelper.CreateParameter("@Amount", SqlDbType.Float, 10, ParameterDirection.Input, Amount);
               param[10] = ModHelper.CreateParameter("@Status", SqlDbType.Char, 4, ParameterDirection.Input, Status);
               param[11] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
               // The returned count decides the result, as in the insert: 1 gives true and
               // anything else gives false.
               int check = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UPDATEDCRAFinal_Settlement", param);
               if (check == 1)
               {
                   return true;
               }
               else
               {
                   return false;
               }


           }
           catch (Exception ex)
           {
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
       public bool DELETEDCRAFinal_Settlement(string TapalNo, string TapalDate, string PPOGPFNo, string Status, string TOCode)
       {
           try
           {
               // This uses a smaller key set than insert and update: tapal number and date, the
               // PPO/GPF number, status and TOCode.
               connection = new SqlConnection(connectionString);


               SqlParameter[] param = new SqlParameter[6];
               param[0] = ModHelper.CreateParameter("@TapalNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, TapalNo);
               param[1] = ModHelper.CreateParameter("@TapalDate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(TapalDate));
               param[2] = ModHelper.CreateParameter("@PPOGPFNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, PPOGPFNo);

               param[4] = ModHelper.CreateParameter("@Status", SqlDbType.Char, 4, ParameterDirection.Input, Status);
               param[5] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
               // Success again means exactly one affected row.
               int check = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DELETEDCRAFinal_Settlement", param);
               if (check == 1)
               {
                   return true;
               }
               else
               {
                   return false;
               }


           }
           catch (Exception ex)
           {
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
       public DataSet GetDCRAFinal_Settlement(string Status, string TOCode)
       {
           try
           {
               // The connection is disposed once ExecuteDataset has filled the DataSet. A DataSet
               // is disconnected, so the returned rows remain usable afterwards.
               connection = new SqlConnection(connectionString);
               SqlParameter[] param = new SqlParameter[2];

               // Status is bound as char(4) and TOCode as nvarchar(4); they are the only filters
               // sent to GetDCRAFinal_Settlement.
               param[0] = ModHelper.CreateParameter("@Status", SqlDbType.Char, 4, ParameterDirection.Input, Status);
               param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
               return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDCRAFinal_Settlement", param);





           }
           catch (Exception ex)
           {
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
       public DataSet GetDCRAGsearch(string Tapal, string Status, string TOCode)
       {
           try
           {
               connection = new SqlConnection(connectionString);
               SqlParameter[] param = new SqlParameter[3];

               // In addition to status and TOCode, the tapal value is bound as char(20) for the
               // search procedure.
               param[0] = ModHelper.CreateParameter("@Tapal", SqlDbType.Char, 20, ParameterDirection.Input, Tapal);
               param[1] = ModHelper.CreateParameter("@Status", SqlDbType.Char, 4, ParameterDirection.Input, Status);
               param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
               return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDCRGSearch", param);


           }
           catch (Exception ex)
           {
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
       public DataSet GetGpfSuffixMas()
       {
           try
           {
               connection = new SqlConnection(connectionString);
               // Sends no parameters and returns whatever the procedure produces, filled into a
               // DataSet.
               return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetGpfSuffixMas");
           }
           catch (Exception ex)
           {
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
       public DataSet GetDesignationCodeMas(string Dept)
       {
           try
           {
               connection = new SqlConnection(connectionString);
               SqlParameter[] param = new SqlParameter[1];

               // Dept is bound as nvarchar(4) and is the only filter sent to
               // GetDesignationCodeMas.
               param[0] = ModHelper.CreateParameter("@Dept", SqlDbType.NVarChar, 4, ParameterDirection.Input, Dept);
               return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDesignationCodeMas", param);


           }
           catch (Exception ex)
           {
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
       public DataSet GetAllDepartments()
       {
           try
           {
               connection = new SqlConnection(connectionString);
               // Sends no parameters; the full result comes back as a DataSet after the connection
               // is disposed.
               return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllDepartments");
           }
           catch (Exception ex)
           {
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
       public DataSet GetDDOCodeMas()
       {
           try
           {
               connection = new SqlConnection(connectionString);
               // Sends no parameters, and the connection is released in finally once the DataSet
               // is filled.
               return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDDOCodeMas");
           }
           catch (Exception ex)
           {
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
    }
}
