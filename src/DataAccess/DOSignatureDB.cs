/*
 * Reads, inserts, updates and deletes signature records keyed by a DO code and a TO code through
 * stored procedures, and reads DO codes for a TO code. The two read methods return a SqlDataReader
 * straight from SqlHelper.ExecuteReader without building a connection here. Each write method puts
 * a new SqlConnection in the shared connection field, passes it to SqlHelper.ExecuteNonQuery and
 * disposes it in finally. Write results become bool by comparing the affected-row count with a
 * fixed number per procedure, and any failure is rethrown as a new Exception holding the original
 * as inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class DOSignatureDB
    {
        private string connectionString;
        /// <summary>
        /// Holds only the connection of the current write call: each write method replaces it first
        /// and disposes it in finally.
        /// </summary>
        private SqlConnection connection;

        public DOSignatureDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// To get the records of the Signature of the Regional Authority of the respective District
        /// </summary>
        public SqlDataReader DOSignatureGet(string DOCode,string TOCode)
        {
            try
            {
                // The reader is not closed in this method, so the caller must read and close it;
                // DOCode goes as NVarChar of size 5 and TOCode as size 4, the same sizes the write
                // methods use.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DOSignatureGet",
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar,5, ParameterDirection.Input,DOCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the image bytes, image type, DO code and TO code to DOSignatureIns and returns
        /// true only when exactly one row is affected, so a count of 0 or 2 gives false.
        /// </summary>
        public bool DOSignatureIns(string docode, byte[] image, string imageType, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[4];
                parameters[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                parameters[1] = ModHelper.CreateParameter("@DOSignature", SqlDbType.Image, 9000, ParameterDirection.Input, image);
                parameters[2] = ModHelper.CreateParameter("@ImageType", SqlDbType.NVarChar, 50, ParameterDirection.Input, imageType);
                parameters[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DOSignatureIns", parameters);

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

        /// <summary>
        /// Takes the same four parameters as DOSignatureIns but calls DOSignatureUpt.
        /// </summary>
        public bool DOSignatureUpt(string docode, byte[] image, string imageType,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[4];
                parameters[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                parameters[1] = ModHelper.CreateParameter("@DOSignature", SqlDbType.Image, 9000, ParameterDirection.Input, image);
                parameters[2] = ModHelper.CreateParameter("@ImageType", SqlDbType.NVarChar, 50, ParameterDirection.Input, imageType);
                parameters[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DOSignatureUpt", parameters);

                // Success here needs exactly two affected rows, unlike the insert and delete,
                // which need one: a count of 1 returns false, as does 0 or 3.
                if (result == 2)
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

        /// <summary>
        /// To delete the records of a particular district from the DO Signature Master Table
        /// </summary>
        public bool DOSignatureMasDel(string DOCODE,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[2];
                
                parameters[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);
                parameters[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                
                // The procedure is named DoSignatureDel; the result is true only for exactly one
                // affected row, so a DO code with no row for this TO code returns false rather
                // than throwing.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoSignatureDel", parameters);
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

        /// <summary>
        /// To get the records of all the districts from the DO Mas Table
        /// </summary>
        public SqlDataReader GetAllDOCodes(string TOCode)
        {
            // A failure is thrown as a new exception wrapping the original one.
            try
            {
                // Unlike DOSignatureGet, only TOCode is passed, so the result is filtered on the
                // TO code alone.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllDOCodes",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return null;
        }
    }
}
