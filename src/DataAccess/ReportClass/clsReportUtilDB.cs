/*
 * Looks up single text values for reports by calling stored procedures that each return one
 * scalar. Each lookup follows the same path: it opens a new SqlConnection from the connection
 * string read once in the constructor and builds any input parameters with
 * ModHelper.CreateParameter. It then passes both to SqlHelper.ExecuteScalar, disposes the
 * connection in finally, and turns a null result into an empty string. Failures surface as an
 * ApplicationException that carries only the original message. The connection field is shared but
 * reassigned at the start of each call, so no live connection outlives a single lookup.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace bravoDor.DataAccess.ReportClass
{
    public class clsReportUtilDB
    {
        /// <summary>
        /// Read once in the constructor and reused for every new connection the lookups create.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Each lookup reassigns this field and disposes it at the end, so between calls it is
        /// either null or a disposed connection.
        /// </summary>
        private SqlConnection connection;

        public clsReportUtilDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        public string GetDescriptionByCode(string sParamName, int sParamsize, string sParamValue, string sProcedureName)
        {
            // Placeholder only: on success the scalar overwrites it, and on failure the method
            // throws before it is read.
            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);

                // A null sParamName throws here, and the catch below rewraps that as an
                // ApplicationException like any database error.
                if (sParamName.Length > 0)
                {
                    SqlParameter[] parms = 
						new SqlParameter[]
						{ModHelper.CreateParameter(sParamName, SqlDbType.VarChar, sParamsize, ParameterDirection.Input, sParamValue)
						};
                    objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                             sProcedureName, parms);

                }
                else
                {
                    objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, sProcedureName);
                }


            }
            catch (Exception ex)
            {
                // Only the message is kept, so the caller loses the original exception type and
                // stack trace.
                throw new ApplicationException(ex.Message);

            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when
                // parameter creation or ExecuteScalar throws.
                if (connection != null)
                    connection.Dispose();
            }

            // A null scalar comes back as an empty string, so callers never receive null from this
            // method.
            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }

        /// <summary>
        /// Sends the code as VarChar(3) and the nature as VarChar(1) to GetPayBreakupdescription.
        /// Connection, error and null handling match GetDescriptionByCode.
        /// </summary>
        public string GetPayBreakupdescription(string sDPCode,string sNature)
        {
            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);

                
                    SqlParameter[] parms = 
						new SqlParameter[]
						{ModHelper.CreateParameter("@Code", SqlDbType.VarChar, 3, ParameterDirection.Input, sDPCode),
                            ModHelper.CreateParameter("@Nature", SqlDbType.VarChar, 1, ParameterDirection.Input,sNature)
						};
                    objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                             "GetPayBreakupdescription", parms);

                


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

            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }

        public string GetGroupname(string scode)
        {
            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] parms = 
						new SqlParameter[]
						{ModHelper.CreateParameter("@Code", SqlDbType.VarChar, 2, ParameterDirection.Input, scode)
						};
                objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                         "GetGroupPensionname", parms);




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

            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }

        public string GetGroupDpcode(string scode)
        {
            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] parms = 
						new SqlParameter[]
						{ModHelper.CreateParameter("@Code", SqlDbType.VarChar, 2, ParameterDirection.Input, scode)
						};
                objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                         "GetGroupDpcode", parms);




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

            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }

        public string sDoCode
        {
            get;
            set;
        }

        public string DOCode
        {
            get;
            set;
        }


        public string GetDODescription(string sDOCode,string TOCode)
        {           

            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] parms = 
						new SqlParameter[]
						{ModHelper.CreateParameter("@DOCode", SqlDbType.VarChar, 5, ParameterDirection.Input, sDOCode),
                         ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode)
						};
                objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                         "GetDOCodeDescription", parms);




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

            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }

        public string GetOfficeName(string TOCode)
        {
            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] parms = 
						new SqlParameter[]
						{
                         ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode)
						};
                objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                         "GetOfficeName", parms);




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

            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }


        public string PAODTOFlag(string TOCode)
        {
            object objDescription = new object();
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] parms = 
						new SqlParameter[]
						{
                         ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode)
						};
                objDescription = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure,
                                                         "GetDTOFlag", parms);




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

            if (objDescription == null)
                return "";
            else
                return objDescription.ToString();


        }
       

    }
}
