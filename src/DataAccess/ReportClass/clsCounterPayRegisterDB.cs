#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsCounterPayRegisterDB
    /// <summary>
    /// This file contains all methods neccessary to access data from CounterPayRegister table.
    /// </summary>
    /// 
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data from CounterPayRegister
    /// </summary>
    public class clsCounterPayRegisterDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        private SqlConnection connection;
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsCounterPayRegisterDB()         // constructor function
        {
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new
        /// <summary>
        /// Takes a single transaction date, not a range, plus the office code.
        /// </summary>
        public DataTable GetCounterPaymentRegister(String stransdate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[2];
                // Unlike the other classes, the date string is passed without cvtdate, so its
                // conversion to DateTime depends on how ADO.NET and the current culture parse it.
                param[0] = ModHelper.CreateParameter("@Trdate", SqlDbType.DateTime, 8, ParameterDirection.Input, stransdate);
                // TOCode is VarChar here but NVarChar in the other report classes. Both are four
                // characters.
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                #endregion
                #region "code for executing procedure"
                // Only the first result table is returned. The connection is disposed in finally.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCounterPaymentRegister", param).Tables[0];
                #endregion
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
    }
    #endregion
    #endregion
}
