/*
 * Lists and saves DO entries through stored procedures. GetDoMasDesc returns a DataSet from
 * SqlHelper.ExecuteDataset with no parameters, so no connection is built for it here. DoMasIns and
 * DoMasUpd send the same seven NVarChar parameters in the same order to the procedures of the same
 * names, each on a new SqlConnection kept in the connection field and disposed in finally. Both
 * writes report success only when the procedure affects exactly one row, and any error is rethrown
 * as a new Exception wrapping the original.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess
{
    public class DoMasDB
    {
        /// <summary>
        /// Read by both write methods to build their connection.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Reassigned by each write call and disposed in its finally block.
        /// </summary>
        private SqlConnection connection;

        /// <summary>
        /// DoMasDB
        /// </summary>
        public DoMasDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Gets the details of all entries in the table
        /// </summary>
        /// <returns>Dataset </returns>
        public DataSet GetDoMasDesc()
        {
            try
            {
                // A DataSet holds its rows apart from any connection, so unlike the readers
                // elsewhere it needs no closing by the caller.
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetDoMasDesc");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Every field is sent as NVarChar with the size of its DdoMas column.
        /// </summary>
        public bool DoMasIns(string DoCode, string DoDesc, string DoAdd1, string DoAdd2, string DoAdd3, string DoGaz, string DoLocn)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[7];
                parameters[0] = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
                parameters[1] = ModHelper.CreateParameter("@DoDesc", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoDesc);
                parameters[2] = ModHelper.CreateParameter("@DoAdd1", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoAdd1);
                parameters[3] = ModHelper.CreateParameter("@DoAdd2", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoAdd2);
                parameters[4] = ModHelper.CreateParameter("@DoAdd3", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoAdd3);
                // DoGaz is sent as a single character.
                parameters[5] = ModHelper.CreateParameter("@DoGaz", SqlDbType.NVarChar, 1, ParameterDirection.Input, DoGaz);
                parameters[6] = ModHelper.CreateParameter("@DoLocn", SqlDbType.NVarChar, 50, ParameterDirection.Input, DoLocn);
                
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoMasIns", parameters);

                // Exactly one row must be affected; a count of 0 or of 2 returns false rather than
                // throwing, so the caller must check the bool.
                if (result == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // As in GetDoMasDesc, errors here are rethrown with the original as inner
                // exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }

        /// <summary>
        /// Sends the same seven parameters, sizes and order as DoMasIns, but to DoMasUpd.
        /// </summary>
        public bool DoMasUpd(string DoCode, string DoDesc, string DoAdd1, string DoAdd2, string DoAdd3, string DoGaz, string DoLocn)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[7];
                parameters[0] = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
                parameters[1] = ModHelper.CreateParameter("@DoDesc", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoDesc);
                parameters[2] = ModHelper.CreateParameter("@DoAdd1", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoAdd1);
                parameters[3] = ModHelper.CreateParameter("@DoAdd2", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoAdd2);
                parameters[4] = ModHelper.CreateParameter("@DoAdd3", SqlDbType.NVarChar, 100, ParameterDirection.Input, DoAdd3);
                parameters[5] = ModHelper.CreateParameter("@DoGaz", SqlDbType.NVarChar, 1, ParameterDirection.Input, DoGaz);
                parameters[6] = ModHelper.CreateParameter("@DoLocn", SqlDbType.NVarChar, 50, ParameterDirection.Input, DoLocn);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoMasUpd", parameters);

                // True only for exactly one affected row; 0 or more than one returns false.
                if (result == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }
    }
}
