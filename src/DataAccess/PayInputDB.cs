/*
 * Runs SQL Server stored procedures that insert, update and check pay bill data, passing XML text
 * blocks or a token number as the input. Each method builds a SqlParameter array with
 * ModHelper.CreateParameter and hands it to SqlHelper, which runs the named procedure. The insert
 * and update methods turn the reported row count into a bool. The connection string is read once
 * in the constructor. Each method that opens a connection stores a new SqlConnection in the shared
 * connection field and disposes it in its finally block, so one instance should not serve
 * overlapping calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace bravoDor.DataAccess
{
    public class PayInputDB
    {
        /// <summary>
        /// Set once by the constructor and reused by every method that builds its own
        /// SqlConnection.
        /// </summary>
        private string connectionString = string.Empty;
        /// <summary>
        /// Overwritten by each method that creates a connection, so it only refers to the most
        /// recent call's connection.
        /// </summary>
        private SqlConnection connection;

        public PayInputDB()
        {
            // Read once here, so an instance keeps the connection string it was created with.
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Sends the combined P1/P2 XML plus the P3 and P4 XML to PayBillInputIns and returns true
        /// only when the procedure reports at least one affected row.
        /// </summary>
        public bool PayBillInputIns(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // With CommandType.StoredProcedure, SqlClient binds parameters by name, so each
                // name here must match the procedure's parameter names; array order does not
                // matter.
                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@xmlData4P1P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1P2);
                param[1] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[2] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);

                int count = 0;

                // The return value is the affected-row count reported by
                // SqlHelper.ExecuteNonQuery.
                count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillInputIns", param);

                #region ResultTest

                // A count of 0, or -1 when the procedure reports no row counts, makes the method
                // return false even though no error was raised.
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Rethrowing as a plain Exception keeps the message and puts the original
                // SqlException in InnerException, so callers that need SQL error details must look
                // there.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on both return and throw, so the connection is released even when the
                // procedure fails.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        public bool PayBillInputAMIns(string xmlText4P3, string xmlText4P4, string xmlText4P1P2,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[4];                

                param[0] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[1] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);
                param[2] = ModHelper.CreateParameter("@xmlData4P1P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1P2);
                // @TOCode is declared as NVarChar with size 4.
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar,4, ParameterDirection.Input, TOCode);

                int count = 0;

                count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillInputAMIns", param);

                #region ResultTest

                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                #endregion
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

        /// <summary>
        /// Has the same parameter shape and result rule as PayBillInputIns but calls the
        /// PayBillInputUpt procedure.
        /// </summary>
        public bool PayBillInputUpt(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@xmlData4P1P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1P2);
                param[1] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[2] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);

                int count = 0;

                count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillInputUpt", param);

                #region ResultTest

                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                #endregion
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

        public bool PayBillInputAMUpt(string xmlText4P1P2, string xmlText4P3, string xmlText4P4)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[3];

                param[0] = ModHelper.CreateParameter("@xmlData4P1P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1P2);
                param[1] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[2] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);

                int count = 0;

                count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillInputAMUpt", param);

                #region ResultTest

                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                #endregion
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

        /// <summary>
        /// Uses the SqlHelper.ExecuteReader overload that takes no connection, so SqlHelper
        /// supplies the connection. The reader is returned unread, and the caller must read and
        /// close it.
        /// </summary>
        public SqlDataReader PayBillP1Get(Int64 tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];

                param[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PayBillP1Get", param);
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

        public bool chkbilltype(Int64 tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[2];

                param[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                // Declared as Output, so SqlClient fills its Value after the procedure runs.
                param[1] = ModHelper.CreateParameter("@cnt", SqlDbType.Int, 4, ParameterDirection.Output);
               
                int count = 0;

                // The affected-row count is ignored here, which is why count is read only from
                // @cnt afterwards.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "chkbilltype", param);                

                // For example, @cnt = 3 gives true, and @cnt = 0 gives false.
                count = Convert.ToInt32(param[1].Value);
                if (count > 0)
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

        public void UpdateCnforSuffix(string sano, Int64 tokenno,string flag)
        {
            try
            {
                
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "UpdateCnforSuffix",
                   ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sano),
                   ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenno),
                   ModHelper.CreateParameter("@flag", SqlDbType.VarChar, 1, ParameterDirection.Input, flag));
                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like UpdateCnforSuffix with the same three parameters, but calls
        /// UpdateCnAMforSuffix.
        /// </summary>
        public void UpdateCnAMforSuffix(string sano, Int64 tokenno, string flag)
        {
            try
            {

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "UpdateCnAMforSuffix",
                   ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sano),
                   ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenno),
                   ModHelper.CreateParameter("@flag", SqlDbType.VarChar, 1, ParameterDirection.Input, flag));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #region For TokenInputTemp
        /// <summary>
        /// Unlike PayBillInputIns, this variant sends P1 and P2 as separate XML blocks, four in
        /// all. It keeps the same rule that only a positive row count returns true.
        /// </summary>
        public bool PayBillInputInsTemp(string xmlText4P1, string xmlText4P2, string xmlText4P3, string xmlText4P4)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[4];

                param[0] = ModHelper.CreateParameter("@xmlData4P1", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P1);
                param[1] = ModHelper.CreateParameter("@xmlData4P2", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P2);
                param[2] = ModHelper.CreateParameter("@xmlData4P3", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P3);
                param[3] = ModHelper.CreateParameter("@xmlData4P4", SqlDbType.NText, 8000, ParameterDirection.Input, xmlText4P4);

                int count = 0;

                // As in the other insert methods, a count of 0 or -1 leads to false.
                count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PayBillInputInsTemp", param);

                #region ResultTest

                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                #endregion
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
        #endregion
    }
}
