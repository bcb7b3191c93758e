/*
 * Administrative data access built on SQL Server stored procedures. Each method creates a new
 * SqlConnection from the connection string read at construction. Where the procedure takes
 * parameters, the method builds its SqlParameter array through ModHelper.CreateParameter, then
 * runs the procedure through SqlHelper. DataSet methods dispose the connection in finally once the
 * set is filled. Non-query methods turn the affected-row count into a bool by a rule that differs
 * from method to method. Failures are rethrown as new exceptions, so callers see an exception
 * rather than false when the database call itself fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
	/// <summary>
	/// Summary description for AdminDB.
	/// </summary>
	public class AdminDB
	{
		/// <summary>
		/// Read once in the constructor and reused by every call.
		/// </summary>
		string connectionString;
		/// <summary>
		/// Reassigned at the start of each call and disposed in that call's finally, so a single
		/// instance should not run two calls at once.
		/// </summary>
		SqlConnection connection;

		public AdminDB()
		{			
			// Read as a property at construction, so a later change to GetConnectionString is not
			// seen by an existing AdminDB.
			connectionString = SqlHelper.GetConnectionString;
		}

		/// <summary>
		/// Sends the whole document as one NText parameter sized 20000. Returns true whenever the
		/// procedure runs without error, since the row count is not checked, and throws otherwise.
		/// </summary>
		public bool UpdateSecondaryPwds(string pwdXmlText)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlParams = new SqlParameter[1];
				sqlParams[0] = ModHelper.CreateParameter("@DocText", SqlDbType.NText, 20000, ParameterDirection.Input, pwdXmlText);
				SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSecondaryPwds", sqlParams);
				return true;
			}
			catch(Exception e)
			{
				// Rewraps with the same message and keeps the original as InnerException, so the
				// underlying SQL error stays reachable.
				throw new Exception(e.Message, e);
			}
			finally
			{
				// Runs on success and failure alike. The null check covers a failure before the
				// connection was assigned.
				if(connection != null) connection.Dispose();
			}
		}

		/// <summary>
		/// Takes no parameters. The DataSet is filled before finally disposes the connection, so
		/// the returned tables stay usable.
		/// </summary>
		public DataSet GetMasterForms()
		{
			try
			{
				connection = new SqlConnection(connectionString);
				return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMasterForms");
			}
			catch(Exception e)
			{
				throw new Exception(e.Message, e);
			}
			finally
			{
				if(connection != null) connection.Dispose();
			}
		}

		/// <summary>
		/// TOCode is bound as NVarChar(4); Getindmascode below adds a five-character Indcode ahead
		/// of it.
		/// </summary>
		public DataSet Getindmas(string TOCode)
		{
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[1];
                connection = new SqlConnection(connectionString);
                sqlParams[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getIndmas", sqlParams);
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

        public DataSet Getindmascode(string Indcode, string TOCode)
		{
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[2];
                connection = new SqlConnection(connectionString);
                sqlParams[0] = ModHelper.CreateParameter("@Indcode", SqlDbType.NVarChar, 5, ParameterDirection.Input, Indcode);
                sqlParams[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getIndmascode", sqlParams);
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

        /// <summary>
        /// Uses the same four-character TOCode filter as Getindmas.
        /// </summary>
        public DataSet UsersAllFromUsersAvailable(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[1];
                sqlParams[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UsersAllFromUsersAvailable", sqlParams);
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
        /// <summary>
        /// The user id is bound as NVarChar(10), the same size UsersAvailableDelete uses.
        /// </summary>
        public DataSet UsersAvailableGet(string id)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParams = new SqlParameter[1];
                sqlParams[0] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, id);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "UsersAvailableGet", sqlParams);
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

        public bool UsersAvailableDelete(string UserId)
		{
			try
			{
				connection = new SqlConnection(connectionString);
				SqlParameter[] sqlParams = new SqlParameter[1];
				sqlParams[0] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserId);
				int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UsersAvailableDelete", sqlParams);
				// Only exactly one affected row counts as success; 0 rows, or more than one, gives
				// false.
				if (result == 1)
					return true;
				else
					return false;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message, e);
			}
			finally
			{
				if(connection != null) connection.Dispose();
			}
		}
		public bool TakeBackup(string drive,string dbname,string type)
		{
			try
			{
				connection =new SqlConnection(connectionString);
				SqlParameter[] sqlParams=new SqlParameter[3];
				sqlParams[0]=ModHelper.CreateParameter("@drive",SqlDbType.NVarChar,5,ParameterDirection.Input,drive);
				sqlParams[1]=ModHelper.CreateParameter("@dbName",SqlDbType.NVarChar,50,ParameterDirection.Input,dbname);
				sqlParams[2]=ModHelper.CreateParameter("@backupTypeToRun",SqlDbType.Char,1,ParameterDirection.Input,type);
				int result=SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"sp_BackupDb",sqlParams);
				// Success here is a result of -1, which ExecuteNonQuery returns when no
				// rows-affected count is reported. Any count, including 0, gives false.
				if(result==-1)
					return true;
				return false;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message,e);
			}
			finally
			{
				if(connection!=null)connection.Dispose();
			}
		}


		/// <summary>
		/// Binds 33 string arguments to named parameters of the ToweentyfourGFrom procedure, with
		/// Mode limited to one character.
		/// </summary>
		public bool GForm( string Mode,
							string AccountsOfficeIdentificationNo ,
							string Aoname ,
							string AOAddressLine1 ,
							string AOAddressLine2 ,
							string AOAddressLine3 ,
							string AOAddressLine4 ,
							string AOCity ,
							string AOState ,
							string AOPin ,
							string StdCode ,
							string PhoneNo ,
							string EmailID ,
							string ResponsibalePersonName ,
							string ResponsibalePersonDesignation ,
							string Financialyear ,
							string AOCategory ,
                            string ResponsibalePersonPin,
							string ResponsibalePersonAddress1 ,
							string ResponsibalePersonAddress2 ,
							string ResponsibalePersonAddress3 ,
							string ResponsibalePersonAddress4 ,
							string ResponsibalePersonCity ,
							string ResponsibalePersonState ,
							string ResponsibalePersonStdCode ,
							string ResponsibalePersonPhoneno ,
							string ResponsibalePersonEmailID ,
							string ResponsibalePersonMobileno ,
							string StateName ,
							string MinistryDepartmentName ,
							string SubMinistryName ,
							string PAORegistrationNo ,
                            string TOCode)
		{
			try
			{
				connection=new SqlConnection(connectionString);
				// The array holds exactly 33 entries, one per method argument, so adding an
				// argument means enlarging it.
				SqlParameter[] sqlParams=new SqlParameter[33];
				sqlParams[0]=ModHelper.CreateParameter("@Mode",SqlDbType.NVarChar,1,ParameterDirection.Input,Mode);
				sqlParams[1]=ModHelper.CreateParameter("@AccountsOfficeIdentificationNo",SqlDbType.NVarChar,7,ParameterDirection.Input,AccountsOfficeIdentificationNo);
				// Parameter sizes cap the fields: names and e-mail addresses at 75 characters,
				// address lines and cities at 25, phone numbers at 10 and pins at 6.
				sqlParams[2]=ModHelper.CreateParameter("@Aoname",SqlDbType.NVarChar,75,ParameterDirection.Input,Aoname);
				sqlParams[3]=ModHelper.CreateParameter("@AOAddressLine1",SqlDbType.NVarChar,25,ParameterDirection.Input,AOAddressLine1);
				sqlParams[4]=ModHelper.CreateParameter("@AOAddressLine2",SqlDbType.NVarChar,25,ParameterDirection.Input,AOAddressLine2);
				sqlParams[5]=ModHelper.CreateParameter("@AOAddressLine3",SqlDbType.NVarChar,25,ParameterDirection.Input,AOAddressLine3);
				sqlParams[6]=ModHelper.CreateParameter("@AOAddressLine4",SqlDbType.NVarChar,25,ParameterDirection.Input,AOAddressLine4);
				sqlParams[7]=ModHelper.CreateParameter("@AOCity",SqlDbType.NVarChar,25,ParameterDirection.Input,AOCity);
				sqlParams[8]=ModHelper.CreateParameter("@AOState",SqlDbType.NVarChar,2,ParameterDirection.Input,AOState);
				sqlParams[9]=ModHelper.CreateParameter("@AOPin",SqlDbType.NVarChar,6,ParameterDirection.Input,AOPin);
				sqlParams[10]=ModHelper.CreateParameter("@StdCode",SqlDbType.NVarChar,5,ParameterDirection.Input,StdCode);
				sqlParams[11]=ModHelper.CreateParameter("@PhoneNo",SqlDbType.NVarChar,10,ParameterDirection.Input,PhoneNo);
				sqlParams[12]=ModHelper.CreateParameter("@EmailID",SqlDbType.NVarChar,75,ParameterDirection.Input,EmailID);
				sqlParams[13]=ModHelper.CreateParameter("@ResponsibalePersonName",SqlDbType.NVarChar,75,ParameterDirection.Input,ResponsibalePersonName);
				sqlParams[14]=ModHelper.CreateParameter("@ResponsibalePersonDesignation",SqlDbType.NVarChar,75,ParameterDirection.Input,ResponsibalePersonDesignation);
				sqlParams[15]=ModHelper.CreateParameter("@Financialyear",SqlDbType.NVarChar,25,ParameterDirection.Input,Financialyear);
				sqlParams[16]=ModHelper.CreateParameter("@AOCategory",SqlDbType.NVarChar,2,ParameterDirection.Input,AOCategory);
				sqlParams[17]=ModHelper.CreateParameter("@ResponsibalePersonAddress1",SqlDbType.NVarChar,25,ParameterDirection.Input,ResponsibalePersonAddress1);
				sqlParams[18]=ModHelper.CreateParameter("@ResponsibalePersonAddress2",SqlDbType.NVarChar,25,ParameterDirection.Input,ResponsibalePersonAddress2);
				sqlParams[19]=ModHelper.CreateParameter("@ResponsibalePersonAddress3",SqlDbType.NVarChar,25,ParameterDirection.Input,ResponsibalePersonAddress3);
				sqlParams[20]=ModHelper.CreateParameter("@ResponsibalePersonAddress4",SqlDbType.NVarChar,25,ParameterDirection.Input,ResponsibalePersonAddress4);
				sqlParams[21]=ModHelper.CreateParameter("@ResponsibalePersonCity",SqlDbType.NVarChar,25,ParameterDirection.Input,ResponsibalePersonCity);
				sqlParams[22]=ModHelper.CreateParameter("@ResponsibalePersonState",SqlDbType.NVarChar,2,ParameterDirection.Input,ResponsibalePersonState);
				sqlParams[23]=ModHelper.CreateParameter("@ResponsibalePersonStdCode",SqlDbType.NVarChar,5,ParameterDirection.Input,ResponsibalePersonStdCode);
				sqlParams[24]=ModHelper.CreateParameter("@ResponsibalePersonPhoneno",SqlDbType.NVarChar,10,ParameterDirection.Input,ResponsibalePersonPhoneno);
				sqlParams[25]=ModHelper.CreateParameter("@ResponsibalePersonEmailID",SqlDbType.NVarChar,75,ParameterDirection.Input,ResponsibalePersonEmailID);
				sqlParams[26]=ModHelper.CreateParameter("@ResponsibalePersonMobileno",SqlDbType.NVarChar,10,ParameterDirection.Input,ResponsibalePersonMobileno);
				// StateName, MinistryDepartmentName and SubMinistryName are sized 2, 3 and 3
				// characters.
				sqlParams[27]=ModHelper.CreateParameter("@StateName",SqlDbType.NVarChar,2,ParameterDirection.Input,StateName);
				sqlParams[28]=ModHelper.CreateParameter("@MinistryDepartmentName",SqlDbType.NVarChar,3,ParameterDirection.Input,MinistryDepartmentName);
				sqlParams[29]=ModHelper.CreateParameter("@SubMinistryName",SqlDbType.NVarChar,3,ParameterDirection.Input,SubMinistryName);
				sqlParams[30]=ModHelper.CreateParameter("@PAORegistrationNo",SqlDbType.NVarChar,7,ParameterDirection.Input,PAORegistrationNo);
                // ResponsibalePersonPin is the eighteenth method argument but is bound at index
                // 31, after PAORegistrationNo. Stored procedure parameters are matched by name, so
                // array position need not follow argument order.
                sqlParams[31] = ModHelper.CreateParameter("@ResponsiblepersonPin", SqlDbType.NVarChar, 6, ParameterDirection.Input, ResponsibalePersonPin);
                sqlParams[32] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
				int val=0;
				 val=SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"ToweentyfourGFrom",sqlParams);
				 // Any positive affected-row count is success, while 0 or -1 gives false, the
				 // opposite of the rule in TakeBackup.
				 if(val>0)
					 return true;			
				 return false;

			}
            catch (Exception e)
            {

				// Unlike the other methods, this throws an ApplicationException carrying only the
				// message, so the original exception is not attached as InnerException.
				throw new ApplicationException(e.Message);
			}
			finally
			{
				if(connection!=null)connection.Dispose();
			}
		}

        /// <summary>
        /// Returns an open SqlDataReader from SqlHelper.ExecuteReader. There is no finally block
        /// here, so closing the reader is left to the caller.
        /// </summary>
        public SqlDataReader GetITHeader(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure,"GetITHeader",
                    new SqlParameter[] { ModHelper.CreateParameter("TOCode",SqlDbType.NVarChar,4,ParameterDirection.Input,TOCode) });
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
	}
}
