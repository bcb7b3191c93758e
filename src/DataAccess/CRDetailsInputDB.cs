using System;
using System.Data;
using System.Data.SqlClient;


namespace bravoDor.DataAccess
{
    /// <summary>
    /// Each method opens a new SqlConnection into the shared connection field and disposes it in
    /// finally, so one instance should not run two calls at the same time.
    /// </summary>
    public class CRDetailsInputDB
    {
        /// <summary>
        /// Read once in the constructor from SqlHelper.GetConnectionString and reused by every call
        /// on this instance.
        /// </summary>
        private string connectionString;
        private SqlConnection connection;

        /// <summary>
        /// CRDetailsInputDB constructor
        /// </summary>
        public CRDetailsInputDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

         /// <summary>
        /// Insertion into the AM CR Details Input Table (AM_CR_Entry) 
        /// </summary>
        /// <param name="xmlText4R1R4">xml</param>
        /// <returns> bool </returns>
        public bool AMCRDetailsInputIns(string xmlText4R1R4, string TOCode)
        {
            // Any database error comes back as an ApplicationException carrying only the message;
            // the original stack trace is not kept.
            try
            {
                connection = new SqlConnection(connectionString);
                // The array holds exactly the two parameters filled below, the XML and the
                // four-character TOCode.
                SqlParameter[] parameters = new SqlParameter[2]; 
                // The XML travels as NText with a declared size of 8000.
                parameters[0] = ModHelper.CreateParameter("@xmlData4R1R4", SqlDbType.NText,8000,ParameterDirection.Input,xmlText4R1R4);
                parameters[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
               

                int result=0;
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMCRDetailsInputIns", parameters);

                // True only when the procedure reports at least one affected row; zero rows gives
                // false rather than an exception.
                if (result > 0)
                { 
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Disposal runs on success, on false and on exception, so no connection outlives
                // the call.
                if (connection != null) connection.Dispose();
            }
        }


        /// <summary>
        /// Insertion into the CTO CR Details Input Table(CTO_CR_Entry)
        /// </summary>
        /// <param name="xmlText4R1R4">xml</param>
        /// <returns>bool </returns>
        public bool CRDetailsInputIns(string xmlText4R1R4)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The array has three slots but only the first is filled; the other two stay null
                // when handed to SqlHelper.
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = ModHelper.CreateParameter("@xmlData4R1R4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R4);
                

                int result = 0;
                // Unlike AMCRDetailsInputIns, no TOCode is passed, so the procedure gets only the
                // XML.
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CRDetailsInputIns", parameters);

                if (result > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }

        /// <summary>
        /// Updation in the AM CR Details Input Table (AM_CR_Entry) 
        /// </summary>
        /// <param name="xmlText4R1R4">xml</param>
        /// <returns> bool </returns>
        public bool AMCRDetailsInputUpt(string xmlText4R1R4)
        {
            // In this method the catch rethrows a database error with the original as inner
            // exception, so it is told apart from the false returned for zero rows affected.
            try
            {
                connection = new SqlConnection(connectionString);
                // Three slots are allocated and only the first is set; the remaining two are null.
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = ModHelper.CreateParameter("@xmlData4R1R4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R4);               
                
                int result = 0;
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMCRDetailsInputUpt", parameters);

                if (result > 0)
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
            // Not reached, because both branches inside try return and the catch rethrows.
            return false;
        }


        /// <summary>
        /// Updation in the CTO CR Details Input Table(CTO_CR_Entry)
        /// </summary>
        /// <param name="xmlText4R1R4">xml</param>
        /// <returns>bool </returns>
        public bool CRDetailsInputUpt(string xmlText4R1R4)
        {
            // A caught error is rethrown here with the original as inner exception.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = ModHelper.CreateParameter("@xmlData4R1R4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4R1R4);
                
                int result = 0;
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CRDetailsInputUpt", parameters);

                if (result > 0)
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
            return false;
        }

        /// <summary>
        /// Deletion in the AM CR Details Input Table (AM_CR_Entry) 
        /// </summary>
        /// <param name="ChallanNo">Challan No</param>
        /// <returns> bool </returns>
        public bool AMCRDetailsInputDelete(long ChallanNo)
        {
            // A missing challan gives false; a failure is rethrown by the catch.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[1];
                int result = 0;

                // ChallanNo is sent as BigInt, matching the long argument.
                parameters[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);

                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMCRDetailsInputDelete", parameters);

                // Any positive row count counts as success, so deleting several rows for one
                // challan still returns true.
                if (result > 0)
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
            return false;
        }


        /// <summary>
        /// Deletion in the AM Input Table (AM_CR_CTO_Output) 
        /// </summary>
        /// <param name="ChallanNo">Challan No</param>
        /// <returns> bool </returns>
        public bool AMInputDelete(long ChallanNo)
        {
            // Same shape as AMCRDetailsInputDelete but calls AMInputDelete; errors are rethrown.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[1];
                int result = 0;

                parameters[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);

                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AMInputDelete", parameters);

                if (result > 0)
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
            return false;
        }

        
        /// <summary>
        /// Deletion in the CR Details Input Table (CTO_CR_Entry) 
        /// </summary>
        /// <param name="ChallanNo">Challan No</param>
        /// <returns> bool </returns>
        public bool CRDetailsInputDelete(long ChallanNo)
        {
            // Errors are rethrown here too.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[1];
                int result = 0;

                parameters[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);

                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CRDetailsInputDelete", parameters);

                if (result > 0)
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
            return false;
        }
         /// <summary>
        /// Inserting Record to Audit Trail Table
        /// </summary>
        public void InsertRecordinAATable_R1(string type, string TableName, string PK, string FieldName, string OldValue, string NewValue, string UpdateDate, string UserName)
        {
            // Returns nothing and ignores the row count, so a procedure that inserts no row goes
            // unnoticed; only exceptions reach the caller.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[8];
                parameters[0] = ModHelper.CreateParameter("@Type", SqlDbType.Char, 8, ParameterDirection.Input, type);
                parameters[1] = ModHelper.CreateParameter("@TableName", SqlDbType.NVarChar, 20, ParameterDirection.Input, TableName);
                // PK and UpdateDate arrive as strings but are declared BigInt and DateTime, so a
                // value that cannot convert fails at execution and is rethrown as an
                // ApplicationException.
                parameters[2] = ModHelper.CreateParameter("@PK", SqlDbType.BigInt, 20, ParameterDirection.Input, PK);
                parameters[3] = ModHelper.CreateParameter("@FieldName", SqlDbType.NVarChar, 150, ParameterDirection.Input, FieldName);
                parameters[4] = ModHelper.CreateParameter("@OldValue", SqlDbType.NVarChar, 120, ParameterDirection.Input, OldValue);
                parameters[5] = ModHelper.CreateParameter("@NewValue", SqlDbType.NVarChar, 380, ParameterDirection.Input, NewValue);
                // The size given with the DateTime parameter has no effect for that type.
                parameters[6] = ModHelper.CreateParameter("@UpdateDate", SqlDbType.DateTime, 100, ParameterDirection.Input, UpdateDate);
                parameters[7] = ModHelper.CreateParameter("@UserName", SqlDbType.NVarChar, 100, ParameterDirection.Input, UserName);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertRecordinAATable_R1", parameters);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

    }
}
