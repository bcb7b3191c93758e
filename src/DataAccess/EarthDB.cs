/*
 * Wraps SQL Server stored procedures for vouchers, rent, water, electricity, telephone, marriage
 * loan and advance records. Each data method binds any arguments to named, typed parameters built
 * by ModHelper.CreateParameter and runs one procedure through SqlHelper. Most methods create a
 * fresh connection in the shared connection field and dispose it in finally. Others return a live
 * SqlDataReader from a SqlHelper overload that takes no connection, and the check methods open a
 * reader, test for a first row and close it. Insert and update methods turn the returned row count
 * into a bool by comparing it with a fixed expected count. Failures are rethrown as
 * ApplicationException with only the message, rethrown as Exception with the original kept as
 * inner exception, or in GetRentForOffice swallowed and turned into "0".
 */
using System; 
using System.Data; 
using System.Data.SqlClient; 
using bravoDor.DataAccess;

namespace bravoDor.DataAccess 
{

	/// <summary>
	/// Holds one connection string for its whole lifetime, read once when constructed. No method
	/// here opens a connection itself: each one either hands a new SqlConnection to SqlHelper along
	/// with the procedure name and parameters, or uses the SqlHelper overloads that take no
	/// connection at all.
	/// </summary>
	public class EarthDB
	{		
		/// <summary>
		/// Copied from SqlHelper.GetConnectionString in the constructor and used to build a new
		/// SqlConnection in each method that needs one. The reader-returning and check methods
		/// never read it.
		/// </summary>
		private string connectionString;
		/// <summary>
		/// Reassigned at the start of every connection-based method and disposed in that method's
		/// finally block. Between calls it therefore refers to an already disposed connection, and
		/// it carries no usable state from one call to the next.
		/// </summary>
		private SqlConnection connection;
		
		/// <summary>
		/// Reads the connection string a single time. Because the string is stored in a field, a
		/// later change to what GetConnectionString yields does not reach an instance that already
		/// exists.
		/// </summary>
		public EarthDB() 
		{
			connectionString = SqlHelper.GetConnectionString;			
		}

		// Function Name        : DisplayVouchers
		// Purpose              : To Display Vouchers
		// Arguments            : TokenNo
		// Return Values        : Datatable

