/*
 * Gives the rest of the program one method per stored procedure for the BudMini, BudSub,
 * department, bill audit section, TNTC70A and unit records. Nearly every method follows the same
 * path: put a new SqlConnection built from connectionString into the class's connection member,
 * build input parameters through ModHelper.CreateParameter, run the named procedure through
 * SqlHelper, and dispose the connection in a finally block. Write methods turn the affected-row
 * count into a bool that is true only for exactly one row. Read methods return a disconnected
 * DataSet, and GetNextDeptCode returns a scalar. Every failure is rethrown as a plain Exception
 * carrying the original as InnerException. GetDept alone leaves the connection member untouched
 * and returns an open reader that the caller must close.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {
        #region " BudMini "



        /// <summary>
        /// Inserts one BudMini row through the BudMiniIns procedure. It returns true only when
        /// exactly one affected row is reported, so a count of 0 or 2 both give false.
        /// </summary>
        public bool BudMiniIns(string MH_SM_MI, string Descr1, string Descr2, string Descr3)
        { 
            try
            {
                
                // Each call creates its own connection and stores it in the class member so the
                // finally block can reach it. The connection is disposed there whether the call
                // succeeds or throws.
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[4];
                // Parameter names must match the procedure's declared names exactly. The lengths
                // passed here are 9 for the code and 50 for each description, and BudMiniUpt
                // repeats the same layout.
                spParms[0] = ModHelper.CreateParameter("@MH_SM_MI", SqlDbType.NVarChar, 9, ParameterDirection.Input, MH_SM_MI );
                spParms[1] = ModHelper.CreateParameter("@Descr1",SqlDbType.NVarChar, 50 , ParameterDirection.Input, Descr1);
                spParms[2] = ModHelper.CreateParameter("@Descr2", SqlDbType.NVarChar, 50,  ParameterDirection.Input, Descr2);
                spParms[3] = ModHelper.CreateParameter("@Descr3", SqlDbType.NVarChar, 50, ParameterDirection.Input, Descr3);
                    
                
                // ExecuteNonQuery returns the total row count the procedure reports. If the
                // procedure uses SET NOCOUNT ON, the value is -1, and the check below treats that
                // as false.
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudMiniIns", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                // Wrapping keeps the message but changes the thrown type to Exception. Callers
                // that need SqlException details such as the error number must read
                // InnerException, which also holds the original stack trace.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The member can still be null if the constructor throws on the first call. On
                // later calls it still holds the previous call's connection, which is already
                // disposed, and disposing a SqlConnection twice does nothing.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            
        }
        /// <summary>
        /// Sends the same four values as BudMiniIns, to the BudMiniUpt procedure. A false result
        /// means the procedure reported no matching row or more than one.
        /// </summary>
        public bool BudMiniUpt(string MH_SM_MI, string Descr1, string Descr2, string Descr3)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[4];
                spParms[0] = ModHelper.CreateParameter("@MH_SM_MI", SqlDbType.NVarChar, 9, ParameterDirection.Input, MH_SM_MI);
                spParms[1] = ModHelper.CreateParameter("@Descr1", SqlDbType.NVarChar, 50, ParameterDirection.Input, Descr1);
                spParms[2] = ModHelper.CreateParameter("@Descr2", SqlDbType.NVarChar, 50, ParameterDirection.Input, Descr2);
                spParms[3] = ModHelper.CreateParameter("@Descr3", SqlDbType.NVarChar, 50, ParameterDirection.Input, Descr3);


                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudMiniUpt", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Takes no arguments, so any filtering of the rows is left entirely to the BudMiniGet
        /// procedure.
        /// </summary>
        public DataSet BudMiniGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The DataSet is filled completely before the finally block runs. Disposing the
                // connection afterwards therefore leaves the returned data usable, because a
                // DataSet keeps no link to its connection.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "BudMiniGet");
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
        #region " BusSub "
        /// <summary>
        /// Sends five values, with MHCODE at length 11, the descriptions at 50 and ADHD at 4.
        /// BudSubUpt uses the identical order and sizes, so a change here must be mirrored there.
        /// </summary>
        public bool BudSubIns(string MHCODE, string DESC, string DESC1, string DESC2, string ADHD)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[5];
                spParms[0] = ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCODE);
                spParms[1] = ModHelper.CreateParameter("@DESC", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC);
                spParms[2] = ModHelper.CreateParameter("@DESC1", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC1);
                spParms[3] = ModHelper.CreateParameter("@DESC2", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC2);
                spParms[4] = ModHelper.CreateParameter("@ADHD", SqlDbType.NVarChar, 4, ParameterDirection.Input, ADHD);


                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudSubIns", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Same parameter layout as BudSubIns, sent to BudSubUpt. It returns true only for exactly
        /// one affected row.
        /// </summary>
        public bool BudSubUpt(string MHCODE, string DESC, string DESC1, string DESC2, string ADHD)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[5];
                spParms[0] = ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCODE);
                spParms[1] = ModHelper.CreateParameter("@DESC", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC);
                spParms[2] = ModHelper.CreateParameter("@DESC1", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC1);
                spParms[3] = ModHelper.CreateParameter("@DESC2", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC2);
                spParms[4] = ModHelper.CreateParameter("@ADHD", SqlDbType.NVarChar, 4, ParameterDirection.Input, ADHD);


                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudSubUpt", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Filters by one code through the procedure BudSubGetNew, not a procedure named after this
        /// method.
        /// </summary>
        public DataSet BudSubGet(string mhcode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                // The code is sent as non-Unicode VarChar with length 4, unlike the NVarChar
                // length-11 MHCODE used by the insert and update.
                spParms[0] = ModHelper.CreateParameter("@mhcode", SqlDbType.VarChar, 4, ParameterDirection.Input, mhcode );
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "BudSubGetNew",spParms );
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
        /// Returns nothing and ignores the row count. Deleting a code that does not exist completes
        /// without any signal; only database errors surface, wrapped as Exception.
        /// </summary>
        public void DeleteBudSub(string MHCode)
        {
            try
            {
                
                    connection = new SqlConnection(connectionString);

                    SqlParameter[] spParms = new SqlParameter[1];
                    // The delete key goes out as VarChar with length 11 under the name @MHCODE.
                    spParms[0] = ModHelper.CreateParameter("@MHCODE", SqlDbType.VarChar, 11, ParameterDirection.Input, MHCode);
                    SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudSubDelete", spParms); 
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
        #region "Department Master"
        /// <summary>
        /// Inserts a department code (length 4) and name (length 40). It returns true only on
        /// exactly one affected row, so if the procedure skips a duplicate code without raising an
        /// error, the caller sees false.
        /// </summary>
        public bool DeptIns(string DepartmentCode, string DepartmentName)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[2];
                spParms[0] = ModHelper.CreateParameter("@DepartmentCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, DepartmentCode);
                spParms[1] = ModHelper.CreateParameter("@DepartmentName", SqlDbType.NVarChar, 40, ParameterDirection.Input, DepartmentName);
                


                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeptIns", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Sends the same two values as DeptIns, but declares them as fixed-length NChar rather
        /// than NVarChar.
        /// </summary>
        public bool DeptUpt(string DepartmentCode, string DepartmentName)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[2];
                spParms[0] = ModHelper.CreateParameter("@DepartmentCode", SqlDbType.NChar, 4, ParameterDirection.Input, DepartmentCode);
                spParms[1] = ModHelper.CreateParameter("@DepartmentName", SqlDbType.NChar, 40, ParameterDirection.Input, DepartmentName );
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeptUpt", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Reads a single department code. The caller receives a disconnected DataSet, so it can be
        /// bound after this method has disposed the connection.
        /// </summary>
        public DataSet DeptGet(string DepartmentCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@DepartmentCode", SqlDbType.NVarChar, 4 , ParameterDirection.Input, DepartmentCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DeptGet", spParms);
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
        /// Returns an open reader over GetDeptMainCode. The caller owns the reader and must close
        /// it to release its connection.
        /// </summary>
        public SqlDataReader GetDept()
        {
            // Unlike the other methods there is no finally block and no use of the connection
            // member, because closing the connection here would leave the returned reader
            // unusable.
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDeptMainCode");
            }
            catch (Exception e)
            {
               throw new Exception (e.Message,e);
            }
        }
        /// <summary>
        /// Runs GetNextDeptCode as a scalar query for the given code and returns the first column
        /// of the first row as an int.
        /// </summary>
        public int GetNextDeptCode(string DepartmentCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                int len;
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@DepartmentCode", SqlDbType.NChar, 4 , ParameterDirection.Input, DepartmentCode);
                object  Count =  SqlHelper.ExecuteScalar (connection, CommandType.StoredProcedure, "GetNextDeptCode",spParms);
                // ExecuteScalar yields null when the procedure returns no rows and DBNull.Value
                // when the first cell is NULL, and both map to 0. Otherwise Convert.ToInt32
                // accepts a numeric or numeric-string cell, so a cell holding 7 gives 7. A
                // non-numeric string throws FormatException, which the catch block wraps.
                len = (Count == null || Count == DBNull.Value) ? 0 : Convert.ToInt32(Count);
                return  len;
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
        /// Deletes by department code and reports the outcome. False means no row, or more than
        /// one, was reported deleted, so unlike DeleteBudSub the caller can tell a missing code
        /// from a removed one.
        /// </summary>
        public bool DeptDel(string DeptCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@DeptCode", SqlDbType.NVarChar , 4, ParameterDirection.Input, DeptCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeptDel",spParms);
                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        #region "BillAuditSection"

        /// <summary>
        /// Every BillAuditSection and TNTC70A method scopes its work by TOCode, a four-character
        /// NVarChar passed unchanged to the procedure.
        /// </summary>
        public DataSet BillAuditMasGet(string TOCode)
        {
           
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "BillAuditMasGet", spParms);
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
        /// Search read that sends a numeric code, a text filter of length 5 and TOCode. How zero or
        /// empty values are matched is decided by the BindSearchByBASCode procedure.
        /// </summary>
        public DataSet BindSearchByBASCode(int basCode, string DESC, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[3];
                // The int goes into a SmallInt parameter, so only values from -32768 to 32767 fit.
                // The type check happens when the command runs, not when the parameter is built.
                spParms[0] = ModHelper.CreateParameter("@BASCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, basCode);
                spParms[1] = ModHelper.CreateParameter("@BASDesc", SqlDbType.NVarChar, 5, ParameterDirection.Input, DESC);
                spParms[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "BindSearchByBASCode", spParms);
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
        /// Only a description and TOCode are sent. No section code is passed, so any code the new
        /// row gets comes from the procedure.
        /// </summary>
        public bool BillAuditSectionINS(string DESC, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[2];
                spParms[0] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC);
                spParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);    
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillAuditSectionINS", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// BAScode arrives as a string and is parsed to a 16-bit integer before the database is
        /// contacted.
        /// </summary>
        public bool BillAuditSectionUPT(string BAScode,string DESC, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[3];
                // Convert.ToInt16 turns "12" into 12 and null into 0. "abc" throws FormatException
                // and "40000" throws OverflowException; the catch block wraps both, and no command
                // is sent.
                spParms[0] = ModHelper.CreateParameter("@BASCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, Convert.ToInt16 (BAScode ));
                spParms[1] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC);
                spParms[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillAuditSectionUPT", spParms);
                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Both the section code and TOCode are needed to identify the row. The result is true only
        /// when exactly one row is reported deleted.
        /// </summary>
        public bool BillAuditSectionDEL(string BAScode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[2];
                // Here the string is handed to the SmallInt parameter without parsing. A
                // non-numeric value therefore fails only when the command runs, and surfaces
                // through the same catch.
                spParms[0] = ModHelper.CreateParameter("@BASCode", SqlDbType.SmallInt , 4, ParameterDirection.Input, BAScode );
                spParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillAuditSectionDEL", spParms);
                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        #region "TNTC70A"
        //TNTC70AMasGet
        public DataSet TNTC70AMasGet(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TNTC70AMasGet", spParms);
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
        /// Same TOCode-only shape as TNTC70AMasGet, sent to the TNTC70AMasDOCodeGet procedure.
        /// </summary>
        public DataSet TNTC70AMasDOCodeGet(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TNTC70AMasDOCodeGet", spParms);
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
        /// Same single TOCode parameter as TNTC70AMasDOCodeGet, but it runs the DOCodeGet
        /// procedure.
        /// </summary>
        public DataSet DOCodeGet(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DOCodeGet", spParms);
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
        /// Returns the rows the TNTC70AMasBASGet procedure selects for one TOCode.
        /// </summary>
        public DataSet TNTC70AMasBASGet(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TNTC70AMasBASGet", spParms);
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
        /// Runs UnitMasterGet with the same TOCode parameter as the UnitMasterGet method further
        /// down. The two methods therefore return the same result for the same input.
        /// </summary>
        public DataSet UnitGet(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UnitMasterGet", spParms);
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
        /// Runs the procedure TNTC70AMasGetforDDO, whose name differs from this method's name.
        /// </summary>
        public DataSet TNTC70AMasBASGetforDDO(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TNTC70AMasGetforDDO", spParms);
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
        /// Lists entries for one BAS code inside a TOCode. BAS stays a string bound to a SmallInt
        /// parameter, so SqlClient converts it only when the command runs.
        /// </summary>
        public DataSet TNTC70AMasUNITGet(string BAS, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[2];
                spParms[0] = ModHelper.CreateParameter("@BASCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, BAS);
                spParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TNTC70AMasUNITGet", spParms);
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
        /// Maps a BAS code to a unit code within a TOCode. Both codes are parsed with
        /// Convert.ToInt16 first, so "5" and "17" become 5 and 17.
        /// </summary>
        public bool TNTC70AMasINS(string BASCode, string UNITCode, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[6];

                // A non-numeric or out-of-range code throws here, before the database is reached,
                // and the catch block wraps it.
                spParms[0] = ModHelper.CreateParameter("@BASCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, Convert.ToInt16(BASCode));
                spParms[1] = ModHelper.CreateParameter("@UnitCode", SqlDbType.SmallInt, 4 , ParameterDirection.Input, Convert.ToInt16(UNITCode));
                spParms[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TNTC70AMasINS", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// ID selects the mapping row to change. Unlike the insert, all four strings are bound
        /// without parsing: ID to Int and both codes to SmallInt.
        /// </summary>
        public bool TNTC70AMasUPT(string ID, string BASCode, string UNITCode, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[4];
                spParms[0] = ModHelper.CreateParameter("@ID", SqlDbType.Int, 4, ParameterDirection.Input, ID);
                spParms[1] = ModHelper.CreateParameter("@BASCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, BASCode );
                spParms[2] = ModHelper.CreateParameter("@UnitCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, UNITCode );
                spParms[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar , 4, ParameterDirection.Input, TOCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TNTC70AMasUPT", spParms);
                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Removes one mapping row identified by ID within a TOCode. It returns true only for
        /// exactly one deleted row.
        /// </summary>
        public bool TNTC70AMasDEL(string ID, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[2];
                // Convert.ToUInt16 accepts 0 to 65535, so "25" gives 25. "-1" or "70000" throws
                // OverflowException before the call, and the catch block wraps it.
                spParms[0] = ModHelper.CreateParameter("@ID", SqlDbType.SmallInt, 4 , ParameterDirection.Input, Convert.ToUInt16 (ID));
                spParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TNTC70AMasDEL", spParms);
                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
        /// Search read where both codes are sent as NVarChar strings of length 5 rather than as
        /// numbers. Matching rules, including those for empty strings, are left to the procedure.
        /// </summary>
        public DataSet TNTC70ABindSearchBy(string BASCode,string UnitCode, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[4];
                spParms[0] = ModHelper.CreateParameter("@BASCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, BASCode);
                spParms[1] = ModHelper.CreateParameter("@UNITCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, UnitCode);
                spParms[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TNTC70ABindSearchBy", spParms);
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
        #region "Unit Master "
        /// <summary>
        /// Returns the units for one TOCode. It makes the same procedure call as UnitGet.
        /// </summary>
        public DataSet UnitMasterGet(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UnitMasterGet", spParms);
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
        /// Unfiltered read with no parameters. Unlike most reads in this file, it is not scoped by
        /// TOCode.
        /// </summary>
        public DataSet UnitCodeGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UnitCodeGet");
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
        /// Reads the BASGet procedure with no parameters, so the result is not limited to any
        /// TOCode.
        /// </summary>
        public DataSet BASGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "BASGet");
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
        /// Search read shaped like BindSearchByBASCode but for units. It sends an int code in a
        /// SmallInt parameter (-32768 to 32767), a text filter of length 5 and TOCode.
        /// </summary>
        public DataSet BindSearchByUNITCode(int UNITCode, string UNIT, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[3];
                spParms[0] = ModHelper.CreateParameter("@UNITCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, UNITCode ); 
                spParms[1]=ModHelper.CreateParameter("@UNIT", SqlDbType.NVarChar, 5, ParameterDirection.Input, UNIT);
                spParms[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "BindSearchByUNITCode", spParms);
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
        /// Returns the BAS code list the UnitMasterLoadDDLBasCode procedure yields for one TOCode.
        /// </summary>
        public DataSet UnitMasterLoadDDLBasCode(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] spParms = new SqlParameter[1];
                spParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UnitMasterLoadDDLBasCode", spParms);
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
        /// Creates a unit from a description and TOCode only, like BillAuditSectionINS. No unit
        /// code is sent, and true is returned only when the procedure reports exactly one row.
        /// </summary>
        public bool UnitMasterINS(string DESC, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Create parameters for Input and Input Output parameters and pass the values.
                SqlParameter[] spParms = new SqlParameter[2];
                spParms[0] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 50, ParameterDirection.Input, DESC);
                spParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int rowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UnitMasterINS", spParms);

                if (rowsAffected == 1)
                {
                    return true;
                }
                else
                { return false; }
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
