/*
 * Runs two stored procedures for the 27E list, and both take the same inputs: a from date, a to
 * date and a TOCode. AllocateVnoBList27E runs one for its effect and discards the result, while
 * GetBlist27EforNonGazOff returns the first table the other produces. Each method builds its own
 * SqlConnection from the string captured by the constructor and disposes it in finally, so nothing
 * stays open between calls.
 */
#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsBlist27eDB
    /// <summary>
    /// This file contains all methods neccessary to access data
    /// for BList27E
    /// </summary>
    /// 
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data for BList27E
    /// </summary>
    public class clsBlist27eDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        /// <summary>
        /// Reassigned per call; it holds no open connection between calls because each method
        /// disposes it before returning.
        /// </summary>
        private SqlConnection connection;
        private SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsBlist27eDB()         // constructor function
        {
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new
        /// <summary>
        /// Returns nothing and discards ExecuteNonQuery's result; a caller learns of a failure only
        /// through the ApplicationException thrown from the catch.
        /// </summary>
        public void AllocateVnoBList27E(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[3];
                // The string date is converted by cvtdt before binding; a failure in cvtdate
                // happens inside the try and is wrapped just like a database error.
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                          TOCode);
                #endregion
                #region "code for executing procedure"
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,
                                                 "AllocateVnoBList27E", param);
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

        /// <summary>
        /// This function is used to get the data for BList27E
        /// for the given from and to dates.
        /// </summary>
        public DataTable GetBlist27EforNonGazOff(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                           TOCode);
                #endregion
                #region "code for executing procedure"
                // The DataTable is taken from the DataSet before the finally block disposes the
                // connection, so it can be used after return.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetBlist27EforNonGazOff", param).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message survives the wrap; the original exception type and stack trace
                // are dropped.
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
