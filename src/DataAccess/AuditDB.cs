/*
 * Wraps a set of SQL Server stored procedures behind one class, AuditDB, where each public method
 * binds its arguments to named parameters through ModHelper.CreateParameter and runs one procedure
 * through SqlHelper. Lookups come back as an open SqlDataReader, a DataSet or a DataTable. Scalar
 * lookups read a return-value or output parameter after the call. Insert and update methods report
 * success only when the procedure says exactly two rows were affected. The connection string is
 * captured once in the constructor. Methods that build their own SqlConnection keep it in a shared
 * field and dispose it in finally, while the rest call SqlHelper overloads that take no
 * connection.
 */
#region Namespace
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess
{
	#region public class AuditDB
	/// <summary>
	/// Instances hold no business data, only the connection string read at construction and the
	/// connection field that each connection-owning call overwrites and disposes, so one instance
	/// can serve many unrelated calls in sequence.
	/// </summary>
	public class AuditDB
	{
        #region Private Members



		#region Private Members - Stored Procure Names - HBA

        /// <summary>
        /// Every constant below is the exact name of a database procedure handed to SqlHelper, so a
        /// value here must match the object name in the database character for character; this one
        /// is used by HbaLoanGet.
        /// </summary>
        private const string hbaloanupget = "HbaLoanGet";

		/// <summary>
		/// Procedure run by HbaMasIns, which counts the call as a success only when it reports two
		/// affected rows.
		/// </summary>
		private const string spHbaMasIns = "HbaMasIns";

		/// <summary>
		/// Procedure run by HbaMasUpt, with the same eighteen parameters as the insert.
		/// </summary>
		private const string spHbaMasUpt = "HbaMasUpt";
        
        /// <summary>
        /// Parameterless lookup used by GetHbaType.
        /// </summary>
        private const string spgetHbaType = "GetHbaType";

        /// <summary>
        /// Used by CheckHbaSanctionExists, which returns the procedure's rows as a reader and
        /// leaves the existence decision to the caller.
        /// </summary>
        private const string spCheckHbaSanctionExists = "CheckHbaSanctionExists";

        private const string spGetHbaReleaseAmount = "GetHbaReleaseAmount";

        private const string spGetHbaSanctionAmount = "GetHbaSanctionAmount";
		#endregion
       
    #endregion
        
		#region Private Members - Stored Procure Names - FBF
		/// <summary>
		/// Used by DCRGAlreadyExists, which returns a DataSet keyed by the PPONo it is given.
		/// </summary>
		private const string spDCRGAlreadyExists     = "DCRGAlreadyExists";
		/// <summary>
		/// Parameterless lookup used by GetFbfClaimType.
		/// </summary>
		private const string spGetFbfClaimType       = "GetFbfClaimType";
		/// <summary>
		/// Used by CheckFbfExists with a claim type, GPF number and suffix.
		/// </summary>
		private const string spCheckFbfExists        = "CheckFbfExists";
		/// <summary>
		/// Used by GetFbfBillAmount, which reads the result from the return-value slot at index 4
		/// of its parameter array.
		/// </summary>
		private const string spGetFbfBillAmount		 = "GetFbfBillAmount";
		/// <summary>
		/// Used by GetFbfClaimAmount, which reads the result from the return-value slot at index 1.
		/// </summary>
		private const string spGetFbfClaimAmount	 = "GetFbfClaimAmount";
        /// <summary>
        /// Used by GetFbfExistBillAmount, which reads the result from the return-value slot at
        /// index 3.
        /// </summary>
        private const string spGetFbfExistBillAmount = "GetFbfExistBillAmount";
		/// <summary>
		/// Insert procedure behind FbfMasIns, taking twelve inputs.
		/// </summary>
		private const string spFbfMasIns			 = "FbfMasIns";
        /// <summary>
        /// Update procedure behind FbfMasUpt, taking the same twelve inputs as the insert.
        /// </summary>
        private const string spFbfMasUpt			 = "FbfMasUpt";
        /// <summary>
        /// Used by FBFAlllowance; the spelling with three l's must match the database object.
        /// </summary>
        private const string spFBFAlllowance         = "FBFAlllowance";
        /// <summary>
        /// Used by Fbfget, which passes only a token number.
        /// </summary>
        private const string spFBFget                = "Fbfget";
       
        #endregion

        #region Private Members - Stored Procure Names - Misc
        /// <summary>
        /// Insert procedure behind Misc1Ins.
        /// </summary>
        private const string spMiscIns               = "Misc1Ins";
		/// <summary>
		/// Update procedure behind Misc1Upt.
		/// </summary>
		private const string spMiscUpt				 = "Misc1Upt";
        #endregion

        #region Private Members - Stored Procure Names - Adjustment
        private const string spAdjustmentIns         = "AdjustmentIns";
		private const string spAdjustmentUpt	     = "AdjustmentUpt";
      
        #endregion
        #region Stored Procedure Names - Refund
        /// <summary>
        /// Insert procedure behind RefundIns.
        /// </summary>
        private const string spRefundIns             = "RefundIns";
        /// <summary>
        /// Update procedure behind RefundUpt, with the same seven parameters as the insert.
        /// </summary>
        private const string spRefundUpt             = "RefundUpt";
        /// <summary>
        /// Used by RefundGet, which looks records up by challan number rather than token.
        /// </summary>
        private const string spRefundGet			 = "RefundGet";
        /// <summary>
        /// Used by RefundAmountGet, which sends the token number as text.
        /// </summary>
        private const string spRefundAmountGet		 = "RefundAmountGet";
        #endregion

        #region Private Members - Replacement of Fund Stored Procedure names

        /// <summary>
        /// Insert procedure behind FestivalMasIns.
        /// </summary>
        private const string spFestivalMasIns = "FestivalMasIns";
        /// <summary>
        /// The constant is named spFestivalMasUpt but holds FestivalBRUpt, and FestivalBRUpt is the
        /// method that uses it.
        /// </summary>
        private const string spFestivalMasUpt = "FestivalBRUpt";
        /// <summary>
        /// The constant is named spFestivalMasGet but holds FestivalBRGet, and FestivalBRGet is the
        /// method that reads through it.
        /// </summary>
        private const string spFestivalMasGet = "FestivalBRGet";
        /// <summary>
        /// Parameterless list procedure used by GetFestival.
        /// </summary>
        private const string spGetFestival = "GetFestival";
        /// <summary>
        /// Used by GetFestivalDate, which reads its answer from the return-value slot.
        /// </summary>
        private const string spGetFestivalDate = "GetFestivalDate";
       #endregion

        #region Private Members - Fund Stored Procedure names
        /// <summary>
        /// Insert procedure behind SpfMasIns.
        /// </summary>
        private const string spSPFMasIns = "SpfMasIns";
        /// <summary>
        /// Update procedure behind SpfBRUpt.
        /// </summary>
        private const string spSpfBRUpt = "SpfBRUpt";
        /// <summary>
        /// Holds the procedure name SpecialProvidentFundBRGet, used by the method of the same name.
        /// </summary>
        private const string spSPFMasGet = "SpecialProvidentFundBRGet";
        /// <summary>
        /// The constant is named spSPFGet but holds GetSpfType, and GetSpfType is the method that
        /// uses it.
        /// </summary>
        private const string spSPFGet = "GetSpfType";
        /// <summary>
        /// Used by GetTypeWD, which sends a one-character spfid.
        /// </summary>
        private const string spGetTypeWD = "GetTypeWD";
        #endregion

       
        #region Deposit Refund Private Members
            /// <summary>
            /// Used by DepositRefundGet, keyed by deposit number.
            /// </summary>
            private const string spGetDepositRefund="DepositRefundGet";
            /// <summary>
            /// Insert procedure behind DepositRefundIns, taking fourteen parameters.
            /// </summary>
            private const string spDepositRefundIns="DepositRefundIns";
            /// <summary>
            /// Update procedure behind DepositRefundUpt, taking the same fourteen parameters.
            /// </summary>
            private const string spDepositRefundUpt="DepositRefundUpt";

            #endregion
		
		/// <summary>
		/// Set once by the constructor and read by every method that builds its own SqlConnection;
		/// methods using connection-less SqlHelper overloads never touch it.
		/// </summary>
		string connectionString;
        /// <summary>
        /// Shared by all connection-owning methods: each assigns a fresh SqlConnection here at the
        /// start and disposes it in its finally block, so the field never carries a live connection
        /// from one call to the next.
        /// </summary>
        SqlConnection connection;
        #endregion   

        #region Constructor
        /// <summary>
        /// Reads SqlHelper.GetConnectionString as a property once, so later changes to that source
        /// are not seen by an existing instance.
        /// </summary>
        public AuditDB()
		{
			connectionString=SqlHelper.GetConnectionString;
		}
		#endregion

        #region Replacement of Fund
        /// <summary>
        /// Runs the festival list procedure with no inputs and returns the reader as SqlHelper
        /// produced it; the caller must read it and close it when done.
        /// </summary>
        public SqlDataReader GetFestival()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spGetFestival);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;
        }
        public SqlDataReader SearchDPCode(string DPCode, string DOCode, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The procedure name is written inline here instead of being held in one of the
                // constants above.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "SearchDPCode",
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input,DPCode),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input,DOCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,TOCode)
                    );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Fetches the date for a festival code as text, taking it from the return-value parameter
        /// rather than from the value ExecuteScalar itself returns, which is discarded.
        /// </summary>
        public string GetFestivalDate(int FestivalCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Index 1 is the return-value slot; it has no input value and is filled in by the
                // command once it has executed.
                SqlParameter[] sqlPara = new SqlParameter[2] 
                    {
                        ModHelper.CreateParameter("@FestivalCode",SqlDbType.Int,4,ParameterDirection.Input,FestivalCode),
                        ModHelper.CreateParameter("@FestDate",SqlDbType.NVarChar,10,ParameterDirection.ReturnValue)
                    };
                // Runs on the connection just created, so the finally block below can dispose it
                // once the value has been read.
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, spGetFestivalDate, sqlPara);
                // The value must be read after execution, since before that the return-value
                // parameter holds nothing; ToString turns it into the text handed to the caller.
                return sqlPara[1].Value.ToString();
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure paths, so the connection is released even when
                // the return statement above has already produced a value.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return null;
        }
        /// <summary>
        /// Returns an int for the given TOCode, read from the procedure's return-value parameter at
        /// index 1.
        /// </summary>
        public int GetFestivalAdvanceAmount(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // @TOCode is bound with size 4 and @FA is the return-value slot whose value
                // becomes the result.
                SqlParameter[] sqlPara = new SqlParameter[2] 
                    {
                        ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,TOCode),                    
                        ModHelper.CreateParameter("@FA",SqlDbType.Int,4,ParameterDirection.ReturnValue)
                    };
                SqlHelper.ExecuteScalar(CommandType.StoredProcedure, "GetFestivalAdvanceAmount", sqlPara);
                // Convert.ToInt32 turns the boxed return value into an int; for example a returned
                // 2500 becomes 2500.
                return Convert.ToInt32(sqlPara[1].Value);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return -1;
        }

       

        /// <summary>
        /// Reads the record stored under one token number, bound as BigInt, through the
        /// FestivalBRGet procedure; the caller owns the reader.
        /// </summary>
        public SqlDataReader FestivalBRGet(long TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spFestivalMasGet,
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                    );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;
        }

        /// <summary>
        /// Inserts a record from eleven inputs in the order shown; dates such as SanctionDate
        /// travel as text of size 10, so their format must be one the procedure accepts.
        /// </summary>
        public bool FestivalMasIns(long TokenNo, string SanctionOrder, string SanctionDate, string festivalcode, int NumberofPersons, string billSub1, string billSub2, short UserTypeId, string UserID, string CAuthority,string Department)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Array order must match the procedure's expectations only by name, since each
                // entry carries its own @name; the count of 11 must still match the number of
                // initialisers, or the code does not compile.
                SqlParameter[] sqlPara = new SqlParameter[11] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@festivalcode",SqlDbType.NVarChar,2,ParameterDirection.Input,festivalcode),
                        ModHelper.CreateParameter("@NumberofPersons",SqlDbType.Int,1,ParameterDirection.Input,NumberofPersons),
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
                        ModHelper.CreateParameter("@CAuthority",SqlDbType.NVarChar,200,ParameterDirection.Input,CAuthority),
                        ModHelper.CreateParameter("@Department",SqlDbType.NVarChar,200,ParameterDirection.Input,Department)
                    };
                // ExecuteNonQuery gives back the affected-row count the server reports for the
                // whole procedure.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spFestivalMasIns, sqlPara);
                // Success means exactly two rows: a count of 0, 1 or 3 returns false, and a
                // procedure running with SET NOCOUNT ON reports -1, which would also make every
                // call return false.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Wraps the failure in a plain Exception that keeps the message and holds the
                // original as InnerException, so code looking for a SqlException must inspect
                // InnerException.
                throw new Exception(Ex.Message, Ex);
            }
            finally
            {
                // Disposes the connection this call stored in the shared field, whether the insert
                // succeeded, returned false or threw.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// Updates the record for a token with the same eleven fields as FestivalMasIns, calling
        /// the FestivalBRUpt procedure through spFestivalMasUpt.
        /// </summary>
        public bool FestivalBRUpt(long TokenNo, string SanctionOrder, string SanctionDate, string festivalcode, int NumberofPersons, string billSub1, string billSub2,short UserTypeId,string UserID,string CAuthority,string Department)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Uses the SqlHelper overload without a connection argument and passes the
                // parameters inline as a params list instead of a prepared array.
                int RowsAffected = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, spFestivalMasUpt,
                     
                     ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@festivalcode",SqlDbType.NVarChar,2,ParameterDirection.Input,festivalcode),
                        ModHelper.CreateParameter("@NumberofPersons",SqlDbType.Int,1,ParameterDirection.Input,NumberofPersons),
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
                        ModHelper.CreateParameter("@CAuthority",SqlDbType.NVarChar,200,ParameterDirection.Input,CAuthority),
                        ModHelper.CreateParameter("@Department",SqlDbType.NVarChar,200,ParameterDirection.Input,Department)
                    );
                // Same two-row rule as the insert: anything other than exactly 2 reported rows
                // returns false.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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
        #region SPF - Method

        #region SpecialProvidentFundBRGet
        /// <summary>
        /// Returns the reader produced by the SpecialProvidentFundBRGet procedure for one BigInt
        /// token number; the caller must close it.
        /// </summary>
        public SqlDataReader SpecialProvidentFundBRGet(long TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spSPFMasGet,
                  ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt,8, ParameterDirection.Input, TokenNo)
                  );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;
        } 
        #endregion
        #region GetSpfType
        /// <summary>
        /// Has no try block, so any exception from SqlHelper reaches the caller unchanged, unlike
        /// most readers here.
        /// </summary>
        public SqlDataReader GetSpfType()
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spSPFGet);
        } 
        #endregion
        #region GetTypeWD
     /// <summary>
     /// Lists entries for one spfid, which is bound as NVarChar with size 1 and is therefore
     /// expected to be a single character.
     /// </summary>
     public SqlDataReader GetTypeWD(string spfid)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spGetTypeWD,
                    ModHelper.CreateParameter("@spfid", SqlDbType.NVarChar, 1, ParameterDirection.Input, spfid)
                    );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;
        } 
        #endregion
       
        #region SpfMasIns
     /// <summary>
     /// Inserts a record keyed by token number plus GPF number and suffix; spfid and TypeWd are
     /// one-character codes, matching the size 1 used by GetTypeWD.
     /// </summary>
     public bool SpfMasIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string spfid, string TypeWd, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // @UserTypeId is bound as TinyInt, which SQL Server limits to 0 to 255, so a short
                // such as 300 fails when the command runs even though it fits the C# type.
                SqlParameter[] sqlPara = new SqlParameter[11] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),           
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@spfid",SqlDbType.NVarChar,1,ParameterDirection.Input,spfid),                        
                        ModHelper.CreateParameter("@TypeWD",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeWd),
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
                    };
                // Runs on the connection created above, which the finally block disposes.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spSPFMasIns, sqlPara);
                // True only when the procedure reports exactly two affected rows.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Keeps the original error as InnerException under a plain Exception.
                throw new Exception(Ex.Message, Ex);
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
        #region SpfBRUpt
     /// <summary>
     /// Updates the record for a token with exactly the same eleven parameters as SpfMasIns; only
     /// the procedure name differs.
     /// </summary>
     public bool SpfBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string spfid, string TypeWd, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlPara = new SqlParameter[11] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),           
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@spfid",SqlDbType.NVarChar,1,ParameterDirection.Input,spfid),                        
                        ModHelper.CreateParameter("@TypeWD",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeWd),
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
                    };
                // Uses the update procedure name held in spSpfBRUpt.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spSpfBRUpt, sqlPara);
                // Same two-row success rule as the insert.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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

        #endregion
        #region FBF
        #region GetFbfClaimType
        /// <summary>
        /// Lists claim types through a procedure with no inputs; the caller reads the reader and
        /// closes it.
        /// </summary>
        public SqlDataReader GetFbfClaimType()
            {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spGetFbfClaimType);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;

        }
        #endregion

        #region CheckFbfExists
            /// <summary>
            /// Returns whatever rows the procedure finds for this claim type, GPF number and
            /// suffix; the method makes no yes-or-no decision, so the caller judges existence from
            /// whether the reader has rows.
            /// </summary>
            public SqlDataReader CheckFbfExists(string TypeofClaim,string GPFNo,string GpfSuffix)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,spCheckFbfExists,
                    ModHelper.CreateParameter("@TypeofClaim",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeofClaim),
                    ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),
                    ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix)
                    );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;

        }
        #endregion

        #region GetFbfBillAmount
        /// <summary>
        /// Returns the amount the procedure gives as its return value for one claim type, GPF
        /// number, suffix and token number.
        /// </summary>
        public long GetFbfBillAmount(string TypeofClaim, string GPFNo, string GpfSuffix,long tokenno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The return-value slot is the fifth entry, index 4, so adding a parameter before
                // it means changing the index read below.
                SqlParameter[] sqlPara = new SqlParameter[5] {
                        ModHelper.CreateParameter("@TypeofClaim",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeofClaim),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@Tokenno",SqlDbType.BigInt,15,ParameterDirection.Input,tokenno),                                                
                        ModHelper.CreateParameter("@BillAmount",SqlDbType.BigInt,15,ParameterDirection.ReturnValue)
                    };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, spGetFbfBillAmount, sqlPara);
                // A DBNull return value maps to 0; otherwise Convert.ToInt64 is applied, so a
                // returned 45000 yields 45000L.
                return DBNull.Value == sqlPara[4].Value ? 0 : Convert.ToInt64(sqlPara[4].Value);

            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                // Single-line form of the same dispose-in-finally pattern used by the other
                // connection-owning methods.
                if (connection != null) connection.Dispose();
            }
            return 0;

        }

        /// <summary>
        /// Like GetFbfBillAmount but without a claim type, so it asks about a GPF number and suffix
        /// for a token across claim types as the procedure defines.
        /// </summary>
        public long GetFbfExistBillAmount(string GPFNo, string GpfSuffix, long tokenno)
            {
            try
            {
                connection = new SqlConnection(connectionString);
                // With four entries, the return-value slot sits at index 3.
                SqlParameter[] sqlPara = new SqlParameter[4] {
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@Tokenno",SqlDbType.BigInt,15,ParameterDirection.Input,tokenno),                                                
                        ModHelper.CreateParameter("@BillAmount",SqlDbType.BigInt,15,ParameterDirection.ReturnValue)
                    };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, spGetFbfExistBillAmount, sqlPara);
                // Reads index 3 and applies the same DBNull-to-0 rule as GetFbfBillAmount.
                return DBNull.Value == sqlPara[3].Value ? 0 : Convert.ToInt64(sqlPara[3].Value);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
            return 0;
        }
        #endregion
        #region GetFbfClaimAmount
        /// <summary>
        /// Returns the amount the procedure yields for one single-character claim type, read from
        /// the return-value slot at index 1.
        /// </summary>
        public long GetFbfClaimAmount(string TypeofClaim)
            {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlPara = new SqlParameter[2] { 
                        ModHelper.CreateParameter("@TypeofClaim",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeofClaim),
                        ModHelper.CreateParameter("@ClaimAmount",SqlDbType.BigInt,8,ParameterDirection.ReturnValue)
                    };
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, spGetFbfClaimAmount, sqlPara);
                // Converts the return value with Convert.ToInt64 straight away, with no DBNull
                // test of its own.
                return Convert.ToInt64(sqlPara[1].Value);

            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
            return 0;
        }
        #endregion

            #region FBFAlllowance
            /// <summary>
            /// Returns a DataSet for a GPF number and suffix; a DataSet is held entirely in memory,
            /// so it stays usable after the connection is disposed in finally.
            /// </summary>
            public DataSet FBFAlllowance(string GpfNo, string GpfSuffix)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    // @GPFNo is declared with size 10 here, while the FBF insert and update
                    // methods declare it with size 50.
                    SqlParameter[] sqlPara = new SqlParameter[2] 
                    {
                    ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo),

                    ModHelper.CreateParameter("@GPFSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix)
                    
                    };
                    // ExecuteDataset fills and returns the DataSet on the connection created
                    // above.
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, spFBFAlllowance, sqlPara);

                }
                catch (Exception Ex)
                {
                    throw new Exception(Ex.Message, Ex);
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

             #region DCRGAlreadyExists
                /// <summary>
                /// Returns the DataSet the procedure produces for one PPONo; the caller decides
                /// from its tables whether a matching record exists.
                /// </summary>
                public DataSet DCRGAlreadyExists(string PPONo)
                {
                    try
                    {
                        connection = new SqlConnection(connectionString);
                        SqlParameter[] sqlPara = new SqlParameter[1] 
                         {
                             ModHelper.CreateParameter("@PPONo", SqlDbType.NVarChar, 10, ParameterDirection.Input, PPONo)
                         };
                        // Runs on this call's own connection, which the finally block releases
                        // after the DataSet is built.
                        return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, spDCRGAlreadyExists, sqlPara);

                    }
                    catch (Exception Ex)
                    {
                        throw new Exception(Ex.Message, Ex);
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

        #region FbfMasIns
            /// <summary>
            /// Inserts a record from twelve inputs, including BillAmount as a decimal with size 9
            /// and DeathDate as 10-character text.
            /// </summary>
            public bool FbfMasIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string TypeofClaim, decimal BillAmount, string billSub1, string billSub2, short UserTypeId, string UserID,string DeathDate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The @BillAmount and @billSub1 entries share one source line; both are still
                // separate elements of the twelve-item array.
                SqlParameter[] sqlPara = new SqlParameter[12] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@TypeofClaim",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeofClaim),
                        ModHelper.CreateParameter("@BillAmount",SqlDbType.Decimal,9,ParameterDirection.Input,BillAmount),                          ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
                        ModHelper.CreateParameter("@DeathDate",SqlDbType.NVarChar,10,ParameterDirection.Input,DeathDate)
                    };
                // The row count from this call decides the boolean result below.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spFbfMasIns, sqlPara);
                // Exactly two reported rows is success; every other count returns false.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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

            #region FbfMasUpt
        /// <summary>
        /// Updates with the same twelve parameters, in the same order, as FbfMasIns.
        /// </summary>
        public bool FbfMasUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string TypeofClaim, decimal BillAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string DeathDate)
            {
            try
            {
                connection = new SqlConnection(connectionString);
                // The parameter list mirrors the insert, so a column added to one procedure needs
                // the same entry added in both arrays.
                SqlParameter[] sqlPara = new SqlParameter[12] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@TypeofClaim",SqlDbType.NVarChar,1,ParameterDirection.Input,TypeofClaim),
                        ModHelper.CreateParameter("@BillAmount",SqlDbType.Decimal,9,ParameterDirection.Input,BillAmount),                          ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
                        ModHelper.CreateParameter("@DeathDate",SqlDbType.NVarChar,10,ParameterDirection.Input,DeathDate)
                    };
                // Runs the update procedure held in spFbfMasUpt on this call's connection.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spFbfMasUpt, sqlPara);
                // Same two-row success rule as the insert.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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
        #region fbfget
        /// <summary>
        /// Reads by token number, passing a single parameter rather than an array.
        /// </summary>
        public SqlDataReader Fbfget(Int64 tokenNo)
            {
                try
                {
                    SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                    return
                        SqlHelper.ExecuteReader(CommandType.StoredProcedure, spFBFget, param);
                }
                catch (Exception ex)
                {
                    // Rethrows the caught exception object itself instead of wrapping it, so
                    // callers see the original exception type rather than a plain Exception.
                    throw ex;
                }
            }
        #endregion
        #endregion
        #region HBA - Method
        #region GetHbaType
        /// <summary>
        /// Lists types through a procedure with no inputs and returns the reader for the caller to
        /// close.
        /// </summary>
        public SqlDataReader GetHbaType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spgetHbaType);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;

        }

        #endregion

        #region CheckHbaSanctionExists
        /// <summary>
        /// Returns rows matching a sanction order, GPF number and suffix; as with CheckFbfExists,
        /// the caller decides existence from the reader.
        /// </summary>
        public SqlDataReader CheckHbaSanctionExists(string SanctionOrder, string GPFNo, string GpfSuffix)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spCheckHbaSanctionExists,
                    ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder),
                    ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, GPFNo),
                    ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix)
                    );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;

        }
        #endregion

        #region getHbaSanctionAmount

        public double GetHbaSanctionAmount(long TokenNo, string SanctionOrder, string GPFNo, string GpfSuffix)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlPara = new SqlParameter[5] {
                        ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),    
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@SanctionAmount",SqlDbType.Decimal,9,ParameterDirection.Output)
                    };
                // Passes the prepared array to the SqlHelper overload that takes no connection
                // argument.
                SqlHelper.ExecuteScalar(CommandType.StoredProcedure, spGetHbaSanctionAmount, sqlPara);
                return Convert.ToDouble(sqlPara[4].Value);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
            return 0;

        }

        #endregion

        #region GetHbaReleaseAmount

        public double GetHbaReleaseAmount(long TokenNo, string SanctionOrder, string GPFNo, string GpfSuffix)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlPara = new SqlParameter[5] {
                        ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),    
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,50,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@ReleaseAmount",SqlDbType.Decimal,9,ParameterDirection.Output)
                    };
                // Runs on the connection created above, so the output value is read before the
                // finally block disposes it.
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, spGetHbaReleaseAmount, sqlPara);
                // The output parameter is only populated after execution, which is why it is read
                // after the call.
                return Convert.ToDouble(sqlPara[4].Value);

            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
            return 0;


        }
        #endregion

        #region HbaMasIns

     /// <summary>
     /// Inserts a record from eighteen inputs, covering sanction and release details, pay, name,
     /// designation and installment number.
     /// </summary>
     public bool HbaMasIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string HbaType, decimal BasicPay, string Name, string Designation, decimal SanctionAmount, string ReleaseOrder, string ReleaseDate, decimal ReleaseAmount, int InstallmentNo, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // SanctionAmount and ReleaseAmount go through Convert.ToInt64 before binding,
                // which rounds to the nearest whole number with halves going to the even
                // neighbour: 1500.5 becomes 1500 and 1501.5 becomes 1502.
                SqlParameter[] sqlPara = new SqlParameter[18] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@HbaType",SqlDbType.NVarChar,10,ParameterDirection.Input,HbaType),                        
                        ModHelper.CreateParameter("@BasicPay",SqlDbType.Decimal,9,ParameterDirection.Input,BasicPay),                        
                        ModHelper.CreateParameter("@Name",SqlDbType.NVarChar,100,ParameterDirection.Input,Name),                        
                        ModHelper.CreateParameter("@Designation",SqlDbType.NVarChar,100,ParameterDirection.Input,Designation),                        
                        ModHelper.CreateParameter("@SanctionAmount",SqlDbType.Decimal,12,ParameterDirection.Input,Convert.ToInt64(SanctionAmount)),                        
                        ModHelper.CreateParameter("@ReleaseOrder",SqlDbType.NVarChar,20,ParameterDirection.Input,ReleaseOrder),                        
                        ModHelper.CreateParameter("@ReleaseDate",SqlDbType.NVarChar,10,ParameterDirection.Input,ReleaseDate),
                        ModHelper.CreateParameter("@ReleaseAmount",SqlDbType.Decimal,12,ParameterDirection.Input,Convert.ToInt64(ReleaseAmount)),                        
                        ModHelper.CreateParameter("@InstallmentNo",SqlDbType.Int,4,ParameterDirection.Input,InstallmentNo),                        
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
                    };
                // Runs on this call's own connection and returns the affected-row count.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spHbaMasIns, sqlPara);
                // True only for exactly two reported rows.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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

        #region HbaMasUpt
      /// <summary>
      /// Updates with the same eighteen fields as HbaMasIns, in the same order.
      /// </summary>
      public bool HbaMasUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string HbaType, decimal BasicPay, string Name, string Designation, decimal SanctionAmount, string ReleaseOrder, string ReleaseDate, decimal ReleaseAmount, int InstallmentNo, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Here SanctionAmount and ReleaseAmount are bound as the decimals received, with
                // size 9 instead of 12, so fractional parts reach the procedure on update but are
                // rounded away on insert.
                SqlParameter[] sqlPara = new SqlParameter[18] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
                        ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GPFNo),                        
                        ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix),                        
                        ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder),
                        ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate),
                        ModHelper.CreateParameter("@HbaType",SqlDbType.NVarChar,10,ParameterDirection.Input,HbaType),                        
                        ModHelper.CreateParameter("@BasicPay",SqlDbType.Decimal,9,ParameterDirection.Input,BasicPay),                        
                        ModHelper.CreateParameter("@Name",SqlDbType.NVarChar,100,ParameterDirection.Input,Name),                        
                        ModHelper.CreateParameter("@Designation",SqlDbType.NVarChar,100,ParameterDirection.Input,Designation),                        
                        ModHelper.CreateParameter("@SanctionAmount",SqlDbType.Decimal,9,ParameterDirection.Input,SanctionAmount),                        
                        ModHelper.CreateParameter("@ReleaseOrder",SqlDbType.NVarChar,20,ParameterDirection.Input,ReleaseOrder),                        
                        ModHelper.CreateParameter("@ReleaseDate",SqlDbType.NVarChar,10,ParameterDirection.Input,ReleaseDate),
                        ModHelper.CreateParameter("@ReleaseAmount",SqlDbType.Decimal,9,ParameterDirection.Input,ReleaseAmount),                        
                        ModHelper.CreateParameter("@InstallmentNo",SqlDbType.Int,4,ParameterDirection.Input,InstallmentNo),                        
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
                    };
                // Uses the update procedure held in spHbaMasUpt.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spHbaMasUpt, sqlPara);
                // Same two-row success rule as the insert.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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

        #endregion
        /// <summary>
        /// Reads loan data for one token through the procedure held in hbaloanupget and returns the
        /// reader for the caller to close.
        /// </summary>
        public SqlDataReader HbaLoanGet(long TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,hbaloanupget,
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
                    );
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception(ex.Message, ex);
            }
            return null;
        }

        #region Adjustments
        /// <summary>
        /// Insert the record.
        /// </summary>
        public bool AdjustmentIns(long TokenNo, string BookAdjustment, string CreditDPCode,string Prev_TokenNo,string Prev_Tokendt,
				long Amount, 
				string billSub1, string billSub2,short UserTypeId,string UserID,string Type)
        {
            try
            {

                // Creates the connection that the finally block of this method disposes.
                connection = new SqlConnection(connectionString);
                // Prev_TokenNo travels as text up to 15 characters even though TokenNo itself is
                // BigInt, and BookAdjustment is a single NChar while Type is a single NVarChar
                // character.
                SqlParameter[] sqlPara = new SqlParameter[11]
				{
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
					ModHelper.CreateParameter("@BookAdjustment",SqlDbType.NChar,1,ParameterDirection.Input,BookAdjustment),
					ModHelper.CreateParameter("@CreditDPCode",SqlDbType.NVarChar,15,ParameterDirection.Input,CreditDPCode),				
					ModHelper.CreateParameter("@Prev_TokenNo",SqlDbType.NVarChar,15,ParameterDirection.Input,Prev_TokenNo),				
					ModHelper.CreateParameter("@Prev_Tokendt",SqlDbType.NVarChar,10,ParameterDirection.Input,Prev_Tokendt),				
					ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount),					
					ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
					ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),					
					ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
					ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
					ModHelper.CreateParameter("@Type",SqlDbType.NVarChar,1,ParameterDirection.Input,Type)
				};
               
				// Sends all eleven parameters to the insert procedure on this call's connection.
				int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spAdjustmentIns, sqlPara);
				// A reported count of exactly two rows is the only success case.
				if (RowsAffected == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message, Ex);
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
		/// Updates with the same fields as AdjustmentIns minus Type, ten parameters in all.
		/// </summary>
		public bool AdjustmentUpt(long TokenNo, string BookAdjustment, string CreditDPCode,string Prev_TokenNo,string Prev_Tokendt,
			long Amount, string billSub1, string billSub2,short UserTypeId,string UserID)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				// Identical to the insert array except that the final @Type entry is absent.
				SqlParameter[] sqlPara = new SqlParameter[10] 
				{
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
					ModHelper.CreateParameter("@BookAdjustment",SqlDbType.NChar,1,ParameterDirection.Input,BookAdjustment),
					ModHelper.CreateParameter("@CreditDPCode",SqlDbType.NVarChar,15,ParameterDirection.Input,CreditDPCode),				
					ModHelper.CreateParameter("@Prev_TokenNo",SqlDbType.NVarChar,15,ParameterDirection.Input,Prev_TokenNo),				
					ModHelper.CreateParameter("@Prev_Tokendt",SqlDbType.NVarChar,10,ParameterDirection.Input,Prev_Tokendt),				
					ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount),					
					ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
					ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),					
					ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
					ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
				};
				// Runs the update procedure held in spAdjustmentUpt.
				int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spAdjustmentUpt, sqlPara);
				// Same two-row success rule as the insert.
				if (RowsAffected == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message, Ex);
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
		/// Get the Adjustments Details
		/// </summary>
		public SqlDataReader AdjustmentGet(long TokenNo)
		{
			try
			{
				// The procedure name is given inline, and the reader is returned as-is for the
				// caller to consume and close.
				return  SqlHelper.ExecuteReader(CommandType.StoredProcedure, "AdjustmentGet",
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo)
					);
			}
			catch(Exception ex)
			{
				// Wraps the error with the original kept as InnerException.
				throw new Exception(ex.Message,ex);
			}
		}
        #endregion
        #region Misc

        /// <summary>
        /// Reads records for one BigInt token number through the MiscGet procedure, named inline.
        /// </summary>
        public SqlDataReader MiscGet(long TokenNo)
        {
            try
            {
                return  SqlHelper.ExecuteReader(CommandType.StoredProcedure,"MiscGet",
                    ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo)
                    );
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
         }

        #region Misc1
        /// <summary>
        /// Filters by GPF number and suffix plus a from date and a to date sent as 10-character
        /// text, so the date format must be one MiscGet1 can parse.
        /// </summary>
        public  SqlDataReader GetMiscDetails(string gpfnumber,string gpfsuffix,string fromdate,string todate)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "MiscGet1",
                    ModHelper.CreateParameter("@gpfnumber", SqlDbType.NVarChar, 10, ParameterDirection.Input, gpfnumber),
                    ModHelper.CreateParameter("@gpfsuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, gpfsuffix),
                    ModHelper.CreateParameter("@fromdate", SqlDbType.NVarChar,10, ParameterDirection.Input, fromdate),
                    ModHelper.CreateParameter("@todate", SqlDbType.NVarChar,10, ParameterDirection.Input, todate)
                    );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

         }
        /// <summary>
        /// Inserts a record from twelve inputs, with Amount as a BigInt, ename up to 50 characters
        /// and Article99 a single character.
        /// </summary>
        public bool Misc1Ins(long TokenNo, string gpfnumber, string gpfsuffix, string fromdate, string todate,
                long Amount,string ename,
                string billSub1, string billSub2, short UserTypeId, string UserID, string Article99)
            {
            try
            {


                connection = new SqlConnection(connectionString);
                // The GPF number is declared with size 10 here, the same as in GetMiscDetails.
                SqlParameter[] sqlPara = new SqlParameter[12]
				{
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
					ModHelper.CreateParameter("@gpfnumber",SqlDbType.NVarChar,10,ParameterDirection.Input,gpfnumber),
					ModHelper.CreateParameter("@gpfsuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,gpfsuffix),				
					ModHelper.CreateParameter("@fromdate",SqlDbType.NVarChar,10,ParameterDirection.Input,fromdate),				
					ModHelper.CreateParameter("@todate",SqlDbType.NVarChar,10,ParameterDirection.Input,todate),				
					ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount),	
				    ModHelper.CreateParameter("@ename",SqlDbType.NVarChar,50,ParameterDirection.Input,ename),
					ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
					ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),					
					ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
					ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
					ModHelper.CreateParameter("@Article99",SqlDbType.NVarChar,1,ParameterDirection.Input,Article99)
				};
				// Uses the procedure held in spMiscIns, whose value is Misc1Ins.
				int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spMiscIns, sqlPara);
				// Exactly two affected rows counts as success.
				if (RowsAffected == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message, Ex);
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
		/// Updates with the same twelve parameters, in the same order, as Misc1Ins.
		/// </summary>
		public bool Misc1Upt(long TokenNo, string gpfnumber, string gpfsuffix, string fromdate, string todate,
			 			long Amount,string ename,
			 string billSub1, string billSub2, short UserTypeId, string UserID, string Article99)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlPara = new SqlParameter[12] 
				{
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
					ModHelper.CreateParameter("@gpfnumber",SqlDbType.NVarChar,10,ParameterDirection.Input,gpfnumber),
					ModHelper.CreateParameter("@gpfsuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,gpfsuffix),				
					ModHelper.CreateParameter("@fromdate",SqlDbType.NVarChar,10,ParameterDirection.Input,fromdate),				
					ModHelper.CreateParameter("@todate",SqlDbType.NVarChar,10,ParameterDirection.Input,todate),				
					ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount),	
				    ModHelper.CreateParameter("@ename",SqlDbType.NVarChar,50,ParameterDirection.Input,ename),
					ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
					ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),					
					ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
					ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
					ModHelper.CreateParameter("@Article99",SqlDbType.NVarChar,1,ParameterDirection.Input,Article99)
				};
				// Uses the procedure held in spMiscUpt, whose value is Misc1Upt.
				int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spMiscUpt, sqlPara);
				// Same two-row success rule as the insert.
				if (RowsAffected == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message, Ex);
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

        #endregion
        #region Refund - Method
        #region RefundIns
        /// <summary>
        /// Inserts a record from seven inputs: token number, amount, two bill fields, user type,
        /// user id and a one-character Type.
        /// </summary>
        public bool RefundIns(long TokenNo, long Amount, string billSub1, string billSub2, short UserTypeId, string UserID, string Type)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlPara = new SqlParameter[7] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),                                                
                        ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount),                        
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
                        ModHelper.CreateParameter("@Type",SqlDbType.NVarChar,1,ParameterDirection.Input,Type)
                    };
                // Runs on this call's connection.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spRefundIns, sqlPara);
                // Only exactly two reported rows returns true.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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
        /// Updates with the same seven parameters as RefundIns.
        /// </summary>
        public bool RefundUpt(long TokenNo, long Amount, string billSub1, string billSub2, short UserTypeId, string UserID, string Type)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlPara = new SqlParameter[7] {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),                                                
                        ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount),                        
                        ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
                        ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),
                        ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
                        ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID),
                        ModHelper.CreateParameter("@Type",SqlDbType.NVarChar,1,ParameterDirection.Input,Type)
                    };
                // Uses the update procedure held in spRefundUpt.
                int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spRefundUpt, sqlPara);
                // Same two-row success rule as the insert.
                if (RowsAffected == 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex);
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
        #region RefundGet

        /// <summary>
        /// Looks up by challan number, bound as NVarChar with size 15, and returns the reader for
        /// the caller to close.
        /// </summary>
        public SqlDataReader RefundGet(string ChallanNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spRefundGet,
                    ModHelper.CreateParameter("@ChallanNo",SqlDbType.NVarChar,15,ParameterDirection.Input,ChallanNo)
                    );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        #region RefundAmountGet

        /// <summary>
        /// Takes the token number as a string bound as NVarChar 15, unlike the BigInt TokenNo used
        /// elsewhere in this class.
        /// </summary>
        public SqlDataReader RefundAmountGet(string TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, spRefundAmountGet,
                    ModHelper.CreateParameter("@TokenNo",SqlDbType.NVarChar,15,ParameterDirection.Input,TokenNo)
                    );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        
        
    #endregion


    #region Deposit Refund
        #region DepositRefundGet
        /// <summary>
        /// Reads by deposit number, bound as BigInt, through the procedure held in
        /// spGetDepositRefund.
        /// </summary>
        public SqlDataReader DepositRefundGet(long DepositNo)
     {
	try
	{
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure,spGetDepositRefund,
					ModHelper.CreateParameter("@DepositNo",SqlDbType.BigInt,8,ParameterDirection.Input,DepositNo)
				);
      }
      catch(Exception ex)
		{
			// Wraps the error under a plain Exception while keeping the original as
			// InnerException.
			throw new Exception(ex.Message,ex);
		}
	}
			

	/// <summary>
		/// Gets DepositRefund Details
	/// </summary>
	public DataTable  getDepositRefundDetails(long DepositNo,long TokenNo)
	{
		
		// Keeps only the first table of the returned DataSet; any further result sets are dropped.
		try
		{
            // If the procedure returns no result set, indexing Tables[0] throws, and that error is
            // wrapped by the catch below.
            return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "getDepositRefundDetails",
                          ModHelper.CreateParameter("@DepositNo",SqlDbType.BigInt,8,ParameterDirection.Input,DepositNo),
                           ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo)
                          ).Tables[0];
		}
		catch(Exception ex)
		{
			throw new Exception(ex.Message,ex);
		}
	}
        #endregion
		
		/// <summary>
		///  Class that interact with Database. Used to get Details of deposit details based on tokenno
		/// </summary>
		public SqlDataReader DepositRefundGetDet(long TokenNo)
		{
			// Reads deposit details for one BigInt token number through a procedure named inline.
			try
			{
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DepositRefundGetDet",
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo)
					);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}
		#region DepositRefundIns
		/// <summary>
		/// Class that interact with Database. Used for Inserting details into DepositRefund
		/// </summary>
		public bool DepositRefundIns(long TokenNo,long DepositNo,string RefundOrderNo,string PaymentDate,string RefAuth,string DateofRefund,string ToWhom,string DOCode,string DPCode,string RefundAmt,string billSub1,string billSub2,short UserTypeId,string UserID)
		{
			try
			{
				// Creates the connection that this method's finally block disposes.
				connection=new SqlConnection(connectionString);
				// RefundAmt arrives as a string but is bound as BigInt, so it must hold a whole
				// number such as "1200"; text like "12.50" fails when the command runs and
				// surfaces through the catch below.
				SqlParameter[] sqlPara=new SqlParameter[14] 
				{
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
					ModHelper.CreateParameter("@DepositNo",SqlDbType.BigInt,8,ParameterDirection.Input,DepositNo),
					ModHelper.CreateParameter("@RefundOrderNo",SqlDbType.NVarChar,30,ParameterDirection.Input,RefundOrderNo),
					ModHelper.CreateParameter("@PaymentDate",SqlDbType.NVarChar,10,ParameterDirection.Input,PaymentDate),
					ModHelper.CreateParameter("@RefAuth",SqlDbType.NVarChar,5,ParameterDirection.Input,RefAuth),
					ModHelper.CreateParameter("@DateOfRefund",SqlDbType.NVarChar,10,ParameterDirection.Input,DateofRefund),
					ModHelper.CreateParameter("@ToWhom",SqlDbType.NVarChar,30,ParameterDirection.Input,ToWhom),
					ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode),					
					ModHelper.CreateParameter("@DPCode",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode),
					ModHelper.CreateParameter("@RefundAmt",SqlDbType.BigInt,8,ParameterDirection.Input,RefundAmt),
					ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
					ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),					
					ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
					ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
				};
				// Sends all fourteen parameters to the insert procedure held in
				// spDepositRefundIns.
				int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spDepositRefundIns, sqlPara);
				// True only when exactly two rows are reported affected.
				if (RowsAffected == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message, Ex);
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
		
		#region DepositRefundUpt
		/// <summary>
		///  Class that interact with Database. Used for Updating Details into DepositRefund
		/// </summary>
		public bool DepositRefundUpt(long TokenNo,long DepositNo,string RefundOrderNo,string PaymentDate,string RefAuth,string DateofRefund,string ToWhom,string DOCode,string DPCode,string RefundAmt,string billSub1,string billSub2,short UserTypeId,string UserID)
		{
			try
			{
				// Creates the connection that this method's finally block disposes.
				connection=new SqlConnection(connectionString);
				// Same fourteen parameters as DepositRefundIns, so the RefundAmt string is again
				// bound as BigInt and must contain a whole number.
				SqlParameter[] sqlPara=new SqlParameter[14] 
				{
					ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo),
					ModHelper.CreateParameter("@DepositNo",SqlDbType.BigInt,8,ParameterDirection.Input,DepositNo),
					ModHelper.CreateParameter("@RefundOrderNo",SqlDbType.NVarChar,30,ParameterDirection.Input,RefundOrderNo),
					ModHelper.CreateParameter("@PaymentDate",SqlDbType.NVarChar,10,ParameterDirection.Input,PaymentDate),
					ModHelper.CreateParameter("@RefAuth",SqlDbType.NVarChar,5,ParameterDirection.Input,RefAuth),
					ModHelper.CreateParameter("@DateOfRefund",SqlDbType.NVarChar,10,ParameterDirection.Input,DateofRefund),
					ModHelper.CreateParameter("@ToWhom",SqlDbType.NVarChar,30,ParameterDirection.Input,ToWhom),
					ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode),					
					ModHelper.CreateParameter("@DPCode",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode),
					ModHelper.CreateParameter("@RefundAmt",SqlDbType.BigInt,8,ParameterDirection.Input,RefundAmt),
					ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1),
					ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2),					
					ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId),
					ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID)
				};
				// Runs the update procedure held in spDepositRefundUpt.
				int RowsAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, spDepositRefundUpt, sqlPara);
				// Same two-row success rule as the insert.
				if (RowsAffected == 2)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message, Ex);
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

        #region Employees

            #region GetEmployeesDetails
            /// <summary>
            /// Reads details for one token number bound as BigInt with size 15 and returns the
            /// reader for the caller to close.
            /// </summary>
            public SqlDataReader GetEmployeesDetails(long TokenNo)
            {
                try
                {
                    return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetEmployeesDetails",
                        ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,15,ParameterDirection.Input,TokenNo)
                        );
                }
                catch (Exception ex)
                {
                    // Wraps the error with the original kept as InnerException.
                    throw new Exception(ex.Message, ex);
                }
            }
            #endregion

        #endregion
		#endregion
	}
	#endregion
    }