		public DataTable DisplayVouchers(long TokenNo)
		{
			// Runs Displayconvouchers for one token and returns the first table of the resulting
			// DataSet. The DataTable stays usable after the connection is disposed in finally,
			// because a DataSet holds its rows in memory rather than reading them from the open
			// connection.
			try
			{
				connection = new SqlConnection(connectionString);	
				// The BigInt parameter is given size 8, matching the eight bytes of a C# long, so
				// any TokenNo value fits.
				SqlParameter [] prmDispVouchers  ={
												 ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
												 };
				// Tables[0] expects the procedure to return at least one result set. If none comes
				// back, the index throws, and the catch below rethrows that failure as an
				// ApplicationException.
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"Displayconvouchers", prmDispVouchers).Tables[0];
			}
			catch (Exception ex)
			{
				// Only the message survives here. The new ApplicationException has no inner
				// exception, so the original exception type and stack trace do not reach the
				// caller; the methods that throw Exception(ex.Message, ex) keep them instead.
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				// Disposes the connection held in the field whether the procedure succeeded or
				// threw. The null test covers the case where no connection was ever assigned to
				// this instance.
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : InsertVouchers
		// Purpose              : To Insert Vouchers
		// Arguments            : TokenNo, Amount, Voucherno, OfficeName
		// Return Values        : None

		public void InsertVouchers(long TokenNo, long Amount, string Voucherno,string OfficeName)
		{
			// Sends the token, voucher number, amount and office name to Insertconvouchers. The
			// count returned by ExecuteNonQuery is discarded, so the only sign of success is that
			// no exception was raised.
			try
			{
				connection = new SqlConnection(connectionString);	
				// Amount travels as BigInt from a C# long, so only whole values can be stored.
				// VoucherNo is VarChar(50), a non-Unicode type, while OfficeName is NVarChar(100),
				// a Unicode type.
				SqlParameter [] prmInsVouchers  ={
												 ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo),
												 ModHelper.CreateParameter("@VoucherNo", SqlDbType.VarChar, 50, ParameterDirection.Input, Voucherno),
												 ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount),
												 ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 100 , ParameterDirection.Input,OfficeName)
												 };
				// The return value of ExecuteNonQuery is not read, so unlike RentIns this call
				// does not compare it with an expected row count.
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"Insertconvouchers", prmInsVouchers );
				
			}
			catch (Exception ex)
			{
				// Rewraps with the message only, as in DisplayVouchers.
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : DeleteVouchers
		// Purpose              : To Delete Vouchers
		// Arguments            : TokenNo, VoucherId
		// Return Values        : None

		public void DeleteVouchers(long TokenNo, long VoucherId)
		{
			// Removes one voucher identified by the pair TokenNo and VoucherId through
			// Deleteconvouchers. Like InsertVouchers, it returns nothing and does not look at how
			// many rows were affected, so deleting a voucher that does not exist still returns
			// normally.
			try
			{
				connection = new SqlConnection(connectionString);	
				SqlParameter [] prmInsVouchers  ={
												 ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo),
												 ModHelper.CreateParameter("@VoucherId", SqlDbType.BigInt, 8, ParameterDirection.Input, VoucherId)
												 };
				// Both parameters are BigInt, so the procedure receives the token and voucher id
				// with their full C# long range.
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"Deleteconvouchers", prmInsVouchers );
				
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : GetOfficeCode
		// Purpose              : To Get Office Code 
		// Arguments            : None
		// Return Values        : SqlDataReader

		public SqlDataReader  GetOfficeCode()
		{
			// Calls the SqlHelper overload that takes no connection, so this class neither creates
			// nor disposes the connection behind the reader. The caller owns the returned reader
			// and should close it. There is no try block, so errors reach the caller unwrapped.
			return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetOfficeCode");
		}

		// Function Name        : RentIns
		// Purpose              : To save the details
		// Arguments            : TokenNo,OfficeCode,MonthFrom,YearFrom,MonthTo,YearTo,Itax,rentamt,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean

		public bool RentIns(long TokenNo, string OfficeCode, int MonthFrom, int YearFrom, int MonthTo, int YearTo, int Itax, int  rentamt, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			
			// Saves one rent claim for a token. It sends the office, the from and to month-year
			// period, Itax, rentamt, billSub1, billSub2 and the user type and id to the RentIns
			// procedure.
			try
			{
				connection = new SqlConnection(connectionString);
				// The array is sized to exactly the twelve parameters filled below. Adding a
				// parameter means raising this size and giving the new entry the next free index.
				SqlParameter[] prmRentIns = new SqlParameter[12];
				prmRentIns[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmRentIns[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmRentIns[2] = ModHelper.CreateParameter("@MonthFrom", SqlDbType.Int, 4, ParameterDirection.Input, MonthFrom);
				prmRentIns[3] = ModHelper.CreateParameter("@YearFrom", SqlDbType.Int, 4, ParameterDirection.Input, YearFrom);
				prmRentIns[4] = ModHelper.CreateParameter("@MonthTo", SqlDbType.Int, 4, ParameterDirection.Input, MonthTo);
				prmRentIns[5] = ModHelper.CreateParameter("@YearTo", SqlDbType.Int, 4, ParameterDirection.Input, YearTo);
				prmRentIns[6] = ModHelper.CreateParameter("@ITax", SqlDbType.Int, 4, ParameterDirection.Input, Itax);
				prmRentIns[7] = ModHelper.CreateParameter("@rentamt", SqlDbType.Int, 4, ParameterDirection.Input, rentamt);
				prmRentIns[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmRentIns[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				// UserTypeId is a C# short but is sent as TinyInt, so only values from 0 to 255
				// fit that SQL type.
				prmRentIns[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmRentIns[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				// The int returned by SqlHelper.ExecuteNonQuery is treated as the number of rows
				// the procedure affected.
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"RentIns", prmRentIns);
				// Success needs exactly two affected rows. For example, i = 1 or i = 3 gives false
				// even though no exception was raised, and only i = 2 gives true.
				if(i==2)
					return true;
				else
					return false;
			}
			catch (Exception ex)
			{
				// Unlike the voucher methods, this wrapper keeps the original exception as
				// InnerException, so its type and stack trace still reach the caller.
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

		// Function Name        : RentUpt
		// Purpose              : To update 
		// Arguments            : TokenNo,OfficeCode,MonthFrom,YearFrom,MonthTo,YearTo,Itax,rentamt,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean

		public bool RentUpt(long TokenNo, string OfficeCode, int MonthFrom, int YearFrom, int MonthTo, int YearTo, int Itax, int rentamt, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			
			// Mirrors RentIns parameter for parameter and calls the RentUpt procedure instead.
			// Both methods bind by parameter name and SQL type, so a change to one procedure's
			// signature needs the matching change here and usually in RentIns too.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmRentUpt = new SqlParameter[12];
				prmRentUpt[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmRentUpt[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmRentUpt[2] = ModHelper.CreateParameter("@MonthFrom", SqlDbType.Int, 4, ParameterDirection.Input, MonthFrom);
				prmRentUpt[3] = ModHelper.CreateParameter("@YearFrom", SqlDbType.Int, 4, ParameterDirection.Input, YearFrom);
				prmRentUpt[4] = ModHelper.CreateParameter("@MonthTo", SqlDbType.Int, 4, ParameterDirection.Input, MonthTo);
				prmRentUpt[5] = ModHelper.CreateParameter("@YearTo", SqlDbType.Int, 4, ParameterDirection.Input, YearTo);
				prmRentUpt[6] = ModHelper.CreateParameter("@ITax", SqlDbType.Int, 4, ParameterDirection.Input, Itax);
				prmRentUpt[7] = ModHelper.CreateParameter("@rentamt", SqlDbType.Int, 4, ParameterDirection.Input, rentamt);
				prmRentUpt[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmRentUpt[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmRentUpt[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmRentUpt[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				// Same rule as RentIns: the result is true only when the count is exactly 2.
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"RentUpt", prmRentUpt);
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : RentCheck
		// Purpose              : To check the values
		// Arguments            : OfficeCode, MonthFrom,YearFrom, MonthTo,YearTo
		// Return Values        : Boolean

		public bool RentCheck(string OfficeCode, int MonthFrom, int YearFrom, int MonthTo, int YearTo)
		{
			// Declared outside try so finally can close it even when Read throws. It stays null if
			// ExecuteReader itself fails, which is why finally tests it before calling Close.
			SqlDataReader RentCheckReader = null;
			try
			{
				// Five inputs describe the office and the month-year range to test. No token is
				// sent, so the outcome depends only on the office and the period given.
				SqlParameter[] prmRentCheck = new SqlParameter[5];
				prmRentCheck[0] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmRentCheck[1] = ModHelper.CreateParameter("@MonthFrom", SqlDbType.Int, 4, ParameterDirection.Input, MonthFrom);
				prmRentCheck[2] = ModHelper.CreateParameter("@YearFrom", SqlDbType.Int, 4, ParameterDirection.Input, YearFrom);
				prmRentCheck[3] = ModHelper.CreateParameter("@MonthTo", SqlDbType.Int, 4, ParameterDirection.Input, MonthTo);
				prmRentCheck[4] = ModHelper.CreateParameter("@YearTo", SqlDbType.Int, 4, ParameterDirection.Input, YearTo);
				RentCheckReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"RentCheck", prmRentCheck);

				// A single row from RentCheck returns false and an empty result returns true, so
				// true means no row matched the office and month-year range. The reader is
				// closed in finally, which releases its connection.
				if (RentCheckReader.Read())
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (RentCheckReader != null)
				{
					RentCheckReader.Close();
				}
			}
		}

		// Function Name        : RentGet
		// Purpose              : To Retrieve the details
		// Arguments            : tokenNo
		// Return Values        : SqlDataReader
		
		public SqlDataReader RentGet(long tokenNo)
		{			
			// Returns the open reader straight from the RentGet procedure. Nothing here closes it,
			// so the caller must read and close it. The try block only rewraps errors raised while
			// starting the query.
			try
			{
				SqlParameter [] prmRentGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo)
											};
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "RentGet", prmRentGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : GetRentForOffice
		// Purpose              : To Get Rent  
		// Arguments            : Office code
		// Return Values        : Rent as string, "0" when none

		public string GetRentForOffice(string OfficeCode)
		{
			// Returns the scalar result of GetRentForOffice as text. It falls back to "0" both
			// when no value comes back and when anything throws, so a failed query and a missing
			// rent produce the same answer.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter [] prmGetRentForOffice  ={
												 ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode)
											 };
				object o= SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,"GetRentForOffice", prmGetRentForOffice);
				// A null scalar means the procedure produced no value. Any non-null value, numeric
				// or not, is passed through ToString unchanged.
				if(o!=null) return o.ToString();
				else return "0";
			}
			catch(Exception)
			{
				// Every exception, including a connection failure, is swallowed and reported as
				// "0". The finally block still disposes the connection afterwards.
				return "0";
			}
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}
		}

		// Function Name        : GetOfficeName
		// Purpose              : To Get Office Name Based on TOCode 
		// Arguments            : TOCode
		// Return Values        : Office name, empty when none

		public string GetOfficeName(string TOCode)
		{
			object o= new object();
			// Looks up a name for a TOCode sent as VarChar(4). The scalar is read inside try but
			// converted only after finally has disposed the connection, which works because the
			// value is already held in memory by then.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter [] prmGetOfficeName  ={
													 ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode)
												 };
		         o=	SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,"GetOfficeName",prmGetOfficeName  );
			}
			catch (Exception ex)
			{
				// Errors are rethrown with the message only, so this method does not fall back to
				// a default value the way GetRentForOffice does.
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

			// A null scalar, meaning nothing matched the code, becomes an empty string rather than
			// null.
			if(o!=null)
				return o.ToString();
			else
				return "";
		}

		// Function Name        : GetTeleDeptlist
		// Purpose              : To Get Telephone Dept Code Values  
		// Arguments            : DOCode, TOCode
		// Return Values        : Datatable

		public DataTable GetTeleDeptlist(string DOCode, string TOCode)
		{
			// Sends DOCode as NVarChar(5) and TOCode as NVarChar(4) to GetTeleDeptlist and returns
			// the first table. GetWaterDeptlist, GetEBDeptlist and GetDeptlist follow the same
			// shape and differ only in the procedure they call.
			try
			{
				connection = new SqlConnection(connectionString);	
				SqlParameter [] prmGetTeleDeptlist  ={
														 ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
														 ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
											 };
				// As in DisplayVouchers, a result with no tables makes Tables[0] throw, and that
				// failure is rewrapped below.
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"GetTeleDeptlist", prmGetTeleDeptlist  ).Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : GetWaterDeptlist
		// Purpose              : To Get Water Dept Code Values  
		// Arguments            : DOCode, TOCode
		// Return Values        : Datatable

		public DataTable GetWaterDeptlist(string DOCode, string TOCode)
		{
			// Same DOCode and TOCode lookup as GetTeleDeptlist, run against the GetWaterDeptlist
			// procedure.
			try
			{
				connection = new SqlConnection(connectionString);	
				SqlParameter [] prmGetWaterDeptlist  ={
														 ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
														 ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
											 };
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"GetWaterDeptlist", prmGetWaterDeptlist ).Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : GetEBDeptlist
		// Purpose              : To Get Electricity Dept Code Values  
		// Arguments            : DOCode, TOCode
		// Return Values        : Datatable

		public DataTable GetEBDeptlist(string DOCode, string TOCode)
		{
			// Same DOCode and TOCode lookup, run against the GetEBDeptlist procedure.
			try
			{
				connection = new SqlConnection(connectionString);	
				SqlParameter [] prmGetWaterDeptlist  ={
														 ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
														 ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
											 };
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"GetEBDeptlist", prmGetWaterDeptlist  ).Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : GetDeptlist
		// Purpose              : To Get Rent Dept Details 
		// Arguments            : DOCode, TOCode
		// Return Values        : Datatable

		public DataTable GetDeptlist(string DOCode, string TOCode)
		{
			// The method name and the procedure name differ: this method calls GetRentDeptlist.
			try
			{
				connection = new SqlConnection(connectionString);	
				SqlParameter [] prmGetDeptlist  ={
														 ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
														 ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
											 };
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"GetRentDeptlist", prmGetDeptlist  ).Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : DeptGet
		// Purpose              : To Retrieve the details
		// Arguments            : DepartmentCode
		// Return Values        : SqlDataReader

		public SqlDataReader DeptGet(string DepartmentCode)
		{
			// Looks up one department by a code of up to four characters and hands back the open
			// reader, which the caller must close.
			try
			{
				SqlParameter [] prmDeptGet  ={
												 ModHelper.CreateParameter("@DepartmentCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, DepartmentCode)
											 };
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DeptGet", prmDeptGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : GetDept
		// Purpose              : To Get Department Main Codes 
		// Arguments            : None
		// Return Values        : SqlDataReader

		public SqlDataReader GetDept()
		{
			
			// Runs GetDeptMainCode with no parameters. Unlike GetOfficeCode, it rewraps errors
			// with the original exception kept as inner exception.
			try
			{			
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetDeptMainCode");
			}
			catch(Exception e)
			{	
				throw new Exception(e.Message, e);
			}
		}

		// Function Name        : GetWaterOfficeCode
		// Purpose              : To Get Water Office Details 
		// Arguments            : OfficeCode
		// Return Values        : SqlDataReader

		public SqlDataReader  GetWaterOfficeCode(string OfficeCode)
		{
			// Returns an open reader for one office code from GetWaterOfficeCode. OfficeCode is
			// NVarChar(11) here, the same as in the rent and water save methods.
			try
			{			
				SqlParameter [] prmGetWaterOfficeCode  ={
													 ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode)
												 };
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetWaterOfficeCode", prmGetWaterOfficeCode );
			}
			catch(Exception ex)
			{	
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : WaterIns
		// Purpose              : To save the details
		// Arguments            : TokenNo,OfficeCode,MeterNo,PaidMonth,PaidYear,PreviousReading,CurrentReading,BillDate,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean
		
		public bool WaterIns(long TokenNo, string OfficeCode,  string MeterNo,  int PaidMonth,  int PaidYear, int PreviousReading,   int CurrentReading, string BillDate,  string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			
			// Saves one water claim. It sends the meter number, paid month and year, previous and
			// current readings and the bill date, plus billSub1, billSub2 and the same user fields
			// as the rent methods.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmWaterIns = new SqlParameter[12];
				prmWaterIns[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmWaterIns[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmWaterIns[2] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmWaterIns[3] = ModHelper.CreateParameter("@PaidMonth", SqlDbType.Int, 4, ParameterDirection.Input, PaidMonth);
				prmWaterIns[4] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				// Readings are sent as Int here, while the telephone methods send their readings
				// as BigInt.
				prmWaterIns[5] = ModHelper.CreateParameter("@PreviousReading", SqlDbType.Int, 4, ParameterDirection.Input, PreviousReading);
				prmWaterIns[6] = ModHelper.CreateParameter("@CurrentReading", SqlDbType.Int, 4, ParameterDirection.Input, CurrentReading);
				// BillDate is passed as an NVarChar string of at most ten characters rather than
				// as a date type, so its format is left to the procedure to read.
				prmWaterIns[7] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmWaterIns[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmWaterIns[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmWaterIns[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmWaterIns[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"WaterIns", prmWaterIns);
				// As with RentIns, true only when exactly two rows are affected.
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : WaterUpt
		// Purpose              : To Update the details
		// Arguments            : TokenNo,OfficeCode,MeterNo,PaidMonth,PaidYear,PreviousReading,CurrentReading,BillDate,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean

		public bool WaterUpt(long TokenNo, string OfficeCode,  string MeterNo,  int PaidMonth,  int PaidYear, int PreviousReading,   int CurrentReading, string BillDate,  string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			
			// Uses the same parameter list as WaterIns and sends it to WaterUpt. Keep the two
			// lists in step when either procedure changes.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmWUpt = new SqlParameter[12];
				prmWUpt[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmWUpt[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmWUpt[2] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmWUpt[3] = ModHelper.CreateParameter("@PaidMonth", SqlDbType.Int, 4, ParameterDirection.Input, PaidMonth);
				prmWUpt[4] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmWUpt[5] = ModHelper.CreateParameter("@PreviousReading", SqlDbType.Int, 4, ParameterDirection.Input, PreviousReading);
				prmWUpt[6] = ModHelper.CreateParameter("@CurrentReading", SqlDbType.Int, 4, ParameterDirection.Input, CurrentReading);
				prmWUpt[7] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmWUpt[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmWUpt[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmWUpt[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmWUpt[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"WaterUpt", prmWUpt);
				// Exactly two affected rows count as success; any other count returns false.
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : WaterGet
		// Purpose              : To Retrieve the details
		// Arguments            : TokenNo
		// Return Values        : SqlDataReader
		
		public SqlDataReader WaterGet(long tokenNo)
		{			
			// Returns the open reader from WaterGet for one token. The caller reads it and must
			// close it.
			try
			{
				SqlParameter [] prmWGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo)
											};
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "WaterGet", prmWGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : WaterCheck
		// Purpose              : To check the values
		// Arguments            : OfficeCode, MeterNo,PaidMonth,PaidYear,BillDate
		// Return Values        : Boolean

		public bool WaterCheck(string OfficeCode, string MeterNo, int PaidMonth, int PaidYear, string BillDate)
		{
			// Works like RentCheck: any returned row makes the result false, an empty result makes
			// it true, and the reader is closed in finally.
			SqlDataReader WCheckReader = null;
			try
			{
				SqlParameter[] prmWCheck = new SqlParameter[5];
				prmWCheck[0] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmWCheck[1] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmWCheck[2] = ModHelper.CreateParameter("@PaidMonth", SqlDbType.Int, 4, ParameterDirection.Input, PaidMonth);
				prmWCheck[3] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmWCheck[4] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				WCheckReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"WaterCheck", prmWCheck);

				// Only the presence of a first row matters. Its column values are never read.
				if (WCheckReader.Read())
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (WCheckReader != null)
				{
					WCheckReader.Close();
				}
			}
		}

		// Function Name        : GetPAOSTO
		// Purpose              : To Get PAOSTO  Details 
		// Arguments            : TOCode
		// Return Values        : SqlDataReader

		public SqlDataReader GetPAOSTO(string TOCode)
		{
			// Returns an open reader for one TOCode. The one-element array is filled by index
			// instead of an initializer, which has the same effect.
			try
			{
				SqlParameter[] prmWaterGetPAOSTO = new SqlParameter[1];
				prmWaterGetPAOSTO[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,TOCode);
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetPAOSTO",prmWaterGetPAOSTO);
			}
			catch(Exception ex)
			{	
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : GetEBRates
		// Purpose              : To Retrieve the Rates
		// Arguments            : None
		// Return Values        : Datatable

		public DataTable GetEBRates()
		{
			// Runs GetEBUnitRate with no parameters and returns its first table. The connection is
			// disposed afterwards, and the table stays readable because its rows are already in
			// memory.
			try
			{
				connection = new SqlConnection(connectionString);	
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"GetEBUnitRate").Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : GetElectricityOfficeCode
		// Purpose              : To Get Electricity Office Details 
		// Arguments            : OfficeCode
		// Return Values        : SqlDataReader

		public SqlDataReader  GetElectricityOfficeCode(string OfficeCode)
		{
			// Returns an open reader for one office code from GetElectricityOfficeCode. The caller
			// must close it.
			try
			{			
				SqlParameter [] prmOE  ={
													 ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode)
												 };
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetElectricityOfficeCode", prmOE );
			}
			catch(Exception ex)
			{	
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : ElectricityIns
		// Purpose              : To save the details
		// Arguments            : TokenNo,OfficeCode,FromMonth,ToMonth,PaidYear,PreviousReading,CurrentReading,BillDate,MeterNo,billSub1,billSub2,UserTypeId,UserID,DeptCode,Amount
		// Return Values        : Boolean

		public bool ElectricityIns(long TokenNo, string OfficeCode, int FromMonth, int ToMonth, int PaidYear, int PreviousReading, 
			int CurrentReading, string BillDate,  string MeterNo, string billSub1, string billSub2, short UserTypeId, string UserID, string DeptCode, double Amount)
		{
			
			// Saves one electricity claim covering FromMonth to ToMonth of PaidYear. It sends the
			// readings, bill date, meter number, DeptCode and Amount in addition to the bill and
			// user fields shared with the other claim methods.
			try
			{
				connection = new SqlConnection(connectionString);
				// Fifteen slots, one per argument. For a stored procedure call, parameters are
				// matched by name, so the index order only has to stay consistent within this
				// array.
				SqlParameter[] prmEBIns = new SqlParameter[15];
				prmEBIns[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
				prmEBIns[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmEBIns[2] = ModHelper.CreateParameter("@FromMonth", SqlDbType.Int, 4, ParameterDirection.Input, FromMonth);
				prmEBIns[3] = ModHelper.CreateParameter("@ToMonth", SqlDbType.Int, 4, ParameterDirection.Input, ToMonth);
				prmEBIns[4] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmEBIns[5] = ModHelper.CreateParameter("@PreviousReading", SqlDbType.Int, 4, ParameterDirection.Input, PreviousReading);
				prmEBIns[6] = ModHelper.CreateParameter("@CurrentReading", SqlDbType.Int, 4, ParameterDirection.Input, CurrentReading);
				prmEBIns[7] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmEBIns[8] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmEBIns[9] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmEBIns[10] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmEBIns[11] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmEBIns[12] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				prmEBIns[13] = ModHelper.CreateParameter("@DeptCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, DeptCode);
				// Amount is the only floating-point value in this class. It is sent as Float with
				// size 8, matching a C# double.
				prmEBIns[14] = ModHelper.CreateParameter("@Amount", SqlDbType.Float, 8, ParameterDirection.Input, Amount);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"ElectricityIns", prmEBIns);
				// Exactly two affected rows give true, the same rule as the other claim inserts.
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : ElectricityUpt
		// Purpose              : To Update the details
		// Arguments            : TokenNo,OfficeCode,FromMonth,ToMonth,PaidYear,PreviousReading,CurrentReading,BillDate,MeterNo,billSub1,billSub2,UserTypeId,UserID,DeptCode,Amount
		// Return Values        : Boolean

		public bool ElectricityUpt(long TokenNo, string OfficeCode, int FromMonth, int ToMonth, int PaidYear, int PreviousReading, 
			int CurrentReading, string BillDate,  string MeterNo, string billSub1, string billSub2, short UserTypeId, string UserID, string DeptCode, double Amount)
		{
			
			// Sends the same fifteen parameters as ElectricityIns to ElectricityUpt and applies
			// the same two-row success rule.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmEBUpt = new SqlParameter[15];
				prmEBUpt[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmEBUpt[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmEBUpt[2] = ModHelper.CreateParameter("@FromMonth", SqlDbType.Int, 4, ParameterDirection.Input, FromMonth);
				prmEBUpt[3] = ModHelper.CreateParameter("@ToMonth", SqlDbType.Int, 4, ParameterDirection.Input, ToMonth);
				prmEBUpt[4] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmEBUpt[5] = ModHelper.CreateParameter("@PreviousReading", SqlDbType.Int, 4, ParameterDirection.Input, PreviousReading);
				prmEBUpt[6] = ModHelper.CreateParameter("@CurrentReading", SqlDbType.Int, 4, ParameterDirection.Input, CurrentReading);
				prmEBUpt[7] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmEBUpt[8] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmEBUpt[9] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmEBUpt[10] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmEBUpt[11] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmEBUpt[12] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				prmEBUpt[13] = ModHelper.CreateParameter("@DeptCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, DeptCode);
				prmEBUpt[14] = ModHelper.CreateParameter("@Amount", SqlDbType.Float, 8, ParameterDirection.Input, Amount);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"ElectricityUpt", prmEBUpt);
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : ElectricityGet
		// Purpose              : To Retrieve the details
		// Arguments            : TokenNo
		// Return Values        : SqlDataReader
		
		public SqlDataReader ElectricityGet(long tokenNo)
		{			
			// Returns the open reader from ElectricityGet for one token. The caller must close it.
			try
			{
				SqlParameter [] prmEBGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo)
											};
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ElectricityGet", prmEBGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : ElectricityCheck
		// Purpose              : To check the values
		// Arguments            : OfficeCode,FromMonth,ToMonth,PaidYear,BillDate,MeterNo
		// Return Values        : Boolean

		public bool ElectricityCheck(string OfficeCode, int FromMonth, int ToMonth, int PaidYear, string BillDate, string MeterNo)
		{
			// Follows the shape of the other check methods but with the opposite meaning: a
			// returned row gives true and an empty result gives false. Callers must not read its
			// result the same way as RentCheck or WaterCheck.
			SqlDataReader EBCheckReader = null;
			try
			{
				SqlParameter[] prmEBCheck = new SqlParameter[6];
				prmEBCheck[0] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmEBCheck[1] = ModHelper.CreateParameter("@FromMonth", SqlDbType.Int, 4, ParameterDirection.Input, FromMonth);
				prmEBCheck[2] = ModHelper.CreateParameter("@ToMonth", SqlDbType.Int, 4, ParameterDirection.Input, ToMonth);
				prmEBCheck[3] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmEBCheck[4] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmEBCheck[5] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				EBCheckReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"ElectricityCheck", prmEBCheck);

				// Only whether a first row exists is used; its values are ignored.
				if (EBCheckReader.Read())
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
				if (EBCheckReader != null)
				{
					EBCheckReader.Close();
				}
			}
		}

		// Function Name        : ElectricityCheckUpd
		// Purpose              : To Retrieve the count
		// Arguments            : OfficeCode,PaidMonth,PaidYear,BillDate,MeterNo
		// Return Values        : Count

		public int ElectricityCheckUpd(string OfficeCode, int PaidMonth, int PaidYear, string BillDate, string MeterNo)
		{
			
			// Returns a count that the procedure reports through its return value, not through a
			// result set. Four of its five inputs match ElectricityCheck, but it uses PaidMonth
			// where that method takes FromMonth and ToMonth.
			try
			{
				connection = new SqlConnection(connectionString);
				// Six slots: five inputs plus the ReturnValue parameter at index 5, which the
				// return statement reads back by that index.
				SqlParameter[] prmEBCheckUpd = new SqlParameter[6];
				prmEBCheckUpd[0] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmEBCheckUpd[1] = ModHelper.CreateParameter("@PaidMonth", SqlDbType.Int, 4, ParameterDirection.Input, PaidMonth);
				prmEBCheckUpd[2] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmEBCheckUpd[3] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmEBCheckUpd[4] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				// A ReturnValue parameter takes no input value. It is filled from the procedure's
				// RETURN statement once the call finishes.
				prmEBCheckUpd[5] = ModHelper.CreateParameter("@cnt", SqlDbType.Int, 4, ParameterDirection.ReturnValue);
				// The scalar result is discarded. The call is made only so the procedure runs and
				// writes its return value back into the parameter.
				SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "ElectricityCheckUpd", prmEBCheckUpd);
				// Convert.ToInt32 turns a null Value into 0, so a return value that was never set
				// reads as a count of zero.
				return Convert.ToInt32(prmEBCheckUpd[5].Value);
				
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

		// Function Name        : ElectricityMeterGet
		// Purpose              : To Retrieve the details
		// Arguments            : TokenNo
		// Return Values        : DataSet
		
		public DataSet ElectricityMeterGet(long TokenNo)
		{			
			// Returns the whole DataSet rather than one table, so every result set from
			// ElectricityMeterGet reaches the caller. The data stays readable after the connection
			// is disposed in finally.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter [] prmEBMeterGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
											};
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"ElectricityMeterGet", prmEBMeterGet  );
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

		// Function Name        : TelephoneMeterGet
		// Purpose              : To Retrieve the details
		// Arguments            : TokenNo
		// Return Values        : DataSet
		
		public DataSet TelephoneMeterGet(long TokenNo)
		{			
			// Same as ElectricityMeterGet but for the TelephoneMeterGet procedure, again returning
			// every result set.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter [] prmTelephoneMeterGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo)
											};
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,"TelephoneMeterGet", prmTelephoneMeterGet  );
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

		// Function Name        : ElectricityMeterDel
		// Purpose              : To Delete Meter Details
		// Arguments            : TokenNo,meterno
		// Return Values        : Boolean

		public bool ElectricityMeterDel(long TokenNo, string MeterNo)
		{
			
			// Deletes the meter row for a token, keyed by TokenNo and MeterNo together. Unlike the
			// claim methods, success here means exactly one affected row.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmEM = new SqlParameter[2];
				prmEM[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmEM[1] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"ElectricityMeterDel", prmEM);
				// i = 1 gives true. Both 0, when nothing matched, and 2 give false.
				if(i==1)
					return true;
				else
					return false;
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

		// Function Name        : MeterDetailsIns
		// Purpose              : To Insert meter details
		// Arguments            : TokenNo,meterno,prevrg,currrg,amount
		// Return Values        : Boolean

		public bool MeterDetailsIns(long TokenNo, string MeterNo, long PrevRng, long CurrRng, long Amount)
		{
			
			// Adds one meter line for a token with previous and current readings and an amount,
			// all sent as BigInt. The procedure it calls is ElectricityMeterIns, not a procedure
			// named after this method.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmMdtl = new SqlParameter[5];
				prmMdtl[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmMdtl[1] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmMdtl[2] = ModHelper.CreateParameter("@PrevRng", SqlDbType.BigInt, 8, ParameterDirection.Input, PrevRng);
				prmMdtl[3] = ModHelper.CreateParameter("@CurrRng", SqlDbType.BigInt, 8, ParameterDirection.Input, CurrRng);
				prmMdtl[4] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"ElectricityMeterIns", prmMdtl);
				// One affected row counts as success, as in ElectricityMeterDel.
				if(i==1)
					return true;
				else
					return false;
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
	
		// Function Name        : MeterDetailsUpd
		// Purpose              : To Update details
		// Arguments            : TokenNo,meterno,prevrg,currrg,amount
		// Return Values        : Boolean

		public bool MeterDetailsUpd(long TokenNo, string MeterNo, long PrevRng, long CurrRng, long Amount)
		{
			
			// Sends the same five parameters as MeterDetailsIns to ElectricityMeterUpd. One
			// affected row counts as success.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmMdtl = new SqlParameter[5];
				prmMdtl[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmMdtl[1] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
				prmMdtl[2] = ModHelper.CreateParameter("@PrevRng", SqlDbType.BigInt, 8, ParameterDirection.Input, PrevRng);
				prmMdtl[3] = ModHelper.CreateParameter("@CurrRng", SqlDbType.BigInt, 8, ParameterDirection.Input, CurrRng);
				prmMdtl[4] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 8, ParameterDirection.Input, Amount);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"ElectricityMeterUpd", prmMdtl);
				if(i==1)
					return true;
				else
					return false;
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

		// Function Name        : GetTelephoneOfficeCode
		// Purpose              : To Get Telephone Office Details 
		// Arguments            : Deptcode
		// Return Values        : SqlDataReader

		public SqlDataReader  GetTelephoneOfficeCode(string Deptcode)
		{
			// Looks up telephone offices for a department code of up to four characters and
			// returns the open reader, which the caller must close.
			try
			{			
				SqlParameter [] prmTE  ={
													 ModHelper.CreateParameter("@Deptcode", SqlDbType.NVarChar, 4, ParameterDirection.Input, Deptcode)
												 };
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetTelephoneOfficeCode", prmTE  );
			}
			catch(Exception ex)
			{	
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : GetTelephoneCallDetails
		// Purpose              : To Get Telephone Call Details
		// Arguments            : docode, officecode
		// Return Values        : SqlDataReader

		public SqlDataReader GetTelephoneCallDetails(string docode, string officecode)
		{
			
			// Sends docode and officecode to GetTelephoneCallDetails and returns the open reader.
			// Here officecode is NVarChar(12), one character longer than OfficeCode in the other
			// methods.
			try
			{
				SqlParameter[] prmTE = new SqlParameter[4];
				prmTE[0] = ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
				prmTE[1] = ModHelper.CreateParameter("@officecode", SqlDbType.NVarChar, 12, ParameterDirection.Input, officecode);
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTelephoneCallDetails", prmTE);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}		
		}

		// Function Name        : TelephoneIns
		// Purpose              : To save the details
		// Arguments            : TokenNo,OfficeCode,PaidMonth,PaidYear,PreviousReading,CurrentReading,BillDate,ChallanNo,ChallanDate,ChallanAmount,TelephoneNo,DuplicateFlag,ChallanFlag,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean
		
		public bool TelephoneIns(long TokenNo, string OfficeCode, int PaidMonth, int PaidYear, long PreviousReading, long CurrentReading, string BillDate, string ChallanNo, string ChallanDate, long ChallanAmount, string TelephoneNo, string DuplicateFlag, string ChallanFlag, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			
			// Saves one telephone claim with seventeen fields: the paid period, readings as
			// BigInt, bill date, challan number, date and amount, telephone number, DuplicateFlag
			// and ChallanFlag, plus the common bill and user fields.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmTeleIns = new SqlParameter[17];
				prmTeleIns[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmTeleIns[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmTeleIns[2] = ModHelper.CreateParameter("@PaidMonth", SqlDbType.Int, 4, ParameterDirection.Input, PaidMonth);
				prmTeleIns[3] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmTeleIns[4] = ModHelper.CreateParameter("@PreviousReading", SqlDbType.BigInt, 8, ParameterDirection.Input, PreviousReading);
				prmTeleIns[5] = ModHelper.CreateParameter("@CurrentReading", SqlDbType.BigInt, 8, ParameterDirection.Input, CurrentReading);
				prmTeleIns[6] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				// ChallanNo is limited to four characters, shorter than the other identifiers sent
				// by this class.
				prmTeleIns[7] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 4, ParameterDirection.Input, ChallanNo);
				prmTeleIns[8] = ModHelper.CreateParameter("@ChallanDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChallanDate);
				prmTeleIns[9] = ModHelper.CreateParameter("@ChallanAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanAmount);
				prmTeleIns[10] = ModHelper.CreateParameter("@TelephoneNo", SqlDbType.NVarChar, 12, ParameterDirection.Input, TelephoneNo);
				// DuplicateFlag and ChallanFlag arrive as C# strings but are sent as single Char
				// values.
				prmTeleIns[11] = ModHelper.CreateParameter("@DuplicateFlag", SqlDbType.Char, 1, ParameterDirection.Input, DuplicateFlag);
				prmTeleIns[12] = ModHelper.CreateParameter("@ChallanFlag", SqlDbType.Char, 1, ParameterDirection.Input, ChallanFlag);
				prmTeleIns[13] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmTeleIns[14] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmTeleIns[15] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmTeleIns[16] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
								
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"TelephoneIns", prmTeleIns);
				// Exactly two affected rows give true.
				if(i==2)
					return true;
				else
					return false;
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
		
		// Function Name        : TelephoneUpt
		// Purpose              : To Update Values
		// Arguments            : TokenNo,OfficeCode,PaidMonth,PaidYear,PreviousReading,CurrentReading,BillDate,ChallanNo,ChallanDate,ChallanAmount,TelephoneNo,DuplicateFlag,ChallanFlag,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean

		public bool TelephoneUpt(long TokenNo, string OfficeCode, int PaidMonth, int PaidYear, long PreviousReading, long CurrentReading, string BillDate, string ChallanNo, string ChallanDate, long ChallanAmount, string TelephoneNo, string DuplicateFlag, string ChallanFlag, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			
			// Sends the same seventeen parameters as TelephoneIns to TelephoneUpt and uses the
			// same two-row success rule.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmTeleUpt = new SqlParameter[17];
				prmTeleUpt[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmTeleUpt[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
				prmTeleUpt[2] = ModHelper.CreateParameter("@PaidMonth", SqlDbType.Int, 4, ParameterDirection.Input, PaidMonth);
				prmTeleUpt[3] = ModHelper.CreateParameter("@PaidYear", SqlDbType.Int, 4, ParameterDirection.Input, PaidYear);
				prmTeleUpt[4] = ModHelper.CreateParameter("@PreviousReading", SqlDbType.BigInt, 8, ParameterDirection.Input, PreviousReading);
				prmTeleUpt[5] = ModHelper.CreateParameter("@CurrentReading", SqlDbType.BigInt, 8, ParameterDirection.Input, CurrentReading);
				prmTeleUpt[6] = ModHelper.CreateParameter("@BillDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, BillDate);
				prmTeleUpt[7] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 4, ParameterDirection.Input, ChallanNo);
				prmTeleUpt[8] = ModHelper.CreateParameter("@ChallanDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChallanDate);
				prmTeleUpt[9] = ModHelper.CreateParameter("@ChallanAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanAmount);
				prmTeleUpt[10] = ModHelper.CreateParameter("@TelephoneNo", SqlDbType.NVarChar, 12, ParameterDirection.Input, TelephoneNo);
				prmTeleUpt[11] = ModHelper.CreateParameter("@DuplicateFlag", SqlDbType.Char, 1, ParameterDirection.Input, DuplicateFlag);
				prmTeleUpt[12] = ModHelper.CreateParameter("@ChallanFlag", SqlDbType.Char, 1, ParameterDirection.Input, ChallanFlag);
				prmTeleUpt[13] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmTeleUpt[14] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmTeleUpt[15] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmTeleUpt[16] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);			
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"TelephoneUpt", prmTeleUpt);
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : TelephoneGet
		// Purpose              : To Retrieve the details
		// Arguments            : tokenNo
		// Return Values        : SqlDataReader
		
		public SqlDataReader TelephoneGet(long tokenNo)
		{			
			// Returns the open reader from TelephoneGet for one token. The caller must close it.
			try
			{
				SqlParameter [] prmTeleGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo)
											};
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "TelephoneGet", prmTeleGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : GetMarrriageReccnt
		// Purpose              : To Retrieve the count
		// Arguments            : GPF No and GpfSuffix
		// Return Values        : Reccnt

		public int GetMarrriageReccnt(string GPFNo, string GpfSuffix)
		{
			
			// Counts marriage loan records for a GPF number and suffix using the procedure's
			// return value. It opens a reader and closes it at once, rather than calling
			// ExecuteScalar as ElectricityCheckUpd does.
			try
			{
				SqlParameter[] prmMarrReccnt = new SqlParameter[3];
				prmMarrReccnt[0] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GPFNo);
				prmMarrReccnt[1] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
				// The ReturnValue parameter sits at index 2 and is read back by that index.
				// Convert.ToInt32 maps a null value to 0.
				prmMarrReccnt[2] = ModHelper.CreateParameter("@reccnt", SqlDbType.Int, 4, ParameterDirection.ReturnValue);
				SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetMarrriageReccnt", prmMarrReccnt).Close();
				// The return-value parameter is populated once the reader is closed.
				return Convert.ToInt32(prmMarrReccnt[2].Value);
				
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}
	
		// Function Name        : GetMarriageLoanAmount
		// Purpose              : To Get Marriage Loan Amount  
		// Arguments            : Sex
		// Return Values        : amount

		public string GetMarriageLoanAmount(string sex)
		{
			// Returns the amount for the given sex value as text. Sex is VarChar(8) here but
			// NVarChar(1) in MarriageIns and MarriageUpt.
			try
			{
				connection = new SqlConnection(connectionString);	
				SqlParameter [] prmMLA  ={
												 ModHelper.CreateParameter("@Sex", SqlDbType.VarChar, 8, ParameterDirection.Input, sex)
											 };
				// ToString is called directly on the scalar, so a null result raises an exception
				// that reaches the caller as an ApplicationException. GetRentForOffice, by
				// contrast, substitutes "0".
				return SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetMarriageLoanAmount",prmMLA).ToString();
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
			finally
			{
				if (connection != null)
				{
					connection.Dispose();			
				}
			}

		}

		// Function Name        : MarriageIns
		// Purpose              : To save the details
		// Arguments            : TokenNo,GpfNo,GpfSuffix,Name,Designation,SanctionOrderNo,SanctionDate,Sex,ToWhom,MarriageDate,Amt,Installments,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean

		public bool MarriageIns(long TokenNo, string GpfNo, string GpfSuffix, string Name, string Designation, string SanctionOrderNo,
			string SanctionDate, string Sex, int ToWhom, string MarriageDate, long Amt, int Installments, string billSub1,
			string billSub2, short UserTypeId, string UserID)
		{
			
			// Saves one marriage loan sanction: GPF number and suffix, name, designation, sanction
			// order and date, sex, ToWhom, marriage date, sanctioned amount and number of
			// instalments, with the common bill and user fields.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmMarriageIns = new SqlParameter[16];
				prmMarriageIns[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmMarriageIns[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
				// GpfSuffix is NVarChar(4) here but NVarChar(5) in GetMarrriageReccnt.
				prmMarriageIns[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 4, ParameterDirection.Input, GpfSuffix);
				prmMarriageIns[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);
				prmMarriageIns[4] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 100, ParameterDirection.Input, Designation);
				prmMarriageIns[5] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
				prmMarriageIns[6] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
				prmMarriageIns[7] = ModHelper.CreateParameter("@Sex", SqlDbType.NVarChar, 1, ParameterDirection.Input, Sex);
				prmMarriageIns[8] = ModHelper.CreateParameter("@ToWhom", SqlDbType.Int, 4, ParameterDirection.Input, ToWhom);
				prmMarriageIns[9] = ModHelper.CreateParameter("@MarriageDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, MarriageDate);
				// The argument Amt is bound to @AmtSanctioned and Installments to
				// @NoofInstallments, so the argument names and parameter names differ.
				prmMarriageIns[10] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.BigInt, 8, ParameterDirection.Input, Amt);
				prmMarriageIns[11] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.Int, 4, ParameterDirection.Input, Installments);
				prmMarriageIns[12] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmMarriageIns[13] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmMarriageIns[14] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmMarriageIns[15] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MarriageIns", prmMarriageIns);
				// Exactly two affected rows give true.
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : GetDesignationCodeMas
		// Purpose              : To Get the Designation Code and Name   
		// Arguments            : None
		// Return Values        : dataset

		public DataSet GetDesignationCodeMas()
		{
			// Calls GetDesignationCodeMas1, not a procedure with the method's own name, and
			// returns the full DataSet with all its result sets.
			try
			{
				connection = new SqlConnection(connectionString);	
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDesignationCodeMas1");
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

		// Function Name        : MarriageUpt
		// Purpose              : To Update the details
		// Arguments            : TokenNo,GpfNo,GpfSuffix,Name,Designation,SanctionOrderNo,SanctionDate,Sex,ToWhom,MarriageDate,Amt,Installments,billSub1,billSub2,UserTypeId,UserID
		// Return Values        : Boolean

		public bool MarriageUpt(long TokenNo, string GpfNo, string GpfSuffix, string Name, string Designation, string SanctionOrderNo,
			string SanctionDate, string Sex, int ToWhom, string MarriageDate, long Amt, int Installments, string billSub1,
			string billSub2, short UserTypeId, string UserID)
		{
			
			// Sends the same sixteen parameters as MarriageIns to MarriageUpt and uses the same
			// two-row success rule.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmMarriageUpt = new SqlParameter[16];
				prmMarriageUpt[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmMarriageUpt[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
				prmMarriageUpt[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 4, ParameterDirection.Input, GpfSuffix);
				prmMarriageUpt[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);
				prmMarriageUpt[4] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 100, ParameterDirection.Input, Designation);
				prmMarriageUpt[5] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
				prmMarriageUpt[6] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
				prmMarriageUpt[7] = ModHelper.CreateParameter("@Sex", SqlDbType.NVarChar, 1, ParameterDirection.Input, Sex);
				prmMarriageUpt[8] = ModHelper.CreateParameter("@ToWhom", SqlDbType.Int, 4, ParameterDirection.Input, ToWhom);
				prmMarriageUpt[9] = ModHelper.CreateParameter("@MarriageDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, MarriageDate);
				prmMarriageUpt[10] = ModHelper.CreateParameter("@AmtSanctioned", SqlDbType.BigInt, 8, ParameterDirection.Input, Amt);
				prmMarriageUpt[11] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.Int, 4, ParameterDirection.Input, Installments);
				prmMarriageUpt[12] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmMarriageUpt[13] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmMarriageUpt[14] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmMarriageUpt[15] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"MarriageUpt", prmMarriageUpt);
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : MarriageLoanGet
		// Purpose              : To Retrieve the details
		// Arguments            : TokenNo
		// Return Values        : SqlDataReader
		
		public SqlDataReader MarriageLoanGet(long tokenNo)
		{			
			// Returns the open reader from MarriageLoanGet for one token. The caller must close
			// it.
			try
			{
				SqlParameter [] prmMlGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo)
											};
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "MarriageLoanGet", prmMlGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

		// Function Name        : Per_AdvanceIns
		// Purpose              : To save the details
		// Arguments            : TokenNo,SanctionOrderNo,SanctionDate,billSub1,billSub2,UserTypeId,UserID,Article99,WorkCode
		// Return Values        : Boolean

		public bool Per_AdvanceIns(long TokenNo, string SanctionOrderNo, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, string Article99, string WorkCode)
		{
			
			// Saves an advance claim with the sanction order and date, Article99 as a single
			// character and WorkCode of up to 22 characters, besides the common bill and user
			// fields. No amount is sent by this method.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmPer_AdvanceIns = new SqlParameter[9];
				prmPer_AdvanceIns[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmPer_AdvanceIns[1] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
				prmPer_AdvanceIns[2] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
				prmPer_AdvanceIns[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmPer_AdvanceIns[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmPer_AdvanceIns[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmPer_AdvanceIns[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				prmPer_AdvanceIns[7] = ModHelper.CreateParameter("@Article99", SqlDbType.NVarChar, 1, ParameterDirection.Input, Article99);
				prmPer_AdvanceIns[8] = ModHelper.CreateParameter("@WorkCode", SqlDbType.NVarChar, 22, ParameterDirection.Input, WorkCode);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"Per_AdvanceIns", prmPer_AdvanceIns);
				// Exactly two affected rows give true.
				if(i==2)
					return true;
				else
					return false;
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
		
		// Function Name        : Per_AdvanceUpt
		// Purpose              : To Update the details
		// Arguments            : TokenNo,SanctionOrderNo,SanctionDate,billSub1,billSub2,UserTypeId,UserID,Article99,WorkCode
		// Return Values        : Boolean

		public bool Per_AdvanceUpt(long TokenNo, string SanctionOrderNo, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, string Article99, string WorkCode)
		{
			
			// Sends the same nine parameters as Per_AdvanceIns to Per_AdvanceUpt and uses the same
			// two-row success rule.
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] prmPer_AdvanceUpt = new SqlParameter[9];
				prmPer_AdvanceUpt[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
				prmPer_AdvanceUpt[1] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
				prmPer_AdvanceUpt[2] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
				prmPer_AdvanceUpt[3] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
				prmPer_AdvanceUpt[4] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
				prmPer_AdvanceUpt[5] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
				prmPer_AdvanceUpt[6] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
				prmPer_AdvanceUpt[7] = ModHelper.CreateParameter("@Article99", SqlDbType.NVarChar, 1, ParameterDirection.Input, Article99);
				prmPer_AdvanceUpt[8] = ModHelper.CreateParameter("@WorkCode", SqlDbType.NVarChar, 22, ParameterDirection.Input, WorkCode);
				int i=SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure,"Per_AdvanceUpt", prmPer_AdvanceUpt);
				if(i==2)
					return true;
				else
					return false;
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

		// Function Name        : Per_AdvanceGet
		// Purpose              : To Retrieve the details
		// Arguments            : TokenNo
		// Return Values        : SqlDataReader
		
		public SqlDataReader Per_AdvanceGet(long tokenNo)
		{			
			// Returns the open reader from Per_AdvanceGet for one token. The caller must close it,
			// and only errors raised while starting the query are rewrapped here.
			try
			{
				SqlParameter [] prmPer_AdvanceGet  ={
												ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo)
											};
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Per_AdvanceGet", prmPer_AdvanceGet);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
		}

	}
}
