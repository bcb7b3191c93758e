/*
 * Wraps a set of stored procedures for unit codes, opening balances, ECS batch settlement dates,
 * financial years, RBI records, festivals and allotments, with one method per procedure on the
 * partial MasterDB class. Every method follows the same path: it stores a fresh SqlConnection
 * built from connectionString in the shared connection field, fills a SqlParameter array through
 * ModHelper.CreateParameter, passes both to SqlHelper with the procedure name, and disposes the
 * connection in finally. Read methods return the DataSet from ExecuteDataset. Write methods either
 * turn the affected-row count into a bool or discard it. Failures surface as a plain Exception
 * that keeps the original message and carries the original exception as InnerException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
	public partial class MasterDB
	{
		#region Unit Master

		/// <summary>
		/// Updates one unit row through UnitMasterUPT and reports success only when the procedure
		/// reports exactly one affected row.
		/// </summary>
		public bool UnitMasterUPT(string UnitCode, string DESC,String TOCode)
		{
			try
			{
				// The connection goes into the class field rather than a local so that the finally
				// block can reach it; each call overwrites whatever connection the field held
				// before.
				connection = new SqlConnection(connectionString);

				SqlParameter[] parameter = new SqlParameter[4];
				// UnitCode arrives as text but is typed SmallInt, so it must hold a whole number
				// from -32768 to 32767 for the command to run.
				parameter[0] = ModHelper.CreateParameter("@UnitCode",SqlDbType.SmallInt,4,ParameterDirection.Input,UnitCode);
				parameter[1] = ModHelper.CreateParameter("@Desc",SqlDbType.NVarChar,50,ParameterDirection.Input,DESC);
                parameter[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				// ExecuteNonQuery returns the rows affected as the procedure reports them; if the
				// procedure suppresses counts with SET NOCOUNT ON, SQL Server reports -1 instead.
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UnitMasterUPT", parameter);
				// The test is strict: a count of 1 gives true, while 0, 2 or -1 all give false, so
				// an update that touches two rows is reported as a failure.
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				// Rethrowing as System.Exception hides the SqlException type from callers, who
				// must read InnerException to get the error number or the server details.
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				// Disposal runs on success, on a false result and on an exception alike, so no
				// connection outlives the call.
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Deletes a unit by code within the scope given by TOCode; true only when exactly one row
        /// goes.
        /// </summary>
        public bool UnitMasterDEL(string UNITcode, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);

				SqlParameter[] parameter = new SqlParameter[2];
                // The code is sent as SmallInt, as in UnitMasterUPT, so both methods need the same
                // numeric form of the unit code.
                parameter[0] = ModHelper.CreateParameter("@UnitCode", SqlDbType.SmallInt, 4, ParameterDirection.Input, UNITcode);
                parameter[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UnitMasterDEL", parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}
		#endregion

		#region Opening Balance		
		/// <summary>
		/// Fetches the opening-balance rows for one TOCode as a DataSet.
		/// </summary>
		public DataSet GetDetailsOB(String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[1];
                parameter[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				// The DataSet is produced before the finally block disposes the connection, so the
				// caller gets a filled, disconnected result.
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDetailsOB",parameter);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Fetches DPCode descriptions. It takes no parameters, so it uses the ExecuteDataset
		/// overload without a parameter array and returns the same rows for every TOCode.
		/// </summary>
		public DataSet GetDPCodeDesc()
		{
			try
			{
				connection = new SqlConnection(connectionString);
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDPCodeDesc");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Deletes the opening balance for a DOCode, month and year within a TOCode. No DPCode is
        /// passed, so the match depends only on these four values.
        /// </summary>
        public bool DELETEDetailsOB(String DOCode, String Month, String Year, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[4];
				parameter[0] = ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode);
				// Month must fit TinyInt (0 to 255) and Year must fit SmallInt (up to 32767); for
				// example, "7" and "12" both pass, and "300" fails only for Month.
				parameter[1] = ModHelper.CreateParameter("@Month",SqlDbType.TinyInt,4,ParameterDirection.Input,Month);
				parameter[2] = ModHelper.CreateParameter("@Year",SqlDbType.SmallInt,4,ParameterDirection.Input,Year);
                parameter[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

				// True only for exactly one deleted row. If the procedure matches several rows for
				// one DOCode, month and year, the method returns false even though those rows are
				// gone.
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DELETEDetailsOB",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Changes the opening balance of one DPCode and DOCode for a month and year. Its parameter
        /// list is identical to InsertDetailsOB and only the procedure name differs, so a change to
        /// one list belongs in the other as well.
        /// </summary>
        public bool UpdateDetailsOB(String DPCode, String DOCode, String Month, String Year, Decimal OpenBal, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[6];
				// The procedure parameter is named @dpcode14, while the value sent is the DPCode
				// argument with room for up to 15 characters.
				parameter[0] = ModHelper.CreateParameter("@dpcode14",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode);
				parameter[1] = ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode);
				parameter[2] = ModHelper.CreateParameter("@Month",SqlDbType.TinyInt,4,ParameterDirection.Input,Month);
				parameter[3] = ModHelper.CreateParameter("@Year",SqlDbType.SmallInt,4,ParameterDirection.Input,Year);
				// OpenBal is a .NET Decimal, so the amount keeps its exact fractional digits up to
				// the point where the procedure column takes it.
				parameter[4] = ModHelper.CreateParameter("@OpenBalance",SqlDbType.Decimal,15,ParameterDirection.Input,OpenBal);
                parameter[5] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,ParameterDirection.Input,TOCode);

				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateDetailsOB",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Adds an opening-balance row using the same six inputs as UpdateDetailsOB. Exactly one
        /// inserted row gives true.
        /// </summary>
        public bool InsertDetailsOB(String DPCode, String DOCode, String Month, String Year, Decimal OpenBal, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[6];
				parameter[0] = ModHelper.CreateParameter("@dpcode14",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode);
				parameter[1] = ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode);
				parameter[2] = ModHelper.CreateParameter("@Month",SqlDbType.TinyInt,4,ParameterDirection.Input,Month);
				parameter[3] = ModHelper.CreateParameter("@Year",SqlDbType.SmallInt,4,ParameterDirection.Input,Year);
				parameter[4] = ModHelper.CreateParameter("@OpenBalance",SqlDbType.Decimal,15,ParameterDirection.Input,OpenBal);
                parameter[5] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertDetailsOB",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		#endregion
		
		#region ECS Settlement Date Updation

        /// <summary>
        /// Reads the credit details of one ECS batch, identified by a batch number of up to 11
        /// characters, within a TOCode.
        /// </summary>
        public DataSet ECSCreditDetailsGet(String ECSBatch, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[2];
				parameter[0] = ModHelper.CreateParameter("@ECSBatch",SqlDbType.NVarChar,11,ParameterDirection.Input,ECSBatch);
                parameter[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

				// As in GetDetailsOB, the result is complete before the connection is disposed.
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ECSCreditDetailsGet",parameter);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Sets a new settlement date for every credit row of a batch. The date travels as text of
        /// up to 10 characters, so its format is whatever the procedure parses.
        /// </summary>
        public bool UpdateDateECSCreditDetails(String BatchNo, String SetDate, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);

				SqlParameter[] parameter = new SqlParameter[3];
				parameter[0] = ModHelper.CreateParameter("@BatchNo",SqlDbType.NVarChar,11,ParameterDirection.Input,BatchNo);
				parameter[1] = ModHelper.CreateParameter("@NewSettlementDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SetDate);
                parameter[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateDateECSCreditDetails",parameter);
				// Unlike the single-row methods, any positive count passes: a batch of 3 rows
				// updated gives i = 3 and true, while 0 or -1 gives false.
				if (i >= 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Records batch totals and the new settlement date through ECSCreditDetailsUpt. It returns
        /// nothing and ignores the row count, so the caller learns of failure only through an
        /// exception.
        /// </summary>
        public void ECSCreditDetailsUpt(String BatchNo, String NewSetDate, String TotalRecords, String TotalAmount, String User, String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				
				SqlParameter[] parameter = new SqlParameter[6];
				parameter[0] = ModHelper.CreateParameter("@ECSBatch",SqlDbType.NVarChar,11,ParameterDirection.Input,BatchNo);
				// Date, record count and amount all go as text of up to 200 characters, so the
				// caller formats the numbers and the procedure does any conversion.
				parameter[1] = ModHelper.CreateParameter("@NewSettlementDate",SqlDbType.NVarChar,200,ParameterDirection.Input,NewSetDate);
				parameter[2] = ModHelper.CreateParameter("@TotalRecords",SqlDbType.NVarChar,200,ParameterDirection.Input,TotalRecords);
				parameter[3] = ModHelper.CreateParameter("@TotalAmount",SqlDbType.NVarChar,200,ParameterDirection.Input,TotalAmount);
				parameter[4] = ModHelper.CreateParameter("@User",SqlDbType.NVarChar,50,ParameterDirection.Input,User);
                parameter[5] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ECSCreditDetailsUpt",parameter);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Appends a history entry of the old and new date, the reason and the user for a batch. It
        /// is the only ECS call here without a TOCode parameter.
        /// </summary>
        public void ECSCreditHistoryINS(String BatchNo, String OldDate, String NewDate, String Reason, String User)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				
				SqlParameter[] parameter = new SqlParameter[5];
				parameter[0] = ModHelper.CreateParameter("@ECSBatch",SqlDbType.NVarChar,11,ParameterDirection.Input,BatchNo);
				parameter[1] = ModHelper.CreateParameter("@OldDate",SqlDbType.NVarChar,20,ParameterDirection.Input,OldDate);
				parameter[2] = ModHelper.CreateParameter("@NewDate",SqlDbType.NVarChar,20,ParameterDirection.Input,NewDate);
				// The reason can hold up to 800 characters, far more than any other text field in
				// this class.
				parameter[3] = ModHelper.CreateParameter("@Reason",SqlDbType.NVarChar,800,ParameterDirection.Input,Reason);
				parameter[4] = ModHelper.CreateParameter("@User",SqlDbType.NVarChar,50,ParameterDirection.Input,User);

				// The count is discarded, so a procedure that inserts nothing still returns
				// normally.
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ECSCreditHistoryINS",parameter);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}
		#endregion

		#region Financial Year Managing

		/// <summary>
		/// Lists financial years for management screens; with no parameters it returns the same
		/// data for every TOCode.
		/// </summary>
		public DataSet Fin_YearGetForManage()
		{
			try
			{
				connection = new SqlConnection(connectionString);
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Fin_YearGetForManage");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Adds a financial year of at most four characters. Any positive row count counts as
		/// success.
		/// </summary>
		public bool Fin_YearInsForManage(string Fin_Year)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[1];
				// The allotment methods send Fin_year with room for 9 characters, so a value
				// shaped for those calls may not fit here.
				parameter[0] = ModHelper.CreateParameter("@Fin_Year",SqlDbType.NVarChar,4,ParameterDirection.Input,Fin_Year);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Fin_YearInsForManage",parameter);
				if (i >= 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}
		#endregion

		#region   RBI
        /// <summary>
        /// Reads the RBI rows stored for one TOCode.
        /// </summary>
        public DataSet RBIContGet(String TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[1];
                parameter[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "RBIContGet",parameter);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Inserts an RBI row from eight text inputs, including the TOCode and an IFSC code of up
		/// to 11 characters. Success is one or more affected rows, so a procedure that also writes
		/// a second row still returns true.
		/// </summary>
		public bool RBIContIns(string ECSCODE, string USER_NO, string USER_NAME, string SPON_BBCOD, string USERACTNO, string LEDGERNO, string TOCode,string IFSCCODE)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[8];
				parameter[0] = ModHelper.CreateParameter("@ECSCODE",SqlDbType.NVarChar,5,ParameterDirection.Input,ECSCODE);
				// USER_NO and SPON_BBCOD are VarChar, which is non-Unicode, while the other fields
				// are NVarChar; characters outside the database code page may not survive in those
				// two.
				parameter[1] = ModHelper.CreateParameter("@USER_NO",SqlDbType.VarChar,7,ParameterDirection.Input,USER_NO);
				parameter[2] = ModHelper.CreateParameter("@USER_NAME",SqlDbType.NVarChar,40,ParameterDirection.Input,USER_NAME);
				parameter[3] = ModHelper.CreateParameter("@SPON_BBCOD",SqlDbType.VarChar,9,ParameterDirection.Input,SPON_BBCOD);
				parameter[4] = ModHelper.CreateParameter("@USERACTNO",SqlDbType.NVarChar,15,ParameterDirection.Input,USERACTNO);
				parameter[5] = ModHelper.CreateParameter("@LEDGERNO",SqlDbType.NVarChar,4,ParameterDirection.Input,LEDGERNO);
				parameter[6] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,ParameterDirection.Input,TOCode);
				parameter[7] = ModHelper.CreateParameter("@ifsccode",SqlDbType.NVarChar,11,ParameterDirection.Input,IFSCCODE);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RBIContIns",parameter);
				if (i >= 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}
		#endregion

		#region Festival 

		/// <summary>
		/// Inserts a festival from a code of up to 2 characters, a name of up to 25 and a date as
		/// text of up to 10. Only exactly one inserted row gives true.
		/// </summary>
		public bool FestivalIns(string festivalcode, string festivalname, string festivaldate)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[3];
				parameter[0] = ModHelper.CreateParameter("@festivalcode",SqlDbType.NVarChar,2,ParameterDirection.Input,festivalcode);
				parameter[1] = ModHelper.CreateParameter("@festivalname",SqlDbType.NVarChar,25,ParameterDirection.Input,festivalname);
				parameter[2] = ModHelper.CreateParameter("@festivaldate",SqlDbType.NVarChar,10,ParameterDirection.Input,festivaldate);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "FestivalIns",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Updates a festival with the same three parameters as FestivalIns; the code selects the
		/// row, and a code that matches nothing yields false.
		/// </summary>
		public bool FestivalUpt(string festivalcode, string festivalname, string festivaldate)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[3];
				parameter[0] = ModHelper.CreateParameter("@festivalcode",SqlDbType.NVarChar,2,ParameterDirection.Input,festivalcode);
				parameter[1] = ModHelper.CreateParameter("@festivalname",SqlDbType.NVarChar,25,ParameterDirection.Input,festivalname);
				parameter[2] = ModHelper.CreateParameter("@festivaldate",SqlDbType.NVarChar,10,ParameterDirection.Input,festivaldate);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "FestivalUpt",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Returns every festival; no filter or TOCode is applied.
		/// </summary>
		public DataSet FestivalGet()
		{
			try
			{
				connection = new SqlConnection(connectionString);
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "FestivalGet");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Deletes a festival by its two-character code; true only when exactly one row is removed.
		/// </summary>
		public bool FestivalDel(string FestivalCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[1];
				parameter[0] = ModHelper.CreateParameter("@FestivalCode",SqlDbType.NVarChar,2,ParameterDirection.Input,FestivalCode);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "FestivalDel",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}
		#endregion

		#region DA Allotment
		/// <summary>
		/// Inserts an allotment row from 21 inputs: the DOCode, DPCode and financial-year key, the
		/// sanctioned, quarterly, revised and released amounts, the bill type, the GO details, the
		/// authoriser and the TOCode. Exactly one inserted row gives true.
		/// </summary>
		public bool DoAllotmentMasIns(string Docode, string Dpcode, string Fin_year,long Amt_sanc, long Quarter1, long Quarter2, long Quarter3, long Quarter4, long Revised, long Fma, long rele1, long rele2, long rele3, long rele4, string BillType, long Addl_allot, long reserv15per, string gonumber, string govaliddate,string authorisedby, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[21];
				parameter[0] = ModHelper.CreateParameter("@Docode",SqlDbType.NVarChar,5,ParameterDirection.Input,Docode);
				parameter[1] = ModHelper.CreateParameter("@Dpcode",SqlDbType.NVarChar,15,ParameterDirection.Input,Dpcode);
				// Fin_year allows 9 characters here, against 4 in Fin_YearInsForManage.
				parameter[2] = ModHelper.CreateParameter("@Fin_year",SqlDbType.NVarChar,9,ParameterDirection.Input,Fin_year);
				// Amounts are long and sent as BigInt, so they are whole numbers and any fraction
				// must be dropped or scaled before the call.
				parameter[3] = ModHelper.CreateParameter("@Amt_sanc",SqlDbType.BigInt,8,ParameterDirection.Input,Amt_sanc);
				parameter[4] = ModHelper.CreateParameter("@Quarter1",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter1);
				parameter[5] = ModHelper.CreateParameter("@Quarter2",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter2);
				parameter[6] = ModHelper.CreateParameter("@Quarter3",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter3);
				parameter[7] = ModHelper.CreateParameter("@Quarter4",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter4);
				parameter[8] = ModHelper.CreateParameter("@Revised",SqlDbType.BigInt,8,ParameterDirection.Input,Revised);
				parameter[9] = ModHelper.CreateParameter("@Fma",SqlDbType.BigInt,8,ParameterDirection.Input,Fma);
				parameter[10] = ModHelper.CreateParameter("@rele1",SqlDbType.BigInt,8,ParameterDirection.Input,rele1);
				parameter[11] = ModHelper.CreateParameter("@rele2",SqlDbType.BigInt,8,ParameterDirection.Input,rele2);
				parameter[12] = ModHelper.CreateParameter("@rele3",SqlDbType.BigInt,8,ParameterDirection.Input,rele3);
				parameter[13] = ModHelper.CreateParameter("@rele4",SqlDbType.BigInt,8,ParameterDirection.Input,rele4);
				parameter[14] = ModHelper.CreateParameter("@BillType",SqlDbType.NVarChar,2,ParameterDirection.Input,BillType);
				parameter[15] = ModHelper.CreateParameter("@Addl_allot" ,SqlDbType.BigInt,8,ParameterDirection.Input,Addl_allot);
				parameter[16] = ModHelper.CreateParameter("@reserv15per",SqlDbType.NVarChar,20,ParameterDirection.Input,reserv15per);
				parameter[17] = ModHelper.CreateParameter("@gonumber",SqlDbType.NVarChar,50,ParameterDirection.Input,gonumber);
				parameter[18] = ModHelper.CreateParameter("@govaliddate",SqlDbType.NVarChar,10,ParameterDirection.Input,govaliddate);
				parameter[19] = ModHelper.CreateParameter("@authorisedby",SqlDbType.NVarChar,50,ParameterDirection.Input,authorisedby);
                parameter[20] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				// The parameter array is positional, but SqlHelper binds by the @ names, so the
				// order only needs to stay consistent with the array indexes.
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoAllotmentMasIns",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Updates an allotment row with a parameter list identical to DoAllotmentMasIns; only the
		/// procedure name differs, so the two lists must change together.
		/// </summary>
		public bool DoAllotmentMasUpt(string Docode, string Dpcode, string Fin_year,long Amt_sanc, long Quarter1, long Quarter2, long Quarter3, long Quarter4, long Revised, long Fma, long rele1, long rele2, long rele3, long rele4, string BillType, long Addl_allot, long reserv15per, string gonumber, string govaliddate,string authorisedby, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[21];
				parameter[0] = ModHelper.CreateParameter("@Docode",SqlDbType.NVarChar,5,ParameterDirection.Input,Docode);
				parameter[1] = ModHelper.CreateParameter("@Dpcode",SqlDbType.NVarChar,15,ParameterDirection.Input,Dpcode);
				parameter[2] = ModHelper.CreateParameter("@Fin_year",SqlDbType.NVarChar,9,ParameterDirection.Input,Fin_year);
				parameter[3] = ModHelper.CreateParameter("@Amt_sanc",SqlDbType.BigInt,8,ParameterDirection.Input,Amt_sanc);
				parameter[4] = ModHelper.CreateParameter("@Quarter1",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter1);
				parameter[5] = ModHelper.CreateParameter("@Quarter2",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter2);
				parameter[6] = ModHelper.CreateParameter("@Quarter3",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter3);
				parameter[7] = ModHelper.CreateParameter("@Quarter4",SqlDbType.BigInt,8,ParameterDirection.Input,Quarter4);
				parameter[8] = ModHelper.CreateParameter("@Revised",SqlDbType.BigInt,8,ParameterDirection.Input,Revised);
				parameter[9] = ModHelper.CreateParameter("@Fma",SqlDbType.BigInt,8,ParameterDirection.Input,Fma);
				parameter[10] = ModHelper.CreateParameter("@rele1",SqlDbType.BigInt,8,ParameterDirection.Input,rele1);
				parameter[11] = ModHelper.CreateParameter("@rele2",SqlDbType.BigInt,8,ParameterDirection.Input,rele2);
				parameter[12] = ModHelper.CreateParameter("@rele3",SqlDbType.BigInt,8,ParameterDirection.Input,rele3);
				parameter[13] = ModHelper.CreateParameter("@rele4",SqlDbType.BigInt,8,ParameterDirection.Input,rele4);
				parameter[14] = ModHelper.CreateParameter("@BillType",SqlDbType.NVarChar,2,ParameterDirection.Input,BillType);
				parameter[15] = ModHelper.CreateParameter("@Addl_allot" ,SqlDbType.BigInt,8,ParameterDirection.Input,Addl_allot);
				parameter[16] = ModHelper.CreateParameter("@reserv15per",SqlDbType.NVarChar,20,ParameterDirection.Input,reserv15per);
				parameter[17] = ModHelper.CreateParameter("@gonumber",SqlDbType.NVarChar,50,ParameterDirection.Input,gonumber);
				parameter[18] = ModHelper.CreateParameter("@govaliddate",SqlDbType.NVarChar,10,ParameterDirection.Input,govaliddate);
				parameter[19] = ModHelper.CreateParameter("@authorisedby",SqlDbType.NVarChar,50,ParameterDirection.Input,authorisedby);
                parameter[20] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				// Exactly one updated row gives true. An allotment that matches no row, or
				// several, gives false without an exception.
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoAllotmentMasUpt",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Reads the allotment rows for one TOCode as a DataSet.
        /// </summary>
        public DataSet DoAllotmentMasGet(string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[1];
                parameter[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DoAllotmentMasGet",parameter);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

        /// <summary>
        /// Deletes the allotment identified by DOCode, DPCode and financial year within a TOCode;
        /// true only for exactly one removed row.
        /// </summary>
        public bool DoAllotmentMasDel(string DOCODE, string DPCode, string Fin_year, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] parameter = new SqlParameter[4];
				parameter[0] = ModHelper.CreateParameter("@DOCODE",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCODE);
				// The parameter names here are upper case (@DOCODE, @DPCODE), unlike the insert
				// and update calls, and each must match the procedure's own declaration.
				parameter[1] = ModHelper.CreateParameter("@DPCODE",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode);
				parameter[2] = ModHelper.CreateParameter("@fin_year",SqlDbType.NVarChar,15,ParameterDirection.Input,Fin_year);
                parameter[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, TOCode);
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoAllotmentMasDel",parameter);
				if (i == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}
		#endregion
	}
}
