/*
 * Saves, changes, deletes and reads CPS records for a token number by calling stored procedures
 * through SqlHelper, with each input built by ModHelper.CreateParameter. Insert and update report
 * their outcome as a status string, delete as a bool; each treats exactly one affected row as
 * success. Reads come back either as an open SqlDataReader or as a filled DataSet. The methods
 * share the class's connection field: some assign a new SqlConnection to it, and several dispose
 * whatever it holds in their finally blocks.
 */
#region NameSpaces Used
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;
#endregion

namespace bravoDor.DataAccess
{
    public partial class CommonDB
    {
        /// <summary>
        /// Inserts one CPS row for the given token, CPS number, suffix, period and bill period with
        /// its amount, returning "Saved Successfully" or "Saved Failed" for the caller to display.
        /// </summary>
        public string Cpsdatains(long Tokenno,string cpsno,string suffix,int Cmonth,int Cyear,int Billmonth,int Billyear,long Amount)
        {
            string retValue1="";
            
           
            try
            {
                connection = new SqlConnection(connectionString);
                // The int month and year values are sent as BigInt parameters; the count
                // ExecuteNonQuery returns decides the status below.
                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "GetCPSDataInsert",
                    ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 16, ParameterDirection.Input, Tokenno),
                    
                    ModHelper.CreateParameter("@Cpsno", SqlDbType.NVarChar, 15, ParameterDirection.Input, cpsno),
                    ModHelper.CreateParameter("@Suffix", SqlDbType.NVarChar, 10, ParameterDirection.Input, suffix),
                    ModHelper.CreateParameter("@CMonth", SqlDbType.BigInt, 4, ParameterDirection.Input, Cmonth),
                    ModHelper.CreateParameter("@Cyear", SqlDbType.BigInt, 4, ParameterDirection.Input, Cyear),
                     ModHelper.CreateParameter("@Billmonth", SqlDbType.BigInt, 4, ParameterDirection.Input, Billmonth),
                    ModHelper.CreateParameter("@Billyear", SqlDbType.BigInt, 4, ParameterDirection.Input, Billyear),
                    ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 4, ParameterDirection.Input, Amount));
                
                // Only a count of exactly 1 counts as saved, so 0 or 2, for example, both yield
                // "Saved Failed".
                if (i == 1)
                {
                    retValue1 = "Saved Successfully";
                }
                else
                {
                    retValue1 = "Saved Failed";
                }
                
                               
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // SqlException is rethrown as the same object so callers can still catch it by
                // that type.
                throw sqlEx;
            }

            catch (Exception ex)
            {
                // Any other exception is wrapped in a plain Exception that keeps the original
                // message and carries the original as its inner exception.
                throw new Exception(ex.Message, ex);
            }

            return retValue1;
        }
        


        /// <summary>
        /// Updates the CPS row identified by Cid with the new token, CPS number, suffix, month,
        /// year and amount; bill month and year are not sent, and the result is reported as a
        /// status string.
        /// </summary>
        public string Cpsdataupdate(long Cid,long Tokenno, string cpsno, string suffix, int Cmonth, int Cyear,long Amount)
        {
            string retValue1 = "";


            try
            {
                connection = new SqlConnection(connectionString);
                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "GetCPSDataUpdate",
                     ModHelper.CreateParameter("@Cid", SqlDbType.BigInt, 16, ParameterDirection.Input, Cid),
                    ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 16, ParameterDirection.Input, Tokenno),                    
                    ModHelper.CreateParameter("@Cpsno", SqlDbType.NVarChar, 15, ParameterDirection.Input, cpsno),
                    ModHelper.CreateParameter("@Suffix", SqlDbType.NVarChar, 10, ParameterDirection.Input, suffix),
                    ModHelper.CreateParameter("@CMonth", SqlDbType.BigInt, 4, ParameterDirection.Input, Cmonth),
                    ModHelper.CreateParameter("@Cyear", SqlDbType.BigInt, 4, ParameterDirection.Input, Cyear),                    
                    ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 4, ParameterDirection.Input, Amount));

                // As with insert, only a count of exactly 1 is reported as "Update Successfully".
                if (i == 1)
                {
                    retValue1 = "Update Successfully";
                }
                else
                {
                    retValue1 = "Update Failed";
                }


            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                throw sqlEx;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

            return retValue1;
        }


        /// <summary>
        /// Deletes the CPS row with the given Cid and returns true only when the procedure reports
        /// exactly one affected row.
        /// </summary>
        public bool Cpsdatadel( long Cid)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters=new SqlParameter[1];
                parameters[0] = ModHelper.CreateParameter("@Cid", SqlDbType.BigInt,8, ParameterDirection.Input, Cid);
                
                // This call is given the newly created connection explicitly, so the finally block
                // below disposes the same connection it ran on.
                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetCPSDataDelete",parameters);
              
                if (i == 1)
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
                // SqlException is not handled separately here; it is wrapped like any other
                // exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The finally block runs after either return or a throw, so the connection is
                // disposed on every path.
                if (connection!= null)
                    connection.Dispose();
            }
        }
        

        /// <summary>
        /// Returns a reader over the GetCPSdata rows for a token; the caller reads the rows and
        /// must close the reader when done.
        /// </summary>
        public SqlDataReader Cpsdata(long TokenNo)
        {
            try
            {
                    SqlParameter[] parameters = new SqlParameter[1];
                    parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                    return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCPSdata", parameters);
                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The connection field is not set in this method, so this disposes whichever
                // connection an earlier call on the same instance left there.
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }
        /// <summary>
        /// Returns a reader from GetCPSCheckDpcode for the token, with the same parameter shape and
        /// cleanup as Cpsdata.
        /// </summary>
        public SqlDataReader cpsdatadpcodecheck(long TokenNo)
        {
            try
            {
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCPSCheckDpcode",parameters);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }


        /// <summary>
        /// Returns the same GetCPSdata result as Cpsdata, but as a DataSet filled on a new
        /// connection.
        /// </summary>
        public DataSet Getcpsdata(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
              
                    SqlParameter[] parameters = new SqlParameter[1];
                    parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                    // A DataSet holds its rows in memory, so disposing the connection in finally
                    // leaves the returned data usable.
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPSdata", parameters);
                   
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }            
        }

        /// <summary>
        /// Returns a reader from GetCPSCheckBillAmount for the token, with the same parameter shape
        /// and cleanup as Cpsdata.
        /// </summary>
        public SqlDataReader cpsamountcheck(long TokenNo)
        {
            try
            {
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCPSCheckBillAmount", parameters);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }
        

    }
}
