/*
 * Wraps a set of stored procedures as methods on CommonDB: updates that set sub-account and head
 * codes on tokens and challans, bill-pass status changes, next-challan-number lookups, challan and
 * code readers, and date-filtered view lists. Most methods follow one pattern. Each builds a new
 * SqlConnection from connectionString into the class's connection field, builds typed parameters
 * with ModHelper.CreateParameter, runs the procedure through SqlHelper, and disposes that
 * connection in finally. DataTable methods return only the first table of the result. Reader
 * methods pass no connection of their own and hand the open SqlDataReader to the caller. Several
 * methods come in pairs, where the AM variant calls a procedure with an AM suffix and the same
 * parameters.
 */
#region NameSpaces

using System;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace bravoDor.DataAccess
{
	public partial class CommonDB
	{
		#region Methods

        /// <summary>
        /// Sets the sub-account number on the row for one token through the
        /// UpdateSubAccountNoForOSQ procedure and returns nothing, so the caller cannot tell
        /// whether any row matched.
        /// </summary>
        public void UpdateSubAccountNoForOSQ(long tokenNo, string saccno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The sub-account code is declared as VarChar of size 3 and the token as BigInt,
                // so callers are expected to pass codes of at most three characters.
                SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
										    ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno)
										};
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSubAccountNoForOSQ", sqlparams);

            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so the SQL error details
                // and stack stay available to the caller.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

           
        }

        /// <summary>
        /// Same parameters and flow as UpdateSubAccountNoForOSQ, but it runs the
        /// UpdateSubAccountNoForOSQAM procedure instead.
        /// </summary>
        public void UpdateSubAccountNoForOSQAM(long tokenNo, string saccno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
										    ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno)
										};
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSubAccountNoForOSQAM", sqlparams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }


        }

		/// <summary>
		/// Writes a department code (up to 20 characters) and a head code (up to 4 characters)
		/// against a token through UpdateP2AdhdCode. The R2 methods below do the same keyed by
		/// challan number instead of token.
		/// </summary>
		public void UpdateP2AdhdCode(long TokenNo, string dpcode, string adhdcode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo),
										    ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 20, ParameterDirection.Input, dpcode),
										    ModHelper.CreateParameter("@adhdcode", SqlDbType.VarChar, 4, ParameterDirection.Input, adhdcode)
										};
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateP2AdhdCode", sqlparams);
				
			}
			catch (Exception ex)
			{
				// Unlike most methods here, the rethrown exception carries only the original
				// message with a fixed suffix appended and no inner exception, so the original
				// stack trace is not passed on.
				throw new Exception(ex.Message + "Error From UpdateP2AdhdCode");
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		public void UpdateR2AdhdCode(long ChallanNo, string dpcode, string adhdcode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo),
										    ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 20, ParameterDirection.Input, dpcode),
										    ModHelper.CreateParameter("@adhdcode", SqlDbType.VarChar, 4, ParameterDirection.Input, adhdcode)
										};
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateR2AdhdCode", sqlparams);

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Token-keyed head-code update for the AM procedure set. Like UpdateP2AdhdCode, it appends
		/// a fixed suffix to the message and drops the inner exception on failure.
		/// </summary>
		public void UpdateP2AdhdCodeAM(long TokenNo, string dpcode, string adhdcode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo),
										    ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 20, ParameterDirection.Input, dpcode),
										    ModHelper.CreateParameter("@adhdcode", SqlDbType.VarChar, 4, ParameterDirection.Input, adhdcode)
										};
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateP2AdhdCodeAM", sqlparams);

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error From UpdateP2AdhdCodeAM");
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Challan-keyed head-code update for the AM procedure set, with the same three parameters
		/// as UpdateR2AdhdCode.
		/// </summary>
		public void UpdateR2AdhdCodeAM(long ChallanNo, string dpcode, string adhdcode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo),
										    ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 20, ParameterDirection.Input, dpcode),
										    ModHelper.CreateParameter("@adhdcode", SqlDbType.VarChar, 4, ParameterDirection.Input, adhdcode)
										};
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateR2AdhdCodeAM", sqlparams);

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Returns the first result table of the SubAccountAllot procedure for a department code.
		/// The method name differs from the procedure it calls.
		/// </summary>
		public DataTable SubAccountSort(string strdpcode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@sdpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, strdpcode)	
										};
				DataSet ds = new DataSet();
		
				// The empty DataSet created just above is replaced by the one SqlHelper returns,
				// so only that returned set matters.
				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "SubAccountAllot",sqlparams);
				// If the procedure produces no result set, indexing Tables[0] throws, and the
				// catch turns that into an ApplicationException holding only the message.
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// AM counterpart of SubAccountSort that calls SubAccountAllotAM with the same single code
		/// parameter.
		/// </summary>
		public DataTable SubAccountSortAM(string strdpcode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@sdpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, strdpcode)	
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "SubAccountAllotAM", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}



		/// <summary>
		/// Asks CheckReportRecords whether records exist for a date string (up to 10 characters,
		/// sent unparsed) and a code of up to 4 characters.
		/// </summary>
		public bool CheckReportRecords(string txtdateTr,string stocode)
		{
			
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr),
                                            ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode)
									};
				// ExecuteScalar yields the first column of the first row. If the procedure returns
				// no rows, retVal is null, so ToString on the next line throws and the catch
				// rethrows it.
				Object retVal = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "CheckReportRecords", sqlparams);
			
				// The check compares the scalar's text to "0". For example, a count of 3 gives "3"
				// and returns true, 0 gives "0" and returns false, and any non-numeric value other
				// than "0" also returns true.
				return (retVal.ToString() != "0" ? true : false);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Marks a nil bill as passed for one token on a given date through UpdateNillBillStatus,
		/// and reports whether any row changed.
		/// </summary>
		public bool DoNillBillPass(long tokenNo,string passeddate)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				// Convert.ToDateTime parses the date string with the current culture. A string it
				// cannot parse throws FormatException inside the try, so the error is rethrown and
				// the connection is still disposed.
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
                                            ModHelper.CreateParameter("@DyDate", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(passeddate))
									};
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateNillBillStatus", sqlparams);

				// Any positive affected-row count counts as success, so 1 or 5 rows both return
				// true. If the procedure suppresses row counts, ExecuteNonQuery reports -1 and the
				// method returns false.
				if (i >= 1)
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
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Passes a bill for a token, sending the user type as a TinyInt, and reports success
		/// through the affected-row count.
		/// </summary>
		public bool DoBillPass(long tokenNo, Int16 userTypeId)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo),
											ModHelper.CreateParameter("@userTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, userTypeId)
									};
				int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DoBillPass", sqlparams);
				// Success requires exactly one affected row, stricter than DoNillBillPass. A
				// procedure that touches 2 rows makes this return false even though changes were
				// made.
				if (i == 1)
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
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Lists objection tokens for a transaction date through sp_GetlistofObjectionTokens. The
		/// date string is parsed with Convert.ToDateTime before the call, so an unparseable date
		/// surfaces as an ApplicationException.
		/// </summary>
		public DataTable GetlistofObjectionTokens(string transDate)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@transdate", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate))
										};
				DataSet ds = new DataSet();
				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "sp_GetlistofObjectionTokens", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}


        /// <summary>
        /// Fetches the rows used to print objections for one token, filtered by user type, and
        /// returns only the first result table.
        /// </summary>
        public DataTable ObjectionList4Print(long TokenNo, int userTypeid)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlparams ={ ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo),
                                          ModHelper.CreateParameter("@Usertypeid", SqlDbType.Int, 8, ParameterDirection.Input, userTypeid)
                               };

                DataSet ds = new DataSet();

                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ObjectionList4Print",
                                                     sqlparams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

		/// <summary>
		/// Copies values into an existing parameter array by position. Given values {null, 5, p}
		/// where p is a parameter whose Value is null, the three parameters receive DBNull, 5 and
		/// DBNull.
		/// </summary>
		private static void AssignParameterValues(SqlParameter[] commandParameters, object[] parameterValues)
		{
			// A null array on either side is treated as nothing to assign, rather than as an
			// error.
			if ((commandParameters == null) || (parameterValues == null))
			{
				// Do nothing if we get no data
				return;
			}

			// We must have the same number of values as we pave parameters to put them in
			if (commandParameters.Length != parameterValues.Length)
			{
				throw new ArgumentException("Parameter count does not match Parameter Value count.");
			}

			// Iterate through the SqlParameters, assigning the values from the corresponding position in the 
			// value array
			for (int i = 0, j = commandParameters.Length; i < j; i++)
			{
				// When a value is itself a data parameter, its Value is unwrapped, so parameters
				// can be copied across commands. A null Value becomes DBNull because ADO.NET does
				// not send a plain null as SQL NULL.
				if (parameterValues[i] is IDbDataParameter)
				{
					IDbDataParameter paramInstance = (IDbDataParameter)parameterValues[i];
					if (paramInstance.Value == null)
					{
						commandParameters[i].Value = DBNull.Value;
					}
					else
					{
						commandParameters[i].Value = paramInstance.Value;
					}
				}
				else if (parameterValues[i] == null)
				{
					// A bare null is mapped to DBNull for the same reason.
					commandParameters[i].Value = DBNull.Value;
				}
				else
				{
					commandParameters[i].Value = parameterValues[i];
				}
			}
		}

		/// <summary>
		/// Returns an open reader over GetChallanDetails for one challan. The caller must read and
		/// close it. ChallanGet below runs the same procedure with the same parameter.
		/// </summary>
		public SqlDataReader GetChallanDetails(long challanNo)
		{
			try
			{
				SqlParameter sqlparams = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);

				SqlParameter[] commandParameters = new SqlParameter[1];
				commandParameters[0] = sqlparams;

				// No connection is passed in, so opening and owning the connection is left to this
				// SqlHelper overload. None of this method's code disposes anything.
				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
											  "GetChallanDetails", commandParameters);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}


			return null;
		}


		/// <summary>
		/// Returns an open reader listing codes from GetAllDOCodes for a code of up to 4
		/// characters. The caller is responsible for closing it.
		/// </summary>
		public SqlDataReader GetAllDOCodes(string TOCode)
		{
			try
			{
				SqlParameter sqlparams = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

				SqlParameter[] commandParameters = new SqlParameter[1];
				commandParameters[0] = sqlparams;

				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
											  "GetAllDOCodes", commandParameters);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}

			
			return null;
		}

        /// <summary>
        /// AM counterpart of ChallanGet that reads GetAMChallanDetails for one challan number and
        /// returns the open reader to the caller.
        /// </summary>
        public SqlDataReader AMChallanGet(long ChallanNo)
            {
                try
                {
                    SqlParameter sqlparam = 
                        ModHelper.CreateParameter("@ChallanNo",
                                                  SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);

                    SqlParameter[] commandParameters = new SqlParameter[1];
                    commandParameters[0] = sqlparam;

                    return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                  "GetAMChallanDetails", commandParameters);
               

                }

                catch (Exception ex)
                {
                    throw new Exception(ex.Message, ex);
                }
                return null;
            }

		/// <summary>
		/// Same call as GetChallanDetails: a reader over GetChallanDetails for one challan number,
		/// returned open to the caller.
		/// </summary>
		public SqlDataReader ChallanGet(long ChallanNo)
		{
			try
			{
				SqlParameter sqlparams = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, ChallanNo);

				SqlParameter[] commandParameters = new SqlParameter[1];
				commandParameters[0] = sqlparams;

				return SqlHelper.ExecuteReader(CommandType.StoredProcedure,
											  "GetChallanDetails", commandParameters);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}

			

			return null;
		}

        /// <summary>
        /// Obtains the next AM challan number for a code from the procedure's return value rather
        /// than from a result set.
        /// </summary>
        public long GetNextAMChallanNo(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // The second parameter is a ReturnValue parameter, so it needs no input value. Its
                // position at index 1 is what the code below reads back after execution.
                SqlParameter[] spParams ={  ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                                                ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 14,
                                                                          ParameterDirection.ReturnValue)
                    
                };

                // The scalar result is discarded. The call is made only so the ReturnValue
                // parameter gets filled in.
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetNextAMChallanNo", spParams);

                // The return value is read back by array position. If it were DBNull, ToString
                // would yield an empty string and the conversion below would throw.
                string strChallanNo = spParams[1].Value.ToString();

                // The text is parsed to a long. For example, a return value of 1200 becomes "1200"
                // and then 1200. A non-numeric value throws and is rethrown by the catch.
                return Convert.ToInt64(strChallanNo);

               
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

            return 0;
        }

		/// <summary>
		/// Non-AM counterpart of GetNextAMChallanNo. It calls GetNextChallanNo and reads the
		/// ReturnValue parameter at index 1 the same way.
		/// </summary>
		public long GetNextChallanNo(string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);

				SqlParameter[] spParams ={   ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                                                ModHelper.CreateParameter("@ChallanNo", SqlDbType.NVarChar, 14, 
																ParameterDirection.ReturnValue) 
										};

				SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetNextChallanNo", spParams);

				string strChallanNo = spParams[1].Value.ToString();

				return Convert.ToInt64(strChallanNo);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}

			return 0;
		}



		/// <summary>
		/// Looks up a department code for a code of up to 4 characters through GetRefdppDPCode.
		/// </summary>
		public string GetRefdppDPCode(string MHCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
                SqlParameter[] sqlparams ={ ModHelper.CreateParameter("@MHCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, MHCode) };
				// The scalar is cast directly to string. If no row comes back, the null result is
				// returned as null, while a database NULL (DBNull) fails the cast and is rethrown.
				return (string)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefdppDPCode", sqlparams);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
			return null;
		}


		/// <summary>
		/// Returns the first table of GetECSP1RecordViewlist for a parsed date, a one-character
		/// flag and a code of up to 4 characters. It is the only view-list method here with the
		/// extra flag.
		/// </summary>
		public DataTable GetP1RecordViewlist(string transDate, string ecs,string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@Ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetECSP1RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Returns the first table of GetP2RecordViewlist for a parsed transaction date and code.
		/// The P3, P4, CN and R1 to RN methods that follow differ only in the procedure they name.
		/// </summary>
		public DataTable GetP2RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
										    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		public DataTable GetP3RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP3RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		public DataTable GetP4RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP4RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Same shape as the P-series view lists, reading GetCNRecordViewlist.
		/// </summary>
		public DataTable GetCNRecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
										    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCNRecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}


		/// <summary>
		/// Same date-and-code view-list pattern, reading GetR1RecordViewlist.
		/// </summary>
		public DataTable GetR1RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR1RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		public DataTable GetR2RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR2RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		public DataTable GetR3RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR3RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		public DataTable GetR4RecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR4RecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}


		/// <summary>
		/// Same date-and-code view-list pattern, reading GetRNRecordViewlist.
		/// </summary>
		public DataTable GetRNRecordViewlist(string transDate, string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate)),
										    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRNRecordViewlist", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Returns bank challan status rows for a parsed date only, with no code filter, unlike the
		/// view lists above.
		/// </summary>
		public DataTable GetBankChallanStatus(string transDate)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@TransdateTr", SqlDbType.DateTime, 12, ParameterDirection.Input, Convert.ToDateTime(transDate))
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetBankChallanStatus", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Returns counter-stage records for a token range from FtokenNo to TTokenNo through
		/// GetAllCounterRecords. Whether the bounds are inclusive is decided by the procedure.
		/// </summary>
		public DataTable GetCounterstagetokens(long FtokenNo, long TTokenNo, string dt)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				// Here the date is sent as a 10-character NChar string and is not parsed, so its
				// format must match what GetAllCounterRecords expects.
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@Fromtoken", SqlDbType.BigInt, 8, ParameterDirection.Input, FtokenNo),
										    ModHelper.CreateParameter("@ToToken", SqlDbType.BigInt, 8, ParameterDirection.Input, TTokenNo),
										    ModHelper.CreateParameter("@date", SqlDbType.NChar, 10, ParameterDirection.Input, dt)
										};
				DataSet ds = new DataSet();
				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllCounterRecords", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Returns cheque-print records for a date string and a code through
		/// GetAllChequeprintRecords, again passing the date unparsed.
		/// </summary>
		public DataTable GetAllChequeprinttokens(string dt,string TOCode)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				// Same as GetCounterstagetokens, the date travels as fixed-length text, and a
				// shorter string is padded by the NChar type on the server.
				SqlParameter[] sqlparams ={   ModHelper.CreateParameter("@Cdate", SqlDbType.NChar, 10, ParameterDirection.Input, dt),
											ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
										};
				DataSet ds = new DataSet();

				ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllChequeprintRecords", sqlparams);
				return ds.Tables[0];
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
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
