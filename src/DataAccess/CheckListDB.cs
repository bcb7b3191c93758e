/*
 * Wraps the stored procedures used while auditing a bill, most of them keyed by a token number and
 * bill type. They list, insert and delete objections, read check-lists, query reasons and a DDO
 * address, save and read overrule remarks and new audit rules, count objections, and set audit and
 * reject flags. Every method builds its parameters with ModHelper.CreateParameter and hands them
 * to SqlHelper, always calling a named stored procedure. Methods that pass an explicit connection
 * create a fresh SqlConnection in the shared field and dispose it in their finally block. The
 * reader-based methods call SqlHelper.ExecuteReader without a connection argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess
{
    /// <summary>
    /// Keeps no data between calls except the connection string and the most recently created
    /// connection; each public method makes one stored-procedure round trip.
    /// </summary>
    public class CheckListDB
    {
        #region Global Variables

        /// <summary>
        /// Read once in the constructor and reused to create a new connection on every call that
        /// passes one explicitly.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Reassigned at the start of each connection-based method and disposed in that method's
        /// finally block, so after any call it refers to a disposed connection that is never
        /// reused.
        /// </summary>
        private SqlConnection connection;

        #endregion Global Variables

        #region Constructors

        /// <summary>
        /// Constructor to initialize value method for BillObjection
        /// </summary>
        public CheckListDB()
        {
            // The string is captured here once, so a later change to what
            // SqlHelper.GetConnectionString returns only affects instances created afterwards.
            connectionString = SqlHelper.GetConnectionString;
        }

        #endregion Constructors

        #region Methods

        #region Methods - Public

        #region GivenBillobjectionList
        /// <summary>
        /// Lists the objections recorded for a token by passing all four identifying values to
        /// ListAuditBillObjection; the whole DataSet is returned, so the caller can read every
        /// result set the procedure produces.
        /// </summary>
        public DataSet GivenBillobjectionList(long tokenNo,string billType,string userID,int userTypeId)
        {
            try
            {
                // A new connection is made for each call; it is handed to SqlHelper and disposed
                // in the finally block below.
                connection = new SqlConnection(connectionString);
                // The token goes as BigInt, the bill type as fixed-length Char of size 10, the
                // user ID as NVarChar 10 and the user type as Int; DeleteBillObjections rebuilds
                // the same four parameters, so a change to one list should be mirrored in the
                // other.
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo),		
									ModHelper.CreateParameter(
                                        "@BillType"
                                        ,SqlDbType.Char
                                        ,10
                                        ,ParameterDirection.Input
                                        ,billType),
                                    ModHelper.CreateParameter(
                                        "@UserID"
                                        ,SqlDbType.NVarChar
                                        ,10
                                        ,ParameterDirection.Input
                                        ,userID),
                                    ModHelper.CreateParameter(
                                        "@UserTypeId"
                                        ,SqlDbType.Int
                                        ,4
                                        ,ParameterDirection.Input
                                        ,userTypeId)

								};

                // The DataSet is filled by this call before the finally block runs, so disposing
                // the connection afterwards leaves the returned data intact.
                return SqlHelper.ExecuteDataset(
                    connection,
                    CommandType.StoredProcedure,
                    "ListAuditBillObjection",
                    parameters);
            }
            catch (Exception e)
            {
                // Keeps the original message and stores the original exception as InnerException,
                // so its type and stack trace are reachable only through the inner exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs after the return value is computed or the exception is thrown; the null
                // check covers a failure before assignment, when the field may still be null or
                // may hold an earlier call's connection, which Dispose tolerates a second time.
                if (connection != null) connection.Dispose();
				
            }
            return null;
        }
        #endregion GivenBillobjectionList

        #region DeleteBillObjections

        /// <summary>
        /// Removes the objections matching the same four values used by GivenBillobjectionList.
        /// </summary>
        public void DeleteBillObjections(long tokenNo, string billType, string userID, int userTypeId)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo),		
									ModHelper.CreateParameter(
                                        "@BillType"
                                        ,SqlDbType.Char
                                        ,10
                                        ,ParameterDirection.Input
                                        ,billType),
                                    ModHelper.CreateParameter(
                                        "@UserID"
                                        ,SqlDbType.NVarChar
                                        ,10
                                        ,ParameterDirection.Input
                                        ,userID),
                                    ModHelper.CreateParameter(
                                        "@UserTypeId"
                                        ,SqlDbType.Int
                                        ,4
                                        ,ParameterDirection.Input
                                        ,userTypeId)

								};

                // The affected row count is discarded, so this method raises nothing of its own
                // when no objection matched and the caller cannot tell whether anything was
                // deleted.
                SqlHelper.ExecuteNonQuery(
                    connection,
                    CommandType.StoredProcedure,
                    "DeleteBillObjections",
                    parameters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
           
        }

        #endregion DeleteBillObjections

        #region GetSystemCheckList

        /// <summary>
        /// Gets the system check-list
        /// </summary>
        /// 
        /// <param name="billType">This is the bill type</param>
        /// <param name="stage">This is the stage</param>
        /// 
        /// <returns>Returns a DataTable containing the check-list</returns>
        public DataTable GetSystemCheckList(string billType,string stage)
        {
            
            try
            {
                connection = new SqlConnection(connectionString);
                // Here the bill type is NVarChar of size 6 and the stage a single NVarChar
                // character, unlike the Char 10 bill type of the objection methods; GetCheckList
                // sends the same two parameters.
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@BillType"
                                        ,SqlDbType.NVarChar
                                        ,6
                                        ,ParameterDirection.Input
                                        ,billType),		
									ModHelper.CreateParameter(
                                        "@stage"
                                        ,SqlDbType.NVarChar
                                        ,1
                                        ,ParameterDirection.Input
                                        ,stage)

								};

                // Only the first table is returned; if the procedure yields no result set,
                // Tables[0] throws IndexOutOfRangeException, which the catch below wraps like any
                // other failure.
                return SqlHelper.ExecuteDataset(
                    connection,
                    CommandType.StoredProcedure,
                    "GetSystemCheckList",
                    parameters).Tables[0];
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
            return null;
            
            
        }
        #endregion GetSystemCheckList
        #region GetCheckList

        /// <summary>
        /// Gets the check-list
        /// </summary>
        /// 
        /// <param name="billType">This is the bill type</param>
        /// <param name="stage">This is the stage</param>
        /// 
        /// <returns>Returns a SqlDataReader containing the check-list</returns>
        public SqlDataReader GetCheckList(string billType,string stage)
        {
		
            try {
                // Unlike GetSystemCheckList, no connection is passed and the reader is returned
                // open; nothing in this method closes it, so the caller must dispose the reader.
                return SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetCheckList",
                    new SqlParameter[]{
									ModHelper.CreateParameter(
                                        "@BillType"
                                        ,SqlDbType.NVarChar
                                        ,6
                                        ,ParameterDirection.Input
                                        ,billType)	,	
									ModHelper.CreateParameter(
                                        "@stage"
                                        ,SqlDbType.NVarChar
                                        ,1
                                        ,ParameterDirection.Input
                                        ,stage)
                });
            }
            catch(Exception e)
            {
                throw new Exception(e.Message, e);
            }
            return null;
        }
        #endregion GetCheckList

        #region GetQueryReason4BillType

        /// <summary>
        /// To get the query reason for bill type
        /// in the respective stages
        /// </summary>
        /// <param name="sqlStatement">sql statement</param>
        /// <returns>Datareader containing query reason</returns>
        public SqlDataReader GetQueryReason4BillType(string sqlStatement)
        {
            try
            {
                SqlParameter param = new SqlParameter();
                // The caller supplies the statement text, passed as one NVarChar of size 500; what
                // GetQueryReason4BillType does with it is decided in the database.
                param = ModHelper.CreateParameter("@SqlStatement", SqlDbType.NVarChar, 500,ParameterDirection.Input, sqlStatement);
                // The open reader is handed to the caller, which is responsible for closing it.
                return SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetQueryReason4BillType",
                    new SqlParameter[] {                
                    param
                });
            }
            catch(Exception e)
            {
                throw new Exception(e.Message, e);
            }
            return null;
        }
        #endregion GetQueryReason4BillType

        #region GetDDOAddress

        /// <summary>
        /// To get the DDO address
        /// </summary>
        /// <param name="docode">DO code</param>
        /// <returns>SqlDataReader containing DDO address</returns>
        public SqlDataReader GetDDOAddress(string docode)
        {
            try
            {
                // The DO code is passed as NVarChar of size 6.
                SqlParameter param = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar,6,ParameterDirection.Input, docode);
                // As with the other reader methods, the open reader goes to the caller to close.
                return SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetDDOAddress",
                    new SqlParameter[] {                
                    param
                });
            }
            catch (Exception e)
            {
                new Exception(e.Message, e);
            }
            return null;
        }
        #endregion GetDDOAddress

        #region BillObjectionIns

        /// <summary>
        /// Records one objection for a token together with the user, its order and audit level, and
        /// reports success only when the procedure affects the expected number of rows.
        /// </summary>
        public bool BillObjectionIns(
            long tokenNo, 
            string objectionContent,
            string billType,
            string userID,
            int userTypeId,
            int orders,
            int auditlevel)
        {
            try
            {
                // Disposed in the finally block whether the row count check returns true, false or
                // an exception occurs.
                connection = new SqlConnection(connectionString);
                // The objection text is declared NText with size 8000, while the bill type keeps
                // the Char 10 form of the other objection methods.
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo),	
                                ModHelper.CreateParameter(                            
                                        "@ObjectionContent"
                                        ,SqlDbType.NText
                                        ,8000
                                        ,ParameterDirection.Input
                                        ,objectionContent),	
									ModHelper.CreateParameter(
                                        "@BillType"
                                        ,SqlDbType.Char
                                        ,10
                                        ,ParameterDirection.Input
                                        ,billType),
                                    ModHelper.CreateParameter(
                                        "@UserID"
                                        ,SqlDbType.NVarChar
                                        ,10
                                        ,ParameterDirection.Input
                                        ,userID),
                                    ModHelper.CreateParameter(
                                        "@UserTypeId"
                                        ,SqlDbType.Int
                                        ,4
                                        ,ParameterDirection.Input
                                        ,userTypeId),
                                    ModHelper.CreateParameter(
                                        "@Orders"
                                        ,SqlDbType.Int
                                        ,4
                                        ,ParameterDirection.Input
                                        ,orders),
                                    ModHelper.CreateParameter(
                                        "@AuditLevel"
                                        ,SqlDbType.Int
                                        ,4
                                        ,ParameterDirection.Input
                                        ,auditlevel)
								};


                // ExecuteNonQuery returns the total rows affected by the statements inside
                // BillObjectionIns.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillObjectionIns", parameters);
                // A count of 1 or 3 returns false without an exception, and so does -1, which
                // ExecuteNonQuery reports when the procedure switches row counting off.
                if (result == 2)	//NO OF ROWS INSERTED||UPDATED
                    return (true);
                else
                    return (false);		
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        #endregion BillObjectionIns
        #region SaveAuditorOverruleRemark
        /// <summary>
        /// save overrule remark
        /// </summary>
        /// <param name="tokenNo">tokenno</param>
        /// <param name="Remarks">overrule remark</param>
        public void SaveAuditorOverruleRemark(long tokenNo, string Remarks)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The remark is declared VarChar of size 500, a non-Unicode type, unlike the
                // NVarChar parameters elsewhere; SaveNewAuditRule builds the same pair.
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo),
                                ModHelper.CreateParameter(
                                        "@Remarks"
                                        ,SqlDbType.VarChar
                                        ,500
                                        ,ParameterDirection.Input
                                        ,Remarks)
									

								};

                // The affected row count is ignored, so a token with no matching record is not
                // reported by this method.
                SqlHelper.ExecuteNonQuery(
                    connection,
                    CommandType.StoredProcedure,
                    "SaveAuditorOverruleRemark",
                    parameters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
        }
        #endregion SaveAuditorOverruleRemark
        #region UpdateAuditFlag4Onlinebill
        /// <summary>
        /// Sends only the token to UpdateAuditFlag4Onlinebill and returns nothing, so failures
        /// reach the caller only as exceptions.
        /// </summary>
        public void UpdateAuditFlag4Onlinebill(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo)
								};

                SqlHelper.ExecuteNonQuery(
                    connection,
                    CommandType.StoredProcedure,
                    "UpdateAuditFlag4Onlinebill",
                    parameters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
        }
        #endregion UpdateAuditFlag4Onlinebill

        #region UpdateOnlineBillRejectStatus
        /// <summary>
        /// Follows the same single-token pattern as UpdateAuditFlag4Onlinebill, against
        /// UpdateOnlineBillRejectStatus, and likewise ignores the row count.
        /// </summary>
        public void UpdateOnlineBillRejectStatus(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo)
								};

                SqlHelper.ExecuteNonQuery(
                    connection,
                    CommandType.StoredProcedure,
                    "UpdateOnlineBillRejectStatus",
                    parameters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
        }
        #endregion UpdateOnlineBillRejectStatus

        #region GetAuditorObjectioncount
        /// <summary>
        /// To get the auditor objection count
        /// </summary>
        /// <param name="tokenNo">token no</param>
        /// <returns>integer containing auditor objection token count</returns>
        public int GetAuditorObjectioncount(long tokenNo)
        {
            // Parameters are built before the try, so an exception from ModHelper.CreateParameter
            // escapes unwrapped, unlike failures inside the try.
            SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo)
								};
            // Declared outside the try so the finally block can dispose it whether reading
            // succeeded or threw.
            SqlDataReader dr = null;
            try
            {
                // No connection is passed; this reader is read and disposed inside the method
                // rather than handed out.
                dr =
                SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetAuditorObjectioncount",
                    parameters);
                // Only the first column of the first row is read; further rows or columns are
                // ignored.
                if (dr.Read())
                {
                    // Convert.ToInt32 accepts any numeric column, so a bigint count of 3 becomes
                    // 3; a database NULL throws InvalidCastException and a value above int range
                    // throws OverflowException, both wrapped by the catch.
                    return Convert.ToInt32(dr.GetValue(0));
                }
                // -1 marks an empty result, distinct from a real count of zero, so callers should
                // test for it separately.
                return -1;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                // The value is already converted before the reader is disposed, so the returned
                // number is unaffected.
                if (dr != null) dr.Dispose();
            }
            return -1;
        }
        #endregion GetAuditorObjectioncount

        #region GetAuditorwiseObjectioncount
        /// <summary>
        /// To get the auditor-wise objection count
        /// </summary>
        /// <param name="tokenNo">token no</param>
        /// <param name="UserID">user id</param>
        /// <returns>integer containing auditor objection token count</returns>
        public int GetAuditorwiseObjectioncount(long tokenNo,string UserID)
        {
            // Same as GetAuditorObjectioncount but also sends the user ID, named @userID here, to
            // the procedure GetAuditorwisetokenObjectioncount, whose name differs from this
            // method's.
            SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo),
                                      ModHelper.CreateParameter(
                                        "@userID"
                                        ,SqlDbType.NVarChar
                                        ,10
                                        ,ParameterDirection.Input
                                        ,UserID)
								};
            SqlDataReader dr = null;
            try
            {
                dr =
                SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetAuditorwisetokenObjectioncount",
                    parameters);
                // Reads the first column of the first row, or returns -1 below when no row comes
                // back; the NULL and overflow behaviour of GetAuditorObjectioncount applies here
                // too.
                if (dr.Read())
                {
                    return Convert.ToInt32(dr.GetValue(0));
                }
                return -1;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return -1;
        }
        #endregion GetAuditorwiseObjectioncount
        #region GetAuditorOverruleRemark
        /// <summary>
        /// To get the auditor overrule remark
        /// </summary>
        /// <param name="tokenNo">token no</param>
        /// <returns>string containing the overrule remark</returns>
        public string GetAuditorOverruleRemark(long tokenNo)
        {
            SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo)
								};
            SqlDataReader dr = null;
            try
            {
                dr =
                SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetAuditorOverruleRemark",
                    parameters);
                // Only the first row's first column is used; GetString needs a non-null string
                // value there.
                if (dr.Read())
                {
                    // A NULL remark makes GetString throw, which the catch wraps, so only the
                    // no-row case yields the empty string below.
                    return dr.GetString(0);
                }
                // An empty string means no row was returned, which callers cannot tell apart from
                // a stored empty remark.
                return "";
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return "";
        }
        #endregion GetAuditorOverruleRemark

        #region SaveNewAuditRule
        /// <summary>
        /// save new audit rule
        /// </summary>
        /// <param name="tokenNo">tokenno</param>
        /// <param name="Remarks">new audit rule</param>
        public void SaveNewAuditRule(long tokenNo, string Remarks)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Same token and VarChar 500 pair as SaveAuditorOverruleRemark, sent to
                // SaveNewAuditRule.
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo),
                                ModHelper.CreateParameter(
                                        "@Remarks"
                                        ,SqlDbType.VarChar
                                        ,500
                                        ,ParameterDirection.Input
                                        ,Remarks)
									

								};

                // The affected row count is ignored, as in SaveAuditorOverruleRemark.
                SqlHelper.ExecuteNonQuery(
                    connection,
                    CommandType.StoredProcedure,
                    "SaveNewAuditRule",
                    parameters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
        }
        #endregion SaveNewAuditRule
        #region GetNewAuditRule
        /// <summary>
        /// To get the new audit rule
        /// </summary>
        /// <param name="tokenNo">token no</param>
        /// <returns>string containing the new audit rule</returns>
        public string GetNewAuditRule(long tokenNo)
        {
            SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo)
								};
            SqlDataReader dr = null;
            try
            {
                dr =
                SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,
                    "GetNewAuditRule",
                    parameters);
                // Only the first row is considered; any later rows are ignored.
                if (dr.Read())
                {
                    // As in GetAuditorOverruleRemark, a NULL rule throws here while a missing row
                    // gives an empty string.
                    return dr.GetString(0);
                }
                return "";
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return "";
        }
        #endregion GetNewAuditRule

        #region UpdateAuditorIDforBillReject
        /// <summary>
        /// Sends only the token and ignores the affected row count, so failures show up only as
        /// exceptions.
        /// </summary>
        public void UpdateAuditorIDforBillReject(long tokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[]
								{	
									ModHelper.CreateParameter(
                                        "@TokenNo"
                                        ,SqlDbType.BigInt
                                        ,8
                                        ,ParameterDirection.Input
                                        ,tokenNo)
								};

                // The procedure called is UpdateStatusforBillReject, whose name differs from this
                // method's, so trace it in the database by that name.
                SqlHelper.ExecuteNonQuery(
                    connection,
                    CommandType.StoredProcedure,
                    "UpdateStatusforBillReject",
                    parameters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Dispose();
				
            }
        }
        #endregion UpdateAuditorIDforBillReject
        #endregion Methods - Public

        #endregion Methods
    }

}
