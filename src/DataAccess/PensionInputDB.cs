/*
 * Stores pension bill input and reads it back by token number. Insert and update each send three
 * XML text blocks to a stored procedure. Each creates a new SqlConnection in the shared connection
 * field and disposes it in a finally block. The three getters pass a token number to a stored
 * procedure and return an open SqlDataReader, so reading and closing are left to the caller. Every
 * method rethrows failures as a plain Exception with the same message and the original as the
 * inner exception.
 */
using System; 
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class PensionInputDB
    {
        /// <summary>
        /// Read once in the constructor from SqlHelper and reused by the insert and update calls.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Reassigned on each insert or update call and disposed at the end of that same call; the
        /// getters never use it.
        /// </summary>
        private SqlConnection connection;

        public PensionInputDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }



        /// <summary>
        /// Sends three XML documents, one covering parts P1 and P2, one for P3 and one for P4, to
        /// the PensionBillInputIns procedure in a single call.
        /// </summary>
        public bool PensionBillInputIns(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                // Each XML block goes as NText with a declared size of 8000.
                param[0] = ModHelper.CreateParameter("@xmlData4P1P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1P2);
                param[1] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[2] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);

                int result = 0;
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionBillInputIns", param);

                // The count from ExecuteNonQuery decides the result: 1 or more gives true, while 0
                // gives false, and no exception is raised in that case.
                if (result > 0)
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
                // The new exception keeps the message and the original as its inner exception, so
                // callers catch the general Exception type.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection created above is always
                // disposed before the method returns.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }


        /// <summary>
        /// Same flow and parameters as PensionBillInputIns, but it calls PensionBillInputUpt.
        /// </summary>
        public bool PensionBillInputUpt(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@xmlData4P1P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1P2);
                param[1] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[2] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);

                int result = 0;
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionBillInputUpt", param);

                if (result > 0)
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
        /// <param name="tokenNo">long</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader PensionP1Get(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                // A BigInt has a size of 8 bytes, which matches the C# long passed in.
                param[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                // No connection is created here, and the returned reader must be read and closed
                // by the caller.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PensionP1Get", param);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <param name="tokenNo">long</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader PensionP2Get(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                // Same pattern as PensionP1Get but for part P2.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PensionP2Get", param);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <param name="tokenNo">long</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader PensionP3Get(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                // Same pattern but for part P3.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PensionP3Get", param);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
