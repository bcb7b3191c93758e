/*
 * Wraps stored procedures for tour advances, their settlements and travel-allowance annexure rows.
 * Each method packs its arguments into a SqlParameter array built with ModHelper.CreateParameter
 * and hands it to SqlHelper. Methods that write data, or read it into a DataSet, DataTable or
 * scalar, create a fresh SqlConnection from the string read in the constructor. They store it in
 * the shared connection field and dispose it in finally. Methods returning a SqlDataReader pass no
 * connection and leave the reader open for the caller. Boolean writers compare the affected-row
 * count with an exact expected count, void writers ignore it, and every failure is rethrown as a
 * plain Exception that keeps the original as InnerException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
	
namespace bravoDor.DataAccess 
{
   public class MarsDB
   {
    /// <summary>
    /// Read once in the constructor and reused by every method that builds its own SqlConnection;
    /// the reader-returning methods never use it.
    /// </summary>
    private string connectionString;
	/// <summary>
	/// Shared slot for the connection of the call in progress: each connecting method assigns a new
	/// SqlConnection here and disposes it in finally, so after any call returns the field refers to
	/// a disposed object and must not be reused.
	/// </summary>
	private SqlConnection connection;
	public MarsDB()
	{
		// The value is copied at construction, so an instance keeps whatever string SqlHelper
		// supplied at that moment.
		connectionString = SqlHelper.GetConnectionString;
	}
	/// <summary>
	/// Runs GetGpfSuffix with no parameters and returns its reader directly; nothing is closed or
	/// disposed here, so the caller owns the reader and must close it after reading.
	/// </summary>
	public SqlDataReader GetGpfSuffix()
	{
		// Any exception is rethrown as a new System.Exception with the same message and the
		// original as InnerException, so a caller that needs a SqlException's type or error number
		// must inspect InnerException; every method below wraps errors the same way.
		try
		{
			
				SqlDataReader reader ;
				reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetGpfSuffix");
				return reader ;
			
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
	}
   	/// <summary>
   	/// Looks up one amount for a token plus GPF number and suffix and returns it as text, leaving
   	/// any numeric parsing to the caller.
   	/// </summary>
   	public string GetTourAdvanceAmt(long TokenNo,string Gpfno,string Gpfsuffix)
	{
		try
		{
			
				// Created here but not opened; opening and closing during the call are left to
				// SqlHelper, while disposal happens in finally.
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[3];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@Gpfno",SqlDbType.VarChar,20,ParameterDirection.Input,Gpfno);
				arrParam[2] = ModHelper.CreateParameter("@Gpfsuffix",SqlDbType.VarChar,10,ParameterDirection.Input,Gpfsuffix);
			
				// ExecuteScalar yields the first column of the first row, and null when the
				// procedure returns no rows.
				object obj =  SqlHelper.ExecuteScalar(connection,CommandType.StoredProcedure,"GetTourAdvanceAmt",arrParam);
				 // Null becomes "0", but a database NULL arrives as DBNull, which is not null and
				 // whose ToString gives an empty string, so callers can receive either "0" or ""
				 // when no amount exists.
				 return (obj !=null) ? obj.ToString() :"0";
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			// Runs on success and on failure alike, so the connection is released even when
			// ExecuteScalar throws; the null check matters when new SqlConnection itself throws on
			// an instance that has never connected.
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Returns every result set of GetTourAdvanceDesc for the token; a DataSet keeps its rows in
     /// memory, so it stays usable after the finally block disposes the connection.
     /// </summary>
     public DataSet GetTourAdvanceDesc(long TokenNo)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[1];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				return  SqlHelper.ExecuteDataset(connection,CommandType.StoredProcedure,"GetTourAdvanceDesc",arrParam);
				
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Inserts an advance and reports success only when exactly one affected row is reported: a
     /// count of 0 or 2 both give false even though no exception was thrown.
     /// </summary>
     public bool TourAdvanceIns(long TokenNo,string GpfNo,string GpfSuffix,long Amount)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[6];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GpfNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GpfNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[3] = ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount);
				// The row count is the only success signal; errors raised by the procedure arrive
				// as exceptions and are wrapped by the catch below.
				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceIns",arrParam);
				if (rows==1)
				return true ;
				return false;
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Sends the same four values as the insert, with the GPF number typed as NVarChar(10) and the
     /// suffix as NVarChar(5), and treats exactly one affected row as success.
     /// </summary>
     public bool TourAdvanceUpd(long TokenNo,string GpfNo,string GpfSuffix,long Amount)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[6];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GpfNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GpfNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[3] = ModHelper.CreateParameter("@Amount",SqlDbType.BigInt,8,ParameterDirection.Input,Amount);
				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceIns",arrParam);
				if (rows==1)
				return true ;
				return false;
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Removes the advance matching token, GPF number and suffix; true only for a single affected
     /// row, so a call that matches nothing returns false rather than throwing.
     /// </summary>
     public bool TourAdvanceDel(long TokenNo,string GpfNo,string GpfSuffix)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[3];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GpfNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GpfNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceDel",arrParam);
				if (rows==1)
				return true ;
				return false;
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Same three-key delete against TourAdvanceSettlementDelNew, with the same exactly-one-row
     /// rule for true.
     /// </summary>
     public bool TourAdvanceSettlementDelNew(long TokenNo,string GpfNo,string GpfSuffix)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[3];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GpfNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GpfNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceSettlementDelNew",arrParam);
				if (rows==1)
				return true ;
				return false;
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Records a sanction for an advance; the sanction date and both bill fields go across as
     /// strings and are not parsed here, so their format is whatever the caller supplies.
     /// </summary>
     public bool TourAdvanceBrIns (long TokenNo ,string GpfNo ,string GpfSuffix ,string SanctionOrder ,string SanctionDate ,string billSub1,string billSub2,Int16 UserTypeId ,string UserID)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[9];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GpfNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[3] = ModHelper.CreateParameter("@SanctionOrder",SqlDbType.NVarChar,50,ParameterDirection.Input,SanctionOrder);
				arrParam[4] = ModHelper.CreateParameter("@SanctionDate",SqlDbType.NVarChar,10,ParameterDirection.Input,SanctionDate);
				arrParam[5] = ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1);
				arrParam[6] = ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2);
				// The Int16 is sent as TinyInt, which only holds 0 to 255, so a user type id
				// outside that range cannot be carried.
				arrParam[7] = ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId);
				arrParam[8] = ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID);

				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceBrIns",arrParam);
				// Success here requires an affected-row count of exactly two, not one as in the
				// plain advance methods; a count of 1 or 3 gives false.
				if (rows==2)
				return true ;
				return false;
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Runs TaGet for one token, passing the single parameter directly instead of in an array; the
     /// open reader goes back to the caller to close.
     /// </summary>
     public SqlDataReader TaGet(long TokenNo)
	{
		try
		{
			
				SqlDataReader reader ;
				reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"TaGet",ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo));
				return reader ;
			
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
	}
     /// <summary>
     /// Deletes by token alone, returning true only when one row is reported affected.
     /// </summary>
     public bool TourAdvanceSettlementDel(long TokenNo)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[1];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceSettlementDel",arrParam);
				if (rows==1)
				return true ;
				return false;
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Returns the open reader from the parameterless GetYesNo lookup; the caller must close it.
     /// </summary>
     public SqlDataReader GetYesNo()
	{
		try
		{
			
				SqlDataReader reader ;
				reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetYesNo");
				return reader ;
			
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
	}
     /// <summary>
     /// Writes a settlement with advance and challan amounts as BigInt; the challan date travels as
     /// a 10-character string and is not parsed, unlike the two dates in
     /// TourAdvanceSettlementInsert.
     /// </summary>
     public bool TourAdvanceSettlementIns ( long TokenNo,string GPFNo, string GpfSuffix,long AdvAmount , string ChallanNo ,  long ChallanAmount,   string  ChallanDate ,string billSub1,string billSub2,Int16 UserTypeId ,string UserID  )
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[11];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GPFNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[3] = ModHelper.CreateParameter("@AdvAmount",SqlDbType.BigInt,8,ParameterDirection.Input,AdvAmount);
				arrParam[4] = ModHelper.CreateParameter("@ChallanNo",SqlDbType.NVarChar,20,ParameterDirection.Input,ChallanNo);
				arrParam[5] = ModHelper.CreateParameter("@ChallanAmount",SqlDbType.BigInt,8,ParameterDirection.Input,ChallanAmount);
				arrParam[6] = ModHelper.CreateParameter("@ChallanDate",SqlDbType.NVarChar,10,ParameterDirection.Input,ChallanDate);
				arrParam[7] = ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1);
				arrParam[8] = ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2);
				arrParam[9] = ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId);
				arrParam[10] = ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID);
				

				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceSettlementIns",arrParam);
				// Same two-row rule as TourAdvanceBrIns: any count other than 2 returns false.
				if(rows==2)
					return true;
				else
					return false;
			}
		catch (Exception e) {throw new Exception(e.Message ,e); }
		finally
		{
		if(connection !=null)connection.Dispose();
		}
		}
     /// <summary>
     /// Takes the same eleven values in the same order as TourAdvanceSettlementIns and applies the
     /// same two-row success rule, but runs TourAdvanceSettlementUpt.
     /// </summary>
     public bool TourAdvanceSettlementUpt ( long TokenNo,string GPFNo, string GpfSuffix,long AdvAmount , string ChallanNo ,  long ChallanAmount,   string  ChallanDate,string billSub1,string billSub2,Int16 UserTypeId ,string UserID)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[11];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@GPFNo",SqlDbType.NVarChar,10,ParameterDirection.Input,GPFNo);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[3] = ModHelper.CreateParameter("@AdvAmount",SqlDbType.BigInt,8,ParameterDirection.Input,AdvAmount);
				arrParam[4] = ModHelper.CreateParameter("@ChallanNo",SqlDbType.NVarChar,20,ParameterDirection.Input,ChallanNo);
				arrParam[5] = ModHelper.CreateParameter("@ChallanAmount",SqlDbType.BigInt,8,ParameterDirection.Input,ChallanAmount);
				arrParam[6] = ModHelper.CreateParameter("@ChallanDate",SqlDbType.NVarChar,10,ParameterDirection.Input,ChallanDate);
				arrParam[7] = ModHelper.CreateParameter("@billSub1",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub1);
				arrParam[8] = ModHelper.CreateParameter("@billSub2",SqlDbType.NVarChar,6,ParameterDirection.Input,billSub2);
				arrParam[9] = ModHelper.CreateParameter("@UserTypeId",SqlDbType.TinyInt,2,ParameterDirection.Input,UserTypeId);
				arrParam[10] = ModHelper.CreateParameter("@UserID",SqlDbType.NVarChar,10,ParameterDirection.Input,UserID);

				int rows = SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceSettlementUpt",arrParam);
				if(rows==2)
					return true;
				else
					return false;
			}
		catch (Exception e) {throw new Exception(e.Message ,e); }
		finally
		{
		if(connection !=null)connection.Dispose();
		}
		}
     /// <summary>
     /// Loads the settlement rows for a token into a DataSet that remains usable after the
     /// connection is disposed.
     /// </summary>
     public DataSet GetTourAdvanceSettlement(long TokenNo)
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[1];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				return  SqlHelper.ExecuteDataset(connection,CommandType.StoredProcedure,"GetTourAdvanceSettlement",arrParam);
				
					
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     public SqlDataReader TourAdvanceSettlementGet(long tokenNo)
	{
		try
		{
			
				SqlDataReader reader ;
				reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,"TourAdvanceSettlementGet",ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,tokenNo));
				return reader ;
			
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
	}
     /// <summary>
     /// Inserts a settlement with gross, advance and net amounts supplied separately by the caller;
     /// nothing here checks that they agree, and since the row count is discarded, only an
     /// exception signals failure.
     /// </summary>
     public void TourAdvanceSettlementInsert(long TokenNo,string GPFNo, string GpfSuffix,long AdvTokenNo,long GrossAmount,long AdvAmount ,long NetAmount,string ChallanNo ,  long ChallanAmount,   string  ChallanDate ,string Dtofcompletion ,string  DtbillSubmission)
	{
		try
		{
			
				// A new DateTimeFormatInfo starts from invariant settings; overriding
				// ShortDatePattern makes the short date strings below be read day first.
				DateTimeFormatInfo dateformat1=new DateTimeFormatInfo();
				dateformat1.ShortDatePattern="dd/MM/yyyy";
			
				// Strings of at most 10 characters, as a dd/MM/yyyy value is, are parsed day first
				// here; longer strings skip this step and are parsed only later with the current
				// culture. A null string throws on Length, and an empty one passes this test and
				// then fails to parse.
				if(Dtofcompletion.Length <=10)
				{
					DateTime dt = Convert.ToDateTime(Dtofcompletion,dateformat1);
					// The parsed date is written back as text in the current culture's format, so
					// the later Convert.ToDateTime reads it with that same culture and keeps the
					// day-first meaning.
					Dtofcompletion=dt.ToString();
				}
				if(DtbillSubmission.Length <=10)
				{
					DateTime dt2 = Convert.ToDateTime(DtbillSubmission,dateformat1);
					DtbillSubmission=dt2.ToString();
				}

				// Opened only after both dates have been converted, so a date that fails to parse
				// throws before any connection is created.
				connection = new SqlConnection(this.connectionString);
				SqlParameter [] arrParam = new SqlParameter[12];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@AdvTokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,AdvTokenNo);
				arrParam[2] = ModHelper.CreateParameter("@Gpfno",SqlDbType.NVarChar,10,ParameterDirection.Input,GPFNo);
				arrParam[3] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[4] = ModHelper.CreateParameter("@GrossAmount",SqlDbType.BigInt,8,ParameterDirection.Input,GrossAmount);
				arrParam[5] = ModHelper.CreateParameter("@AdvAmount",SqlDbType.BigInt,8,ParameterDirection.Input,AdvAmount);
				arrParam[6] = ModHelper.CreateParameter("@NetAmount",SqlDbType.BigInt,8,ParameterDirection.Input,NetAmount);
				arrParam[7] = ModHelper.CreateParameter("@ChallanNo",SqlDbType.NVarChar,20,ParameterDirection.Input,ChallanNo);
				arrParam[8] = ModHelper.CreateParameter("@ChallanAmount",SqlDbType.BigInt,8,ParameterDirection.Input,ChallanAmount);
				// The challan date is sent as received text, without the day-first handling
				// applied to the two dates above.
				arrParam[9] = ModHelper.CreateParameter("@ChallanDate",SqlDbType.NVarChar,10,ParameterDirection.Input,ChallanDate);
				// Parses with the current culture: for short inputs this is the text produced
				// above, for longer inputs it is the caller's original string.
				arrParam[10] = ModHelper.CreateParameter("@Dtofcompletion",SqlDbType.DateTime,8,ParameterDirection.Input,Convert.ToDateTime(Dtofcompletion));
				arrParam[11] = ModHelper.CreateParameter("@DtbillSubmission",SqlDbType.DateTime,8,ParameterDirection.Input,Convert.ToDateTime(DtbillSubmission));
				SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"TourAdvanceSettlementInsert",arrParam);
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
     /// <summary>
     /// Inserts one annexure line of a travel claim, with pay, journey stations, fares and
     /// allowance amounts passed through unchanged; GrandTotal is taken as supplied, not computed
     /// from the component amounts.
     /// </summary>
     public void DetailTAAnnexureIns ( long TokenNo,
        string GpfNumber,
        string GpfSuffix,
        int Bpay,
        string ScaleofPay,
        string DepStation,
        string DepDate,
        string DepTime,
        string ArrStation,
        string ArrDate,
        string ArrTime,
        string Purpose,
        string KindOfJourney,
        string NoofKm,
        string TrainClass,
        int NoofFares,
        int RailAmount,
        int BusFare,
        int RoadOrdRate,
        int RoadOtherRate,
        int DANoofDays,
        int DARate,
        int DAAmount,
        int IncidentalCharge,
        int TerminalCharge,
        int GrandTotal,
        string Remarks )
	{
		try
		{
			
				connection = new SqlConnection(this.connectionString) ;
				SqlParameter [] arrParam = new SqlParameter[27];
				arrParam[0] = ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,ParameterDirection.Input,TokenNo);
				arrParam[1] = ModHelper.CreateParameter("@Gpfno",SqlDbType.NVarChar,10,ParameterDirection.Input,GpfNumber);
				arrParam[2] = ModHelper.CreateParameter("@GpfSuffix",SqlDbType.NVarChar,5,ParameterDirection.Input,GpfSuffix);
				arrParam[3] = ModHelper.CreateParameter("@BPay",SqlDbType.Int,4,ParameterDirection.Input,Bpay);
				arrParam[4] = ModHelper.CreateParameter("@ScaleofPay",SqlDbType.VarChar,20,ParameterDirection.Input,ScaleofPay);
				arrParam[5] = ModHelper.CreateParameter("@DepStation",SqlDbType.VarChar,20,ParameterDirection.Input,DepStation);
                // DepDate and ArrDate are parsed with the current culture, not day first; a null
                // string becomes DateTime.MinValue, and text that does not parse throws before the
                // database is called.
                arrParam[6] = ModHelper.CreateParameter("@DepDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(DepDate));
				// Times stay as VarChar(10) strings and are never combined with the dates.
				arrParam[7] = ModHelper.CreateParameter("@DepTime",SqlDbType.VarChar,10,ParameterDirection.Input,DepTime);
				arrParam[8] = ModHelper.CreateParameter("@ArrStation",SqlDbType.NVarChar,20,ParameterDirection.Input,ArrStation);
                arrParam[9] = ModHelper.CreateParameter("@ArrDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(ArrDate));
				arrParam[10] = ModHelper.CreateParameter("@ArrTime",SqlDbType.VarChar,10,ParameterDirection.Input,ArrTime);
				arrParam[11] = ModHelper.CreateParameter("@Purpose",SqlDbType.VarChar,30,ParameterDirection.Input,Purpose);
				arrParam[12] = ModHelper.CreateParameter("@KindOfJourney",SqlDbType.VarChar,10,ParameterDirection.Input,KindOfJourney);
				// The distance is sent as a string, so nothing here checks that it is numeric.
				arrParam[13] = ModHelper.CreateParameter("@NoofKm",SqlDbType.VarChar,10,ParameterDirection.Input,NoofKm);
				arrParam[14] = ModHelper.CreateParameter("@TrainClass",SqlDbType.VarChar,10,ParameterDirection.Input,TrainClass);
				arrParam[15] = ModHelper.CreateParameter("@NoofFares",SqlDbType.Int,4,ParameterDirection.Input,NoofFares);
				arrParam[16] = ModHelper.CreateParameter("@RailAmount",SqlDbType.Int,4,ParameterDirection.Input,RailAmount);
				arrParam[17] = ModHelper.CreateParameter("@BusFare",SqlDbType.Int,4,ParameterDirection.Input,BusFare);
				arrParam[18] = ModHelper.CreateParameter("@RoadOrdRate",SqlDbType.Int,4,ParameterDirection.Input,RoadOrdRate);
				arrParam[19] = ModHelper.CreateParameter("@RoadOtherRate",SqlDbType.Int,4,ParameterDirection.Input,RoadOtherRate);
				arrParam[20] = ModHelper.CreateParameter("@DANoofDays",SqlDbType.Int,4,ParameterDirection.Input,DANoofDays);
				arrParam[21] = ModHelper.CreateParameter("@DARate",SqlDbType.Int,4,ParameterDirection.Input,DARate);
				arrParam[22] = ModHelper.CreateParameter("@DAAmount",SqlDbType.Int,4,ParameterDirection.Input,DAAmount);
				arrParam[23] = ModHelper.CreateParameter("@IncidentalCharge",SqlDbType.Int,4,ParameterDirection.Input,IncidentalCharge);
				arrParam[24] = ModHelper.CreateParameter("@TerminalCharge",SqlDbType.Int,4,ParameterDirection.Input,TerminalCharge);
				arrParam[25] = ModHelper.CreateParameter("@GrandTotal",SqlDbType.Int,4,ParameterDirection.Input,GrandTotal);
				arrParam[26] = ModHelper.CreateParameter("@Remarks",SqlDbType.VarChar,20,ParameterDirection.Input,Remarks);
				// The affected-row count is discarded, so callers learn of failure only through
				// exceptions.
				SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"DetailTAAnnexureIns",arrParam);
			}
		
		
		catch (Exception e) {throw new Exception(e.Message ,e);}
		finally
		{
			if(connection != null)connection.Dispose();
		}
	}
    /// <summary>
    /// Mirrors DetailTAAnnexureIns parameter for parameter, with the same current-culture parsing
    /// of DepDate and ArrDate, and runs DetailTAAnnexureUpt.
    /// </summary>
    public void DetailTAAnnexureUpt(long TokenNo,
        string GpfNumber,
        string GpfSuffix,
        int Bpay,
        string ScaleofPay,
        string DepStation,
        string DepDate,
        string DepTime,
        string ArrStation,
        string ArrDate,
        string ArrTime,
        string Purpose,
        string KindOfJourney,
        string NoofKm,
        string TrainClass,
        int NoofFares,
        int RailAmount,
        int BusFare,
        int RoadOrdRate,
        int RoadOtherRate,
        int DANoofDays,
        int DARate,
        int DAAmount,
        int IncidentalCharge,
        int TerminalCharge,
        int GrandTotal,
        string Remarks)
    {
        try
        {

            connection = new SqlConnection(this.connectionString);
            SqlParameter[] arrParam = new SqlParameter[27];
            arrParam[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
            arrParam[1] = ModHelper.CreateParameter("@Gpfno", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNumber);
            arrParam[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
            arrParam[3] = ModHelper.CreateParameter("@BPay", SqlDbType.Int, 4, ParameterDirection.Input, Bpay);
            arrParam[4] = ModHelper.CreateParameter("@ScaleofPay", SqlDbType.VarChar, 20, ParameterDirection.Input, ScaleofPay);
            arrParam[5] = ModHelper.CreateParameter("@DepStation", SqlDbType.VarChar, 20, ParameterDirection.Input, DepStation);
            arrParam[6] = ModHelper.CreateParameter("@DepDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(DepDate));
            arrParam[7] = ModHelper.CreateParameter("@DepTime", SqlDbType.VarChar, 10, ParameterDirection.Input, DepTime);
            arrParam[8] = ModHelper.CreateParameter("@ArrStation", SqlDbType.NVarChar, 20, ParameterDirection.Input, ArrStation);
            arrParam[9] = ModHelper.CreateParameter("@ArrDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(ArrDate));
            arrParam[10] = ModHelper.CreateParameter("@ArrTime", SqlDbType.VarChar, 10, ParameterDirection.Input, ArrTime);
            arrParam[11] = ModHelper.CreateParameter("@Purpose", SqlDbType.VarChar, 30, ParameterDirection.Input, Purpose);
            arrParam[12] = ModHelper.CreateParameter("@KindOfJourney", SqlDbType.VarChar, 10, ParameterDirection.Input, KindOfJourney);
            arrParam[13] = ModHelper.CreateParameter("@NoofKm", SqlDbType.VarChar, 10, ParameterDirection.Input, NoofKm);
            arrParam[14] = ModHelper.CreateParameter("@TrainClass", SqlDbType.VarChar, 10, ParameterDirection.Input, TrainClass);
            arrParam[15] = ModHelper.CreateParameter("@NoofFares", SqlDbType.Int, 4, ParameterDirection.Input, NoofFares);
            arrParam[16] = ModHelper.CreateParameter("@RailAmount", SqlDbType.Int, 4, ParameterDirection.Input, RailAmount);
            arrParam[17] = ModHelper.CreateParameter("@BusFare", SqlDbType.Int, 4, ParameterDirection.Input, BusFare);
            arrParam[18] = ModHelper.CreateParameter("@RoadOrdRate", SqlDbType.Int, 4, ParameterDirection.Input, RoadOrdRate);
            arrParam[19] = ModHelper.CreateParameter("@RoadOtherRate", SqlDbType.Int, 4, ParameterDirection.Input, RoadOtherRate);
            arrParam[20] = ModHelper.CreateParameter("@DANoofDays", SqlDbType.Int, 4, ParameterDirection.Input, DANoofDays);
            arrParam[21] = ModHelper.CreateParameter("@DARate", SqlDbType.Int, 4, ParameterDirection.Input, DARate);
            arrParam[22] = ModHelper.CreateParameter("@DAAmount", SqlDbType.Int, 4, ParameterDirection.Input, DAAmount);
            arrParam[23] = ModHelper.CreateParameter("@IncidentalCharge", SqlDbType.Int, 4, ParameterDirection.Input, IncidentalCharge);
            arrParam[24] = ModHelper.CreateParameter("@TerminalCharge", SqlDbType.Int, 4, ParameterDirection.Input, TerminalCharge);
            arrParam[25] = ModHelper.CreateParameter("@GrandTotal", SqlDbType.Int, 4, ParameterDirection.Input, GrandTotal);
            arrParam[26] = ModHelper.CreateParameter("@Remarks", SqlDbType.VarChar, 20, ParameterDirection.Input, Remarks);
            SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DetailTAAnnexureUpt", arrParam);
        }


        catch (Exception e) { throw new Exception(e.Message, e); }
        finally
        {
            if (connection != null) connection.Dispose();
        }
    }
    /// <summary>
    /// Returns only the first table of the result; if the procedure yields no result set, indexing
    /// Tables[0] throws and is wrapped like any other error.
    /// </summary>
    public DataTable DetailTAAnnexureGet(long TokenNo)
    {
        try
        {

            connection = new SqlConnection(this.connectionString);
            SqlParameter[] arrParam = new SqlParameter[1];
            arrParam[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DetailTAAnnexureGet", arrParam).Tables[0];

        }


        catch (Exception e) { throw new Exception(e.Message, e); }
        finally
        {
            if (connection != null) connection.Dispose();
        }
    }
    /// <summary>
    /// Same first-table extraction for the parameterless FillScaleofPay lookup, again with a
    /// connection created and disposed per call.
    /// </summary>
    public DataTable FillScaleofPay()
    {
        try
        {
            connection = new SqlConnection(this.connectionString);
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "FillScaleofPay").Tables[0];

        }


        catch (Exception e) { throw new Exception(e.Message, e); }
        finally
        {
            if (connection != null) connection.Dispose();
        }
    }
    /// <summary>
    /// Deletes an annexure row by its own id rather than by token; no result is reported, so
    /// deleting an id that does not exist is silent unless the procedure raises an error.
    /// </summary>
    public void DetailTAAnnexureDel(long TAAnnexureid)
    {
        try
        {

            connection = new SqlConnection(this.connectionString);
            SqlParameter[] arrParam = new SqlParameter[1];
            arrParam[0] = ModHelper.CreateParameter("@TAAnnexureid", SqlDbType.BigInt, 8, ParameterDirection.Input, TAAnnexureid);
            SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DetailTAAnnexureDel", arrParam);
        }
        catch (Exception e) { throw new Exception(e.Message, e); }
        finally
        {
            if (connection != null) connection.Dispose();
        }
    }
}
}
