#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsBListDB
    /// <summary>
    /// This file contains all methods neccessary to access data
    /// for BList.
    /// </summary>
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data for BList.
    /// </summary>
    public class clsBListDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        private SqlConnection connection;
        private SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsBListDB()         // constructor function
        {
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new

        public void AllocateVnoBListG(String sacno, String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                        TOCode);
                #endregion
                #region "code for executing procedure"
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,
                                                 "AllocateVnoBListG", param);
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
        /// This function is used to get the data from the table. 
        /// Table  "Blistphase1"  will be opened.
        /// </summary>
        /// <returns>DataTable that consists of the columns of 
        /// Blistphase1      that match the specified conditon by WHERE,
        /// that is sa no, from  and to dates</returns>
        public DataTable GetBListDataforGazOff(String sacno, String sfromdate, String stodate, String TOCode)
        {
            try
            {
                // A new connection is created for each call and disposed in finally.
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                      TOCode);
                #endregion
                #region "code for executing procedure"
                // Returns the first table from GetBListDataforGazOff for the account number, range
                // and office.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetBListDataforGazOff", param).Tables[0];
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
