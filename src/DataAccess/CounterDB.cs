/*
 * Wraps a set of SQL Server stored procedures behind one method each, so callers pass plain values
 * and get back readers, datasets, tables, scalars or flags derived from row counts. Each method
 * builds its SqlParameters with ModHelper.CreateParameter and runs them through SqlHelper, either
 * letting the helper handle the connection or passing a SqlConnection that the method creates from
 * the connection string read at construction. Methods that create a connection keep it in the
 * shared connection field; most dispose it in a finally block, while those that hand back a
 * SqlDataReader on it do not. Failures are handled in three ways: some methods catch the error and
 * return null, 0 or -1, some wrap it and rethrow it, and some rethrow an ApplicationException that
 * carries only the message. Several insert methods turn the affected-row count or an output or
 * return-value parameter into their result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess
{
	/// <summary>
	/// Holds no per-call state apart from the connection field, which each method that opens its
	/// own connection assigns again before it uses it. Callers mainly need to know which error
	/// style a method uses, because that decides whether they check for null, 0 or -1 or catch an
	/// exception.
	/// </summary>
	public class CounterDB
	{
		/// <summary>
		/// Read once in the constructor. Each method that builds its own SqlConnection reads it
		/// from here, rather than asking SqlHelper for it again.
		/// </summary>
		string connectionString;
		/// <summary>
		/// Assigned by each method that opens its own connection, so at any moment it holds the
		/// connection from the most recent such call on this instance.
		/// </summary>
		SqlConnection connection;
		long tokenno;
		/// <summary>
		/// Used only by GetBankScrollReport, to turn its date string into the value of the DateTime
		/// parameter.
		/// </summary>
		Converttodate cvtdt = new Converttodate();
        
		/// <summary>
		/// Reads the connection string a single time. Methods that take a connection overload of
		/// SqlHelper use this value; the rest rely on SqlHelper's own connection handling.
		/// </summary>
		public CounterDB()
		{ 
			connectionString = SqlHelper.GetConnectionString;
		}

		#region ShowScreen Related Methods
		#region GetRecords For BillType
		
		/// <summary>
		/// Runs GetAllBillTypes with no parameters and returns the open reader, which the caller
		/// must close. If the call throws, the error is caught here and the caller gets null
		/// instead, so each caller needs a null check before reading.
		/// </summary>
		public SqlDataReader GetBillType()
		{
			try
			{
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetAllBillTypes");
			}
			catch(Exception exc)
			{
				Exception err = new Exception(exc.Message, exc);
			}
			// Reached only when the try block threw.
			return null;
		}

		#endregion
		/// <summary>
		/// Reads getnaturebybilltype for one bill type sent as NVarChar(6). Any failure, from the
		/// connection or the procedure, ends in null rather than an exception.
		/// </summary>
		public SqlDataReader getnature(string billtype)
		{
			try
			{
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"getnaturebybilltype",ModHelper.CreateParameter("@billtype",SqlDbType.NVarChar,6,ParameterDirection.Input,billtype));
			}
			catch(Exception exc)
			{
				Exception err = new Exception(exc.Message, exc);
			}
			return null;
		}
		/// <summary>
		/// Sends both a code, as NVarChar(15), and a description, as NVarChar(25), to
		/// getrefdeppdetl and returns the reader, or null if the call fails.
		/// </summary>
		public SqlDataReader getrefdeppdetl(string DPCode,string Desc)
		{
			try
			{
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"getrefdeppdetl",ModHelper.CreateParameter("@DPCode",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode),ModHelper.CreateParameter("@Desc",SqlDbType.NVarChar,25,ParameterDirection.Input,Desc));
			}
			catch(Exception exc)
			{
				Exception err = new Exception(exc.Message, exc);
			}
			return null;
		}
		public SqlDataReader CheckDPinBudsub(string DPCode)
		{
			try
			{
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"getrefdeppdetl",ModHelper.CreateParameter("@DPCode",SqlDbType.NVarChar,15,ParameterDirection.Input,DPCode));
			}
			catch(Exception exc)
			{
				Exception err = new Exception(exc.Message, exc);
			}
			return null;
		}

        #endregion

        #region ECS Process
        public SqlDataReader GetEcsmasrec(string linkcode)
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetECSMasRec",
                ModHelper.CreateParameter("@lnkcode", SqlDbType.NVarChar, 18, ParameterDirection.Input, linkcode));             
        }

        /// <summary>
        /// Hands a whole XML document to ECSDataIns as one VarChar parameter and judges success by
        /// the number of rows affected, not by any result set.
        /// </summary>
        public int ECSDataIns(string xmldoc)
        {
            try
            {
                int Blnins = 0;

                Blnins = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "ECSDataIns",
                    ModHelper.CreateParameter("@xmlData", SqlDbType.VarChar, 1000000, ParameterDirection.Input, xmldoc));

                // Fewer than two affected rows counts as failure. A count of 1 or 0 returns -1,
                // while a count of 5 is passed back as 5, so a positive result is the row count
                // itself.
                if (Blnins >= 2)
                    return(Blnins);
                else
                    return -1;
            }
            catch (SqlException e)
            {
                // A SqlException is rethrown as it is. Any other exception is wrapped with its
                // message, and the original is kept as the inner exception.
                throw e;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message, ee);
            }          
        }

        /// <summary>
        /// A variant of ECSDataIns that sends the XML as NText with size 1073741823, the ntext
        /// maximum in characters, and adds a VarChar(15) link code. The same two-row threshold
        /// decides between returning the count and returning -1.
        /// </summary>
        public int ECSDataIns1(string xmldoc,string linkcode)
        {
            try
            {
                int Blnins = 0;

                Blnins = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "ECSDataIns1",
                    ModHelper.CreateParameter("@xmlData", SqlDbType.NText, 1073741823, ParameterDirection.Input, xmldoc)
                    , ModHelper.CreateParameter("@LinkCode", SqlDbType.VarChar, 15, ParameterDirection.Input, linkcode));

                if (Blnins >= 2)
                    return (Blnins);
                else
                    return -1;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message, ee);
            }
        }

        /// <summary>
        /// Same shape as ECSDataIns, but a single affected row is enough: a count of 1 returns 1,
        /// and a count of 0 returns -1.
        /// </summary>
        public int BudgetDataIns(string xmldoc)
        {
            try
            {
                int Blnins = 0;
                Blnins = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "BudgetDataIns",
                    ModHelper.CreateParameter("@xmlData", SqlDbType.VarChar, 1000000, ParameterDirection.Input, xmldoc));
                if (Blnins >= 1)
                    return (Blnins);
                else
                    return -1;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message, ee);
            }
        }

        /// <summary>
        /// Returns the first value of fnCheckRecordinECSMAS, cast to int. Month and year are sent
        /// as Int, the bill number as NVarChar(3) and the code as NVarChar(4).
        /// </summary>
        public int CheckRecordinECSMas(int mth, int yr, string billno, string docode)
        {
            try
            {
                // The cast needs a boxed int. A null result, a DBNull or a bigint value makes it
                // throw, and the catch turns that into -1, the same value any database failure
                // gives.
                return (int)SqlHelper.ExecuteScalar(CommandType.StoredProcedure, "fnCheckRecordinECSMAS"
                    , ModHelper.CreateParameter("@mth", SqlDbType.Int, 4, ParameterDirection.Input, mth)
                    , ModHelper.CreateParameter("@yr", SqlDbType.Int, 4, ParameterDirection.Input, yr)
                    , ModHelper.CreateParameter("@billno", SqlDbType.NVarChar, 3, ParameterDirection.Input, billno)
                    , ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 4, ParameterDirection.Input, docode));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return -1;
        }
        #endregion

        /// <summary>
        /// Returns the whole DataSet from GetBranchCodes4FileUpload for a four-character TOCode.
        /// There is no try block, so errors reach the caller directly.
        /// </summary>
        public DataSet GetBranchCodes4FileUpload(string TOCode)
        {
            return SqlHelper.ExecuteDataset(CommandType.StoredProcedure,
                "GetBranchCodes4FileUpload",
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4,
                ParameterDirection.Input, TOCode));
        }

        /// <summary>
        /// Same as GetBranchCodes4FileUpload but against GetBankCodes4FileUpload. Errors are
        /// likewise left to the caller.
        /// </summary>
        public DataSet GetBankCodes4FileUpload(string TOCode)
        {
            return SqlHelper.ExecuteDataset(CommandType.StoredProcedure,
                "GetBankCodes4FileUpload",
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4,
                ParameterDirection.Input, TOCode));
        }
        /// <summary>
        /// Runs GetOnlineBillType with no parameters. A failure is caught and turned into null, so
        /// the caller must check the reader before use.
        /// </summary>
        public SqlDataReader GetOnlineBillType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetOnlineBillType");
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Unlike its neighbours, this method wraps and rethrows errors from GetAllDOCodes, so
        /// callers see an exception rather than null.
        /// </summary>
        public SqlDataReader GetAllDOCodes(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllDOCodes",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// FromDate and TODate arrive as strings but are typed DateTime, so the conversion happens
        /// when the command runs. A string that cannot be read as a date fails there, and the
        /// method returns null.
        /// </summary>
        public SqlDataReader GetEcrollData(string FromDate, string TODate, string BankCode, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetEcrollData",
                    ModHelper.CreateParameter("@FromDate", SqlDbType.DateTime, 10, ParameterDirection.Input, FromDate),
                    ModHelper.CreateParameter("@TODate", SqlDbType.DateTime, 10, ParameterDirection.Input, TODate),
                    ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 3, ParameterDirection.Input, BankCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Same TOCode lookup as GetAllDOCodes but against GetAllDOCodesforCounter, and here a
        /// failure gives null instead of an exception.
        /// </summary>
        public SqlDataReader GetAllDOCodesforCounter(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllDOCodesforCounter",
                     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Reads office codes from ElectricityMasOfficeCodeGet for one TOCode. Returns null if
        /// anything fails.
        /// </summary>
        public SqlDataReader GetOfficeCodes(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ElectricityMasOfficeCodeGet",
                     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        
        /// <summary>
        /// Looks up a cheque number, sent as NVarChar(10), in GetChqDetails. Errors are caught and
        /// null is returned.
        /// </summary>
        public SqlDataReader GetChqDetails(String chqno)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChqDetails",
                            ModHelper.CreateParameter("@chqno", SqlDbType.NVarChar, 10, ParameterDirection.Input, chqno));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Writes one set of token and cheque details to UpdateRecordsinPTable over a connection
        /// created here and disposed in finally. The double amount is sent as Decimal and the
        /// string Dt as DateTime, so both are converted when the command runs.
        /// </summary>
        public void UpdateRecordsinPTable(long TokenNo, string chequeno, string docode, string dpcode, double amount,
            string Dt,string nature,string paymenttype)
        {
            try
            {
                // Stored in the instance field, so it replaces whatever connection the previous
                // such call left there.
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[8];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@chequeno", SqlDbType.VarChar, 7, ParameterDirection.Input, chequeno);
                param[2] = ModHelper.CreateParameter("@docode", SqlDbType.VarChar, 5, ParameterDirection.Input, docode);
                param[3] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 15, ParameterDirection.Input, dpcode);
                param[4] = ModHelper.CreateParameter("@amount", SqlDbType.Decimal, 12, ParameterDirection.Input, amount);
                param[5] = ModHelper.CreateParameter("@ChqDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Dt);
                param[6] = ModHelper.CreateParameter("@Nature", SqlDbType.VarChar, 1, ParameterDirection.Input, nature);
                param[7] = ModHelper.CreateParameter("@PaymentType", SqlDbType.VarChar, 1, ParameterDirection.Input, paymenttype);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateRecordsinPTable", param);
            }
            catch(Exception exc)
            {
                // Any failure, including a conversion error on Dt or amount, comes out as an
                // ApplicationException holding only the original message; the inner exception and
                // its stack trace are not carried over.
                throw new ApplicationException(exc.Message);
            }
            finally
            {
                // Dispose also closes the connection if it is still open after the helper call.
                if (connection != null)
                    connection.Dispose();
            }
        
        }

        /// <summary>
        /// Sends one token number to DeleteRecordinPTable. Connection lifetime and error handling
        /// are the same as in UpdateRecordsinPTable.
        /// </summary>
        public void DeleteRecordinPTable(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 20, ParameterDirection.Input, TokenNo);            
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeleteRecordinPTable", param);
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Sends one field change to InsertRecordinAATable: type, table, key, field name, old and
        /// new value, time and user. PK arrives as a string but is typed BigInt, and UpdateDate as
        /// a string typed DateTime, so a non-numeric key or an unreadable date fails when the
        /// command runs and surfaces as an ApplicationException.
        /// </summary>
        public void InsertRecordinAATable(string type,string TableName,string PK,string FieldName,string OldValue,string NewValue,string UpdateDate,string UserName)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[8];
                param[0] = ModHelper.CreateParameter("@Type", SqlDbType.Char, 8, ParameterDirection.Input, type);
                param[1] = ModHelper.CreateParameter("@TableName", SqlDbType.NVarChar, 20, ParameterDirection.Input, TableName);
                param[2] = ModHelper.CreateParameter("@PK", SqlDbType.BigInt, 20, ParameterDirection.Input, PK);
                param[3] = ModHelper.CreateParameter("@FieldName", SqlDbType.NVarChar, 150, ParameterDirection.Input, FieldName);
                param[4] = ModHelper.CreateParameter("@OldValue", SqlDbType.NVarChar, 120, ParameterDirection.Input, OldValue);
                param[5] = ModHelper.CreateParameter("@NewValue", SqlDbType.NVarChar, 380, ParameterDirection.Input, NewValue);
                param[6] = ModHelper.CreateParameter("@UpdateDate", SqlDbType.DateTime, 100, ParameterDirection.Input, UpdateDate);
                param[7] = ModHelper.CreateParameter("@UserName", SqlDbType.NVarChar, 100, ParameterDirection.Input, UserName);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertRecordinAATable", param);
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Returns the full DataSet for one token. The DataSet is filled before the finally block
        /// disposes the connection, and a DataSet is disconnected, so the caller can still read it
        /// after this method returns.
        /// </summary>
        public DataSet GetRecordsFromPTable(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);            
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRecordsFromPTable", param);

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Returns the scalar from GetDPCode for an NVarChar(11) head code. No matching row gives
        /// null directly; a DBNull or non-string result makes the cast throw, and that ends in
        /// null, as does any database error.
        /// </summary>
        public string GetDPCode(string MHCode)
        {
            try
            {
                return ((string)SqlHelper.ExecuteScalar(CommandType.StoredProcedure, "GetDPCode"
                    , ModHelper.CreateParameter("@MHCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCode)));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }

        /// <summary>
        /// Same as GetDPCode but against GetDPCodeRefund, with the code sent as NVarChar(15)
        /// instead of 11.
        /// </summary>
        public string GetDPCodeRefund(string MHCode)
        {
            try
            {
                return ((string)SqlHelper.ExecuteScalar(CommandType.StoredProcedure, "GetDPCodeRefund"
                    , ModHelper.CreateParameter("@MHCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, MHCode)));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }

        /// <summary>
        /// Filters GetDPCodeforInputChequeEntry by code and a one-character nature. Errors are
        /// wrapped and rethrown rather than turned into null.
        /// </summary>
        public SqlDataReader GetDPCodeforInputChequeEntry(string DPCode,string Nature)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCodeforInputChequeEntry",
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@Nature", SqlDbType.NVarChar, 1, ParameterDirection.Input, Nature));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        public SqlDataReader GetDPCodeforRefund_Receipt(string DPCode,string DepositType)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCodeforRefund_Receipt",
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@DepositType", SqlDbType.NVarChar, 1, ParameterDirection.Input, DepositType));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Runs CheckDel for an int bill type on its own connection and reports the row count as a
        /// flag.
        /// </summary>
        public bool CheckDel(int Billtype)
        {
            try
            {
                int result;
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@Billtype", SqlDbType.Int, 8, ParameterDirection.Input, Billtype);

                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CheckDel", param);

                // Only exactly one affected row gives true. Both 0 rows and 2 rows give false.
                if (result == 1)
                    return true;
                else
                    return false;

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
    
        /// <summary>
        /// Sends DOCode, DPCode and TOCode to GetBudgetAmount and returns its reader, or null if
        /// the call fails.
        /// </summary>
        public SqlDataReader GetBudgetAmount(string DOCode, string DPCode, DateTime billdate,string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetBudgetAmount",
                    ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }

        /// <summary>
        /// Runs fnGetAdditionalAllot and reads the answer from the return-value parameter instead
        /// of from a result set.
        /// </summary>
        public int GetAdditionalAllot(string DOCode, string DPCode, DateTime billdate,string TOCode)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[5];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[2] = ModHelper.CreateParameter("@billdate", SqlDbType.DateTime, 10, ParameterDirection.Input, billdate);
                param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // Declared BigInt and narrowed with Convert.ToInt32 below; if the value is outside
                // the int range, the conversion throws and the catch turns that into 0.
                param[4] = ModHelper.CreateParameter("@Retval", SqlDbType.BigInt, 8, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "fnGetAdditionalAllot", param);
                // DBNull maps to 0. A missing value, an overflow and a database failure therefore
                // all reach the caller as 0.
                return (param[4].Value == System.DBNull.Value ? 0 : Convert.ToInt32(param[4].Value));

            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return 0;
        }

        /// <summary>
        /// Reads a long sum from the return value of fnBillSum for a DPCode, DOCode and TOCode.
        /// DBNull and any failure both give 0.
        /// </summary>
        public long GetBillSum(string dpcode, string docode, string TOCode)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                param[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[3] = ModHelper.CreateParameter("@Retval", SqlDbType.BigInt, 8, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "fnBillSum", param);
                return (param[3].Value == System.DBNull.Value ? 0 : Convert.ToInt64(param[3].Value));               
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return 0;
        }
        /// <summary>
        /// Same as GetBillSum but keyed by token number instead of TOCode, and run against
        /// fnBillSum1. DBNull and failures again give 0.
        /// </summary>
        public long GetBillSum1(string dpcode, string docode, long tokenno)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                param[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                param[2] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 5, ParameterDirection.Input, tokenno);                
                param[3] = ModHelper.CreateParameter("@Retval", SqlDbType.BigInt, 8, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "fnBillSum1", param);                
                return (param[3].Value == System.DBNull.Value ? 0 : Convert.ToInt64(param[3].Value));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return 0;
        }

        /// <summary>
        /// Returns the return value of CheckBillBudgeted as text. The parameter is declared
        /// Char(1), and whatever it holds after the call is turned into a string.
        /// </summary>
        public string CheckBillBudgeted(string billType)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, billType);
                param[1] = ModHelper.CreateParameter("@Budget", SqlDbType.Char, 1, ParameterDirection.ReturnValue);
                
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CheckBillBudgeted", param );

                // A null Value makes ToString throw. That failure, like any database error, ends
                // in null.
                return param[1].Value.ToString();

            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return null;
        }

        /// <summary>
        /// Asks doRefp2Check about a one-character nature and a three-character DHCode, reading a
        /// Bit return value.
        /// </summary>
        public bool doRefp2Check( string nature, string DHCode)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, nature);
                param[1] = ModHelper.CreateParameter("@DHCode", SqlDbType.NVarChar, 3, ParameterDirection.Input, DHCode);
                param[2] = ModHelper.CreateParameter("@ReturnVal", SqlDbType.Bit, 1, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "doRefp2Check", param);

                // Convert.ToBoolean maps any nonzero value to true. A DBNull value throws
                // InvalidCastException, which is wrapped and rethrown to the caller.
                if(Convert.ToBoolean(param[2].Value) == true)
                    return true;
                else
                    return false;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }

        }

        /// <summary>
        /// Turns the first column of the first row from DOBudgetCheck into a bool, on a connection
        /// created here and disposed in finally.
        /// </summary>
        public bool DOBudgetCheck(string DOCode, string DPCode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                object budgetflag = new object();
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                budgetflag = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "DOBudgetCheck", param);
                // Only a non-empty value other than y or Y gives false. No row (null) gives true;
                // a NULL column comes back as DBNull, whose text is empty, so that gives true too.
                // "Y" gives true and "N" gives false.
                if (budgetflag != null)
                {
                    if (budgetflag.ToString().Length > 0)
                        return (budgetflag.ToString().ToLower() == "y" ? true : false);
                    else
                        return true;
                }
                else
                    return true;

            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Sends a one-character flag for a DOCode and DPCode pair, together with the user name, to
        /// UpdateDOBudgetCheck. Errors come back as an ApplicationException holding only the
        /// message.
        /// </summary>
        public void UpdateDOBudgetCheck(string Budgetflag, string DOCode, string DPCode, string Username)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "UpdateDOBudgetCheck",
                        ModHelper.CreateParameter("@Budgetflag",SqlDbType.NVarChar, 1,ParameterDirection.Input,Budgetflag),
                        ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                        ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                        ModHelper.CreateParameter("@Username", SqlDbType.NVarChar, 50, ParameterDirection.Input, Username));
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Passes a DOCode and a serial number to the UpdateSerialNumber procedure. Errors become
        /// an ApplicationException with only the message.
        /// </summary>
        public void UpdateSerialNoFlag(string DOCode, string serialNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "UpdateSerialNumber",
                            ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                            ModHelper.CreateParameter("@SerialNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, serialNo));
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        public long CounterStageIns(string DPCode, string DOCode, string BillType, long BillAmount, int CounterID,
            string CounterUserId, string serialNo, string ecs, string linkcd, int Unit,string TOCode)
        {
            try
            {

                SqlParameter[] param = new SqlParameter[12];
                param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[2] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                param[3] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 13, ParameterDirection.Input, BillAmount);
                param[4] = ModHelper.CreateParameter("@CounterID", SqlDbType.Int, 4, ParameterDirection.Input, CounterID);
                param[5] = ModHelper.CreateParameter("@CounterUserId", SqlDbType.NVarChar, 50, ParameterDirection.Input, CounterUserId);
                param[6] = ModHelper.CreateParameter("@SerialNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, serialNo);
                param[7] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);
                param[8] = ModHelper.CreateParameter("@Lnkcode", SqlDbType.NVarChar, 18, ParameterDirection.Input, linkcd);
                param[9] = ModHelper.CreateParameter("@BAS_UNIT", SqlDbType.Int, 4, ParameterDirection.Input, Unit);
                param[10] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // An output-only parameter; its Value is meaningful only after the command has
                // run.
                param[11] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Output);
                int result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CounterStageIns", param);

                // More than one affected row counts as success. A count of 2 returns the token,
                // while a count of 1 returns -1 and the output is ignored. Convert.ToInt64 on a
                // DBNull output throws, and that is wrapped and rethrown.
                if (result > 1)
                    return Convert.ToInt64(param[11].Value);
                else
                    return -1;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Like CounterStageIns, but the caller supplies the token number as an input, there is no
        /// link code, unit or TOCode, and neither a row count nor a result is checked.
        /// </summary>
        public void CounterStageInsToken(string DPCode, string DOCode, string BillType, long BillAmount, int CounterID,
                                        string CounterUserId,string serialNo,string ecs,long tokenno)
        {
            try
            {

                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CounterStageInsToken",
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                    ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType),
                    ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 9, ParameterDirection.Input, BillAmount),
                    ModHelper.CreateParameter("@CounterID", SqlDbType.Int, 4, ParameterDirection.Input, CounterID),
                    ModHelper.CreateParameter("@CounterUserId", SqlDbType.NVarChar, 50, ParameterDirection.Input, CounterUserId),
                    ModHelper.CreateParameter("@SerialNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, serialNo),
                    ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs),
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenno));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Sends a new link code as VarChar(16) and a token number to EcsMasUpdateTokenno. Errors
        /// are wrapped and rethrown.
        /// </summary>
        public void EcsMasUpdateTokenno(string newLinkCode, long mTokenNo)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "EcsMasUpdateTokenno",
                    ModHelper.CreateParameter("@newLinkCode", SqlDbType.VarChar, 16, ParameterDirection.Input, newLinkCode),
                    ModHelper.CreateParameter("@mTokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, mTokenNo));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        public void RollBackBulkInsertion(string LinkCode)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "RollBackBulkInsertion",
                    ModHelper.CreateParameter("@LinkCode", SqlDbType.VarChar, 18, ParameterDirection.Input, LinkCode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
      
        /// <summary>
        /// Same single-parameter call as RollBackBulkInsertion, against RollBackEcsData.
        /// </summary>
        public void RollBackEcsData(string LinkCode)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "RollBackEcsData",
                    ModHelper.CreateParameter("@LinkCode", SqlDbType.VarChar, 18, ParameterDirection.Input, LinkCode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Online counterpart of CounterStageIns. The amount is a double sent as Decimal, there is
        /// no link code, unit or TOCode, and the token comes from the output parameter at index 6.
        /// </summary>
        public long CounterStageOnlineIns(string DPCode, string DOCode, string BillType, double BillAmount, int CounterID,
            string CounterUserId, string serialNo, string ecs)
        {
            try
            {

                SqlParameter[] param = new SqlParameter[9];
                param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                param[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[2] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                param[3] = ModHelper.CreateParameter("@BillAmount", SqlDbType.Decimal, 12, ParameterDirection.Input, BillAmount);
                param[4] = ModHelper.CreateParameter("@CounterID", SqlDbType.Int, 4, ParameterDirection.Input, CounterID);
                param[5] = ModHelper.CreateParameter("@CounterUserId", SqlDbType.NVarChar, 50, ParameterDirection.Input, CounterUserId);
                param[6] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Output);
                param[7] = ModHelper.CreateParameter("@SerialNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, serialNo);
                param[8] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);
                int result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CounterStageOnlineIns", param);

                // Same rule as CounterStageIns: more than one affected row returns the token,
                // otherwise -1.
                if (result > 1)
                    return Convert.ToInt64(param[6].Value);
                else
                    return -1;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Returns only the first table of GetOnlinebills. The user type id is a string typed as
        /// Int, so a non-numeric value fails when the command runs and becomes an
        /// ApplicationException.
        /// </summary>
        public DataTable GetOnlineBills(string txtUsertypeid)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetOnlinebills",
                     ModHelper.CreateParameter("@UserTypeid", SqlDbType.Int, 8, ParameterDirection.Input, txtUsertypeid)).Tables[0];
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
        }

        /// <summary>
        /// Parses the date string under en-US rules, so it is read month first whatever the
        /// server's culture is. A string that cannot be parsed, or any later failure, is caught and
        /// null is returned.
        /// </summary>
        public DataTable GetBillStatusByDate(string txtDate, string TOCode)
        {
            try
            {
                System.IFormatProvider format = new System.Globalization.CultureInfo("en-US", true);                
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetBillStatusByDate",
                ModHelper.CreateParameter("@Transdate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(txtDate, format)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)).Tables[0];            

            }
            catch (Exception exc)
            { Exception err = new Exception(exc.Message, exc); }
            return null;
        }
        /// <summary>
        /// Returns the first table from GetSTOCode for a TOCode, or null if anything fails.
        /// </summary>
        public DataTable Getstoname(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetSTOCode",
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)).Tables[0];
            }
            catch (Exception exc)
            { Exception err = new Exception(exc.Message, exc); }
            return null;
        }
        /// <summary>
        /// TokenNo arrives as a string but is sent as BigInt, so a non-numeric value fails when the
        /// command runs and null is returned.
        /// </summary>
        public SqlDataReader BillStatusGet(string TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BillStatusGet",
                 ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;

        }
        /// <summary>
        /// Same string-to-BigInt token handling as BillStatusGet, against ChequenoGet. Null on
        /// failure.
        /// </summary>
        public SqlDataReader ChequenoGet(string TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ChequenoGet",
                ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Same token handling against BillReturnGet. Null on failure.
        /// </summary>
        public SqlDataReader BillReturnGet(string TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BillReturnGet",
                ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }

        /// <summary>
        /// Sends a token number with ReturnBy and ReturntoWhom, each as VarChar(100), to
        /// UpdateBillReturnStatus. Errors are caught here and do not reach the caller.
        /// </summary>
        public void UpdateBillReturnStatus(long Tokenno, string ReturnBy, string ReturntoWhom)
        {
            try
            {
                SqlHelper.ExecuteReader(CommandType.StoredProcedure, "UpdateBillReturnStatus",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, Tokenno),
                    ModHelper.CreateParameter("@ReturnBy", SqlDbType.VarChar, 100, ParameterDirection.Input, ReturnBy),
                    ModHelper.CreateParameter("@BillReturnToWhom", SqlDbType.VarChar, 100, ParameterDirection.Input, ReturntoWhom));

            }
            catch(Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Here the link code is an int sent as Int, while other methods in this class send link
        /// codes as strings. Errors are wrapped and rethrown.
        /// </summary>
        public SqlDataReader GetECSBill(int linkcode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetECSBill",
                         ModHelper.CreateParameter("@LinkCode", SqlDbType.Int, 4, ParameterDirection.Input, linkcode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Asks checkSerialNumber whether a DOCode and serial number pair returns a value, by
        /// reading a scalar on a connection created here.
        /// </summary>
        public bool CheckSerialNumber(string DOCode,string SerialNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                object sernum = null;
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@SerialNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SerialNo);

                sernum = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "checkSerialNumber", param);
                // A NULL column comes back as DBNull, whose text is empty, so the result is false.
                // No row at all leaves sernum null, ToString throws, and the caller receives an
                // ApplicationException.
                if (sernum.ToString().Length > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
        }
        /// <summary>
        /// Returns the first table of FillDPCode. The table can still be used after the connection
        /// is disposed in finally.
        /// </summary>
        public DataTable FillDPCode(string DOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "FillDPCode", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Same pattern against GetSerialNumberlist. Here the DOCode parameter is declared fifty
        /// characters wide instead of five.
        /// </summary>
        public DataTable FillSerialNo(string DOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 50, ParameterDirection.Input, DOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSerialNumberlist", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Reads GetDOCodeFromDDOMas for a TOCode and DOCode pair and returns its first table; the
        /// connection is disposed afterwards.
        /// </summary>
        public DataTable GetDOCodeFromDDOMas(string TOCode,string DOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[2];

                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDOCodeFromDDOMas", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the first table of GetUNITFromTNTC70A for a DOCode and TOCode pair. Errors are
        /// wrapped and rethrown.
        /// </summary>
        public DataTable GetUNITFromTNTC70A(string DOCode, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetUNITFromTNTC70A", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns the first table of DdoGet for a DOCode and TOCode pair, with the same connection
        /// and error handling as GetUNITFromTNTC70A.
        /// </summary>
        public DataTable DdoGet(string DOCode, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DdoGet", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Passes bill type, DOCode, DPCode (declared fifty wide) and TOCode to GetSubDPCode.
        /// Stored-procedure parameters are bound by name, so listing them in a different order from
        /// the signature has no effect.
        /// </summary>
        public SqlDataReader GetSubDPCode(string BillType, string DPCode, string DOCode,string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                    "GetSubDPCode",
                    ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 50, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    );
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Reads GetDOCode_DPCode for a bill type, DOCode and TOCode. Errors are wrapped and
        /// rethrown.
        /// </summary>
        public SqlDataReader GetDOCode_DPCode(string BillType, string DOCode, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDOCode_DPCode",
                    ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    );
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Fetches one challan's details by an NVarChar(20) number and returns the first table
        /// only; the connection is disposed afterwards.
        /// </summary>
        public DataTable GetChallanDetailsforBank(string sChallanno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, sChallanno);


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChallanDetailsforBank", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Same challan lookup as GetChallanDetailsforBank, against
        /// GetChallanDetailsforBankRealization.
        /// </summary>
        public DataTable GetChallanDetailsforBankRealization(string sChallanno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, sChallanno);


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChallanDetailsforBankRealization", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Turns the date string into the DateTime value with the shared cvtdt helper, whereas
        /// GetChequeScrollReport uses Convert.ToDateTime for the same purpose.
        /// </summary>
        public DataTable GetBankScrollReport(string sTransdate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@Transdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sTransdate));
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetBankScrollReport", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Convert.ToDateTime reads the string under the current thread culture, so the same text
        /// can mean a different day on a machine set to another culture. An unreadable string is
        /// wrapped and rethrown.
        /// </summary>
        public DataTable GetChequeScrollReport(string sTransdate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@Transdate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(sTransdate));
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChequeScrollReport", param).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Sends a challan number, its date and a one-character payment mode to UpdateChallanDate.
        /// The date string is parsed under the current culture before it is sent.
        /// </summary>
        public void UpdateChallanDate(string sChallanno, string sChallandate, string sPaymentmode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, sChallanno);
                param[1] = ModHelper.CreateParameter("@ChallanDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(sChallandate));
                param[2] = ModHelper.CreateParameter("@PaymentMode", SqlDbType.NVarChar, 1, ParameterDirection.Input, sPaymentmode);


                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateChallanDate", param);
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Same three inputs and the same date parsing as UpdateChallanDate, sent to
        /// ChallanAcceptAtCreation.
        /// </summary>
        public void ChallanAcceptAtCreation(string sChallanno, string sChallandate, string sPaymentmode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, sChallanno);
                param[1] = ModHelper.CreateParameter("@ChallanDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(sChallandate));
                param[2] = ModHelper.CreateParameter("@PaymentMode", SqlDbType.NVarChar, 1, ParameterDirection.Input, sPaymentmode);


                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChallanAcceptAtCreation", param);
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Same three inputs and the same date parsing again, sent to UpdateChallanRealizationDate.
        /// </summary>
        public void UpdateChallanRealizationDate(string sChallanno, string sChallandate, string sPaymentmode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, sChallanno);
                param[1] = ModHelper.CreateParameter("@ChallanDate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(sChallandate));
                param[2] = ModHelper.CreateParameter("@PaymentMode", SqlDbType.NVarChar, 1, ParameterDirection.Input, sPaymentmode);


                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateChallanRealizationDate", param);
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Returns the whole DataSet of PassedBillDetailsGet for a DoCode and DpCode pair; the
        /// DataSet is filled before the connection is disposed.
        /// </summary>
        public DataSet PassedBillDetailsGet(string DoCode, string DpCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
                param[1] = ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DpCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "PassedBillDetailsGet", param);
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Opens the reader on a connection built here and kept in the shared field. There is no
        /// finally block, so this method does not dispose the connection; it goes with the returned
        /// reader, which the caller must close.
        /// </summary>
        public SqlDataReader GetElectricity(string DOCode,string TOCode)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetElecticity", param);
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Returns a parameterless reader from getBankname on a connection created here. As in
        /// GetElectricity, closing is left to whoever uses the reader.
        /// </summary>
        public SqlDataReader getbankname()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "getBankname");
            }
            catch(Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Parameterless reader from GetDPCodeDesc, using the same connection handling as
        /// getbankname.
        /// </summary>
        public SqlDataReader GetDPCodeDesc()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetDPCodeDesc");

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Runs TestSP4PosRegister with no parameters and returns its reader on a connection
        /// created here.
        /// </summary>
        public SqlDataReader DrillDownPosRegister()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "TestSP4PosRegister");

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Parameterless reader from GetDOCode. Errors are wrapped and rethrown.
        /// </summary>
        public SqlDataReader GetDOCode()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetDOCode");

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }     
        /// <summary>
        /// Reads budgetBillDetailsGet for a DoCode, DpCode and TOCode. Returns null if the call
        /// fails.
        /// </summary>
        public SqlDataReader budgetBillDetailsGet(string DoCode, string DpCode,string TOCode)
        {
            try
            {
               connection = new SqlConnection(connectionString);
               return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "budgetBillDetailsGet",
                     ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode),
                     ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DpCode),
                     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }

        public long CheckEcsdatainEcsmas(string docode, string billno, int mon, int year)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[5];
                param[0] = ModHelper.CreateParameter("@Docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                param[1] = ModHelper.CreateParameter("@Billno", SqlDbType.NVarChar, 3, ParameterDirection.Input, billno);
                param[2] = ModHelper.CreateParameter("@Mon", SqlDbType.Int, 2, ParameterDirection.Input, mon);
                param[3] = ModHelper.CreateParameter("@Year", SqlDbType.Int, 4, ParameterDirection.Input, year);
                param[4] = ModHelper.CreateParameter("@Tokno", SqlDbType.BigInt, 15, ParameterDirection.Output);

                int result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CheckEcsdatainEcsmas", param);

                // There are three outcomes: the token when more than one row was affected, -1 when
                // one or no row was, and 0 when the call threw.
                if (result > 1)
                    return Convert.ToInt64(param[4].Value);
                else
                    return -1;
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return 0;
        }

        /// <summary>
        /// Year and month arrive as strings and are typed SmallInt and TinyInt. A month of "300"
        /// exceeds TinyInt's 0 to 255 range and fails just as text does, so the method returns
        /// null.
        /// </summary>
        public SqlDataReader GetMonthforBalance(string Dpcode, string year, string month)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetMonthforBalance",
                ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, Dpcode),
                ModHelper.CreateParameter("@Month", SqlDbType.TinyInt, 2, ParameterDirection.Input, month),
                ModHelper.CreateParameter("@Year", SqlDbType.SmallInt, 4, ParameterDirection.Input, year));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Same query narrowed to one DOCode. Month and year arrive as ints here but are still sent
        /// as TinyInt and SmallInt.
        /// </summary>
        public SqlDataReader GetMonthforBalance4PerticularDo(string Dpcode, string Docode, int month, int year)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetMonthforBalance4PerticularDo",
                ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, Dpcode),
                ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, Docode),
                ModHelper.CreateParameter("@Month", SqlDbType.TinyInt, 2, ParameterDirection.Input, month),
                ModHelper.CreateParameter("@Year", SqlDbType.SmallInt, 4, ParameterDirection.Input, year));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }

            return null;
        }
        /// <summary>
        /// Sends a two-character code to GetBillTypeNew. Returns null if the call fails.
        /// </summary>
        public SqlDataReader GetBillcode(string bcode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillTypeNew",
                ModHelper.CreateParameter("@bcode", SqlDbType.NVarChar, 2, ParameterDirection.Input, bcode));
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Sends a token number and an int status to UpdateBillStatus. Errors are wrapped and
        /// rethrown.
        /// </summary>
        public void UpdateBillStatus(long mTokenNo, int billstatus)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "UpdateBillStatus",
                    ModHelper.CreateParameter("@mTokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, mTokenNo),
                    ModHelper.CreateParameter("@billstatus", SqlDbType.Int, 16, ParameterDirection.Input, billstatus));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }

        }
        /// <summary>
        /// Reads GetNatureRefP2 for a three-character code and a one-character nature, the same
        /// widths that doRefp2Check uses.
        /// </summary>
        public SqlDataReader GetNatureRefP2(string Code, string Nature)
        {

            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                    "GetNatureRefP2",
                ModHelper.CreateParameter("@Code", SqlDbType.NVarChar, 3, ParameterDirection.Input, Code),
                ModHelper.CreateParameter("@Nature", SqlDbType.NVarChar, 1, ParameterDirection.Input, Nature));

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }

        }
        /// <summary>
        /// Reads GetDPCodeRefP3 for an NVarChar(15) DPCODE. Errors are wrapped and rethrown.
        /// </summary>
        public SqlDataReader GetDPCodeRefP3(string DPCODE)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCodeRefP3",
                    ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Same call shape as GetDPCodeRefP3, against GetDPCodeRefP4.
        /// </summary>
        public SqlDataReader GetDPCodeRefP4(string DPCODE)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCodeRefP4",
                    ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        public SqlDataReader GetMHCodebudsub(string MHCODE)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetMHCodebudsub",
                    ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCODE));
            }
            catch(Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        /// <summary>
        /// Gets the next token number for a TOCode from the return value of GetNextAMTokenNumber.
        /// The scalar result of the call is not used.
        /// </summary>
        public long GetNextAMTokenno(string TOCode)
        {
            try
            {
                
                long tokno;

                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);                
                param[1] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.ReturnValue);

                SqlHelper.ExecuteScalar(CommandType.StoredProcedure, "GetNextAMTokenNumber", param);

                // The value is turned into text and then back into a long. A DBNull gives empty
                // text and a FormatException, and that, like any other failure, ends in 0L.
                tokno = Convert.ToInt64(param[1].Value.ToString());
                return tokno;
            }
            catch (Exception exc)
            {
                Exception err = new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return 0L;
        }
        /// <summary>
        /// Runs GetOnlineTokenNo with no parameters. Errors are wrapped and rethrown.
        /// </summary>
        public SqlDataReader GetOnlineTokenNo()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetOnlineTokenNo");
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }

        }
        /// <summary>
        /// Returns the first table of GetOnlineTokenDetails for one token; the connection is
        /// disposed afterwards.
        /// </summary>
        public DataTable GetOnlineTokenDetails(long TokenNo)
        {
            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetOnlineTokenDetails", param).Tables[0];           

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns the whole DataSet that GetEmployeeDetails fills for a token, not only its first
        /// table.
        /// </summary>
        public DataSet GetEmployeeDetails(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetEmployeeDetails", param);                
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
        /// <summary>
        /// Calls the same GetDOCode_DPCode procedure as GetDOCode_DPCode but lists the parameters
        /// in another order. Because they are bound by name, the same values give the same result.
        /// </summary>
        public SqlDataReader GetDOCode_DPCodeOL(string DOCode, string BillType, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDOCode_DPCode",
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                    ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    );
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Same inputs as GetSubDPCode, but the procedure called is GetLast4DigitDPCode.
        /// </summary>
        public SqlDataReader GetSubDPCodeOL(string BillType, string DOCode, string DPCode, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                    "GetLast4DigitDPCode",
                    ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 50, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    );
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        
         /// <summary>
         /// Runs UpdateStatusInCounter for one token on its own connection. As in CheckDel, true
         /// means exactly one affected row, and any other count gives false.
         /// </summary>
         public bool UpdateStatusInCounter(long TokenNo)
         {
             try
            {
                int result;
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);           
                
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateStatusInCounter", param);

                if (result == 1)
                    return true;
                else
                    return false;

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }
    }
}
