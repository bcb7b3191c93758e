/*
 * Runs the stored procedures behind the C list and two abstract reports, and all of them take the
 * same four inputs: an SA number, a from date, a to date and a TOCode. AllocateVnoCList runs its
 * procedure for effect only. GetDataForClist, GetDataForClistAbst and GetDataForBpenAbst each
 * return the first table of their procedure's DataSet. Every method opens a fresh SqlConnection
 * from the string captured by the constructor, converts the date strings through cvtdt and
 * disposes the connection in finally, rethrowing failures as an ApplicationException holding only
 * the message.
 */
#region namespace
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
    #region clsClistDB
    /// <summary>
    /// This file contains all methods neccessary to access data from  
    /// clist table.
    /// </summary>
    #region class
    /// <summary>
    /// Class  for accessing data or retrive data from  "clist".
    /// </summary>
    public class clsClistDB
    {
        /// <summary>
        /// declaration of necessary private Fields
        /// </summary>
        private String connectionString;
        /// <summary>
        /// Reassigned by every method; between calls it holds a connection that is already
        /// disposed, or null before the first call.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Converts the from and to date strings for every method in this class.
        /// </summary>
        private SystemFrameworks.Converttodate cvtdt = new SystemFrameworks.Converttodate();
        /// <summary>
        /// This function Initialize Connection String.
        /// </summary>

        public clsClistDB()         // constructor function
        {
            // Read once per instance and reused by each call.
            connectionString = SqlHelper.GetConnectionString;
        }        // eof sub new


        #region Functions
        /// <summary>
        /// This function is used to Allocate Vono for records of "Clist" table.
        /// </summary>


        public void AllocateVnoCList(String sacno, String sfromdate, String stodate, String TOCode)
        {
            // ExecuteNonQuery's result is discarded, so the only signal of failure is the wrapped
            // exception thrown from the catch.
            try
            {
                connection =
                    new SqlConnection(connectionString);
                #region "code for setting parameter"
                // Four slots matching the four bound values; adding a parameter needs a larger
                // array, or the extra assignment throws IndexOutOfRangeException.
                SqlParameter[] param = new SqlParameter[4];
                // The SA number is bound as VarChar of size 3, the same declaration every method
                // in this class uses.
                param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input,
               cvtdt.cvtdate(sfromdate));
                param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input,
                                              cvtdt.cvtdate(stodate));
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,
                                          TOCode);
                #endregion
                #region "code for executing clist"
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,
                                                 "AllocateVnoCList", param);
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried over, not its type or
                // stack trace.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    // Runs on success and failure alike. If the SqlConnection constructor threw,
                    // this disposes the previous call's connection again, which does no harm, or
                    // is skipped while the field is still null.
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// This function is used to get the data from the table. 
        /// Tables "Clist", "clistcat". will be joined based on catagerycode. 
        /// </summary>
        /// <returns>DataTable that consists of the columns of 
        /// Clist, Catagorymaster , that match the specified conditon by WHERE,
        /// that is sa no, from  and to dates</returns>
        public DataTable GetDataForClist(String sacno, String sfromdate, String stodate, String TOCode)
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
                #region "code for executing clist"
                // The DataTable is pulled out before finally disposes the connection, so it stays
                // usable; a procedure that returns no result set makes Tables[0] throw, and that
                // is wrapped below.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetDataForClist", param).Tables[0];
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
        /// Same inputs as GetDataForClist, but runs GetDataForClistAbst and returns its first
        /// table.
        /// </summary>
        public DataTable GetDataForClistAbst(String sacno, String sfromdate, String stodate, String TOCode)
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
                #region "code for executing clist"
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetDataForClistAbst", param).Tables[0];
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
        /// Binds the same four values as the C list methods but calls GetDataForBpenMHAbst, so the
        /// procedure name, not this method's name, decides what comes back.
        /// </summary>
        public DataTable GetDataForBpenAbst(String sacno, String sfromdate, String stodate, String TOCode)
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
                #region "code for executing clist"
                // Only the first result table is returned; any further tables the procedure
                // produces are dropped.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                                                 "GetDataForBpenMHAbst", param).Tables[0];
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
        #endregion
    }
    #endregion
    #endregion
}
