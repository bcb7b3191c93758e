/*
 * Runs report stored procedures and returns their first result set as a DataTable; rptChittaRdesc
 * instead returns one text value. The constructor reads the connection string from SqlHelper once.
 * Each dataset method then builds a fresh SqlConnection into the shared field, fills a parameter
 * array, lets SqlHelper run the procedure, and disposes that connection in its finally block. Any
 * failure is rethrown as a plain Exception that carries the original as its inner exception.
 */
using System;
using System.Runtime;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
   public class rptGroup1DB
   {
        
        #region Variables
        /// <summary>
        /// Read once in the constructor and reused by every method that builds a connection.
        /// </summary>
        private String      connectionString;
        /// <summary>
        /// Holds only the connection of the call in progress. Each dataset method overwrites it and
        /// disposes it in finally, so nothing stays open between calls, and one instance should not
        /// run two calls at once.
        /// </summary>
        private SqlConnection   connection;
        #endregion
        
        #region Constructors
        public rptGroup1DB()
        {
            
            // Get connection string (if any).
            connectionString = SqlHelper.GetConnectionString;
            
        }
        #endregion
        /// <summary>
        /// Convert.ToDateTime parses the date text with the current culture, so unparsable text
        /// throws FormatException before any database work, and the catch below wraps it. A null
        /// string becomes DateTime.MinValue rather than throwing.
        /// </summary>
        public DataTable rptPayFund(string txtdateTr, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(txtdateTr));
                
                paramsArray[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptPayFund", paramsArray);
                // Only the first result set is returned. If the procedure yields none, this
                // indexer throws and the catch wraps the error like any other.
                return ds.Tables[0];
             
            }
            catch (Exception ex)
            {
                // The message is kept and the original goes into InnerException, so callers that
                // need a specific type such as SqlException must unwrap it.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The null check covers a first call whose SqlConnection constructor threw before
                // the field was ever set.
                if (connection != null) connection.Dispose();
            }
        }
        /// <summary>
        /// Same inputs and flow as rptPayFund, including culture-based date parsing; only the
        /// procedure name differs.
        /// </summary>
        public DataTable rptDeposit(string txtdateTr, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptDeposit", paramsArray);
                return ds.Tables[0];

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
        /// Same inputs and flow as rptDeposit; only the procedure called, rptRDeposit, differs.
        /// </summary>
        public DataTable rptRDeposit(string txtdateTr, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[2];
                paramsArray[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(txtdateTr));

                paramsArray[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptRDeposit", paramsArray);
                return ds.Tables[0];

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
        /// Unlike the methods above, both dates are passed on as text with declared size 10 and are
        /// not parsed. No FormatException can arise here, and how the text is read as a date rests
        /// with the procedure.
        /// </summary>
        public DataTable rptRbd(string fromdate, string todate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[3];
                paramsArray[0] = ModHelper.CreateParameter("@fromdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, fromdate);

                paramsArray[1] = ModHelper.CreateParameter("@todate", SqlDbType.NVarChar, 10, ParameterDirection.Input, todate);

                paramsArray[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptRbd", paramsArray);
                return ds.Tables[0];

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
        /// Adds a bank filter with declared size 50 to the rptRbd inputs. The procedure name passed
        /// is rptRbdbank, with a lower-case b, and it must match the database object.
        /// </summary>
        public DataTable rptRbdBank(string fromdate, string todate, string TOCode,string Bank)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[4];
                paramsArray[0] = ModHelper.CreateParameter("@fromdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, fromdate);

                paramsArray[1] = ModHelper.CreateParameter("@todate", SqlDbType.NVarChar, 10, ParameterDirection.Input, todate);

                paramsArray[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                paramsArray[3] = ModHelper.CreateParameter("@Bank", SqlDbType.NVarChar, 50, ParameterDirection.Input, Bank);
                 
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptRbdbank", paramsArray);
                return ds.Tables[0];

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
        /// The code comes first and is declared with size 15, wider than the 4 used for TOCode. The
        /// dates again travel as unparsed text.
        /// </summary>
        public DataTable rptstamp(string dpcode, string fromdate, string todate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramsArray = new SqlParameter[3];
                paramsArray[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);

                paramsArray[1] = ModHelper.CreateParameter("@fromdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, fromdate);

                paramsArray[2] = ModHelper.CreateParameter("@todate", SqlDbType.NVarChar, 10, ParameterDirection.Input, todate);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "rptstamp", paramsArray);
                return ds.Tables[0];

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
        /// Returns the first column of the first row as text instead of a table.
        /// </summary>
        public string rptChittaRdesc(string dpcode)
        {
            try
            {
                SqlParameter[] paramsArray = new SqlParameter[1];
                paramsArray[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);

                // This helper overload receives no connection object, so the connection field is
                // left untouched. The using block closes the reader on every path, including the
                // early returns.
                using (SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "rptChittaRdesc", paramsArray))
                {
                    // No row gives null. A row whose first column is SQL NULL gives an empty
                    // string instead, because DBNull.ToString() returns an empty string.
                    if (dr.Read())
                    {
                        return dr.GetValue(0).ToString();

                    }
                    else
                        return null;
                }

            }
            catch (Exception ex)
            {
                // Wrapped the same way as the dataset methods, so the original error is in
                // InnerException.
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
