/*
 * Reads and writes refp2 reference rows and the Nature list through stored procedures, using a
 * connection string taken from SqlHelper when the object is built. The add/edit and delete calls
 * each build a fresh SqlConnection in the shared connection field. Each passes that connection to
 * SqlHelper.ExecuteNonQuery, disposes it in finally and turns the affected-row count into a bool.
 * The three read calls hand back a SqlDataReader from SqlHelper.ExecuteReader and leave reading
 * and closing it to the caller. Errors come back wrapped: writes throw ApplicationException with
 * only the message, and reads throw Exception with the original error kept inside.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// This class handles the Data Operation part relating to refp2 reference data.
    /// </summary>
    public class RefDB
    {
        /// <summary>
        /// Set only in the constructor and reused by every call, so picking up a changed configured
        /// string needs a new RefDB.
        /// </summary>
        private string connectionString=null;

        //Connection object
        private SqlConnection connection=null;

        public RefDB()                                  // called during obj creanion
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// To add/edit  Refp2 
        /// </summary>
        /// <returns>bool</returns>
        public bool Refp2(int ID,string Mode, string CODE,  string NATR, string SUBJECT, int SortOrderNo)
        {
            //Creating SqlParameters
            try
            {
                // Each call makes its own connection and parks it in the shared field so finally
                // can dispose it; a later call replaces whatever an earlier one left there, so
                // calls on one instance must not overlap.
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[6];

                // SqlClient binds stored-procedure parameters by name, so ID sitting last in the
                // array while it is the first method argument does no harm; Mode and ID go to
                // SP_refp2 together with the row values.
                sqlParams[0] = ModHelper.CreateParameter("@mode", SqlDbType.NVarChar, 1, ParameterDirection.Input, Mode);
                sqlParams[1] = ModHelper.CreateParameter("@CODE", SqlDbType.NVarChar, 7, ParameterDirection.Input, CODE);
                sqlParams[2] = ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 10, ParameterDirection.Input, NATR);            
                sqlParams[3] = ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 75, ParameterDirection.Input, SUBJECT);              
                sqlParams[4] = ModHelper.CreateParameter("@SortOrderNo", SqlDbType.Int, 10, ParameterDirection.Input, SortOrderNo);            
                sqlParams[5] = ModHelper.CreateParameter("@ID", SqlDbType.Int, 10, ParameterDirection.Input, ID);

                int rev = 0;
                rev = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SP_refp2", sqlParams);

                // The affected-row count becomes the result: one changed row gives rev 1 and true,
                // while 0 rows or a negative count gives false.
                if (rev > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Only the message is passed on; the original exception type and stack trace are
                // dropped, so callers see every failure here as ApplicationException.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                // Runs after either return and after the rethrow, so the connection is released
                // however the call ends.
                if (connection != null)
                {
                    //Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }
        
        /// <summary>
        /// Returns an unread SqlDataReader for the rows matching Code and NATR; the caller must
        /// read it and close it.
        /// </summary>
        public SqlDataReader Getrefp2bycode(string Code,string NATR)
        {
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[2];
                // Code is sized to 7 as in Refp2; NATR is sized to 1 here while Refp2 sends it as
                // 75, so longer NATR values are cut to this size before lookup.
                sqlParams[0] = ModHelper.CreateParameter("@Code", SqlDbType.NVarChar, 7, ParameterDirection.Input, Code);
                sqlParams[1] = ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, NATR);
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Getrefp2ByCode", sqlParams);
            }
            catch (Exception e)
            {
                // Unlike the write methods, this keeps the original exception as the inner
                // exception.
                throw new System.Exception(e.Message, e);
            }
        }

        /// <summary>
        /// To delete refp2
        /// </summary>
        ///<remarks>Purpose:delete refp2.</remarks>
        public bool Getrefp2delete(string Code, string NATR)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[2];

                // Same 7 and 1 sizes as the lookup, so delete and lookup match rows on the same
                // values.
                sqlParams[0] = ModHelper.CreateParameter("@Code", SqlDbType.NVarChar, 7, ParameterDirection.Input, Code);
                sqlParams[1] = ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, NATR);
               
                int rev = 0;
                // Returns true only when at least one row is affected, so a Code/NATR pair that
                // matches nothing yields false rather than an error.
                rev = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetrefpDelete", sqlParams);

                if (rev > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    //Dispose the connection object
                    connection.Dispose();
                } // Finally
            }
        }

        /// <summary>
        /// To Get refp2
        /// </summary>
        public SqlDataReader Getrefp2()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // Takes no parameters and returns the whole refp2 list as an open reader for the
                // caller to consume and close.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Get_refp2");
            }
            catch (Exception e)
            {
                throw new System.Exception(e.Message, e);
            }

        }

        /// <summary>
        /// To Get Nature
        /// </summary>
        public SqlDataReader Get_Nature()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Same pattern as Getrefp2: no parameters, reader handed back unread.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Get_Nature");
            }
            catch (Exception e)
            {
                throw new System.Exception(e.Message, e);
            }

        }




    }
}
