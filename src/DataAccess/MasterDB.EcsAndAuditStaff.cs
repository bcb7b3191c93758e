/*
 * Wraps stored procedures for water meter office records, ECS batches and credit details, a mail
 * procedure and audit staff posts. Each method packs its arguments into typed SqlParameters
 * through ModHelper.CreateParameter and runs one procedure through SqlHelper. Writes mostly report
 * success as exactly one affected row, while reads return a DataSet, a first DataTable, a string
 * or an open SqlDataReader. Most methods store a new SqlConnection in the shared connection field
 * (connectionForMSDB for mail) and dispose it in finally; the rest call SqlHelper overloads that
 * take no connection from this class. Failures are rethrown either as Exception with the original
 * as InnerException or, in the ECS methods, as ApplicationException carrying only the message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {
        # region WaterMas
        /// <summary>
        /// Runs WaterMasUpt without passing a connection, so opening and closing one is left to
        /// SqlHelper. The bool comes from the affected-row count: only a count of exactly 1 gives
        /// true, and a count of 0 or 2 gives false rather than an exception.
        /// </summary>
        public bool WaterMasUpt(string DoCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string MeterNo, string dept, string TOCode) 
        {
            try 
            {
                int result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "WaterMasUpt",
                    ModHelper.CreateParameter("@DoCode",SqlDbType.NVarChar, 5,ParameterDirection.Input,DoCode),
                    ModHelper.CreateParameter("@OfficeCode",SqlDbType.NVarChar, 11,ParameterDirection.Input,OfficeCode),
                    ModHelper.CreateParameter("@OfficeName",SqlDbType.NVarChar, 50,ParameterDirection.Input,OfficeName),
                    ModHelper.CreateParameter("@OfficeAdd1",SqlDbType.NVarChar, 50,ParameterDirection.Input,OfficeAdd1),
                    ModHelper.CreateParameter("@OfficeAdd2",SqlDbType.NVarChar, 50,ParameterDirection.Input,OfficeAdd2),
                    ModHelper.CreateParameter("@OfficeAdd3",SqlDbType.NVarChar, 50,ParameterDirection.Input,OfficeAdd3),
                    ModHelper.CreateParameter("@MeterNo",SqlDbType.NVarChar, 10,ParameterDirection.Input,MeterNo),
                    ModHelper.CreateParameter("@dept",SqlDbType.NVarChar, 4,ParameterDirection.Input,dept),
                    ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode));

                // Any count other than one, whether smaller or larger, falls to the false branch,
                // so callers cannot tell "nothing changed" from "several rows changed".
                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eventException)
            {

                // Wrapping keeps the database error's message at the top level and the original
                // exception, with its type and stack trace, as InnerException.
                throw new Exception(eventException.Message, eventException);
            }
        }

        /// <summary>
        /// Filters only by TOCode and hands back the whole DataSet, so every result set the
        /// procedure produces reaches the caller.
        /// </summary>
        public DataSet WaterMasGet(string TOCode)
        {
            try
            {

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "WaterMasGet",
                    ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode));

            }
            catch (Exception eventException)
            {
                throw new Exception(eventException.Message, eventException);
            }
        }

        /// <summary>
        /// Same shape as WaterMasGet, but narrows the rows by DOCode as well; DOCode is sized 5 and
        /// TOCode 4, matching the other methods here.
        /// </summary>
        public DataSet WaterMasGetonDDO(string TOCode, string DOCode)
        {
            try
            {

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "WaterMasGetonDDO",
                    ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode),
                    ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar, 5,ParameterDirection.Input,DOCode));

            }
            catch (Exception eventException)
            {
                throw new Exception(eventException.Message, eventException);
            }
        }



        /// <summary>
        /// Deletes by four keys. The result is true only when exactly one row is affected, so a
        /// call whose keys match nothing returns false.
        /// </summary>
        public bool WaterMasDel(string DOCode, string OfficeCode, string MeterNo, string TOCode)
        {
            try
            {

                // The connection lives in the class field, not a local, and each call replaces
                // whatever the field held before; the finally block below disposes the connection
                // made here.
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[4];
                parameter[0] = ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar, 5,ParameterDirection.Input,DOCode);
                parameter[1] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode);
                parameter[2] = ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo);
                parameter[3] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);

                // This overload takes the connection built above, so its lifetime is controlled by
                // this method rather than by SqlHelper.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "WaterMasDel", parameter);
                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message, eventException);
            }
            finally
            {
                // The null check covers the case where an exception is thrown before the field is
                // assigned.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        # endregion

        /// <summary>
        /// Returns an open reader with no try/catch, so a SqlException reaches the caller
        /// unwrapped, and the reader must be read and closed by the caller.
        /// </summary>
        public SqlDataReader WaterDetGet(string DoCode, string TOCode)
        {
            SqlParameter[] parameter = new SqlParameter[2];
            parameter[0] = ModHelper.CreateParameter("@DoCode",SqlDbType.NVarChar, 5,ParameterDirection.Input,DoCode);
            parameter[1] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "WaterDetGet", parameter);
        }
        /// <summary>
        /// SANO is sent as NVarChar of size 3, so callers pass short codes here.
        /// </summary>
        public SqlDataReader SuffixGetDetail(string SANO)
        {
            SqlParameter[] parameter = new SqlParameter[1];
            parameter[0] = ModHelper.CreateParameter("@SANO",SqlDbType.NVarChar, 3,ParameterDirection.Input,SANO);

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "SuffixGetDetail", parameter);
        }

        /// <summary>
        /// The table name is sent as an ordinary parameter value, so the choice of table is made
        /// inside the procedure. The number comes back through the procedure's return value, not a
        /// result set.
        /// </summary>
        public int fnGetMaxSNoWater(string DOCode, string TOCode,string TableName)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[4];
                parameter[0] = ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar, 5,ParameterDirection.Input,DOCode);
                parameter[1] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);
                parameter[2] = ModHelper.CreateParameter("@TableName",SqlDbType.NVarChar, 25,ParameterDirection.Input,TableName);
                // A ReturnValue parameter takes no input value; it is filled by the procedure's
                // RETURN and can only be read after the call completes.
                parameter[3] = ModHelper.CreateParameter("@ReturnVal",SqlDbType.SmallInt, 3, ParameterDirection.ReturnValue);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fnGetMaxSNoWater", parameter);

                // Convert.ToInt16 narrows the value before it widens to int: a return of 42 gives
                // 42, while anything above 32767 throws OverflowException, which is rethrown
                // wrapped.
                return Convert.ToInt16(parameter[3].Value);
                
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message,eventException);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        
        # region ECS
        /// <summary>
        /// Returns the first column of the first row the procedure yields, as a string, or null
        /// when it yields no rows.
        /// </summary>
        public string GetBatchNumber(string ecstype, string TOCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[2];
                parameter[0] = ModHelper.CreateParameter("@ecstype",SqlDbType.NVarChar, 1,ParameterDirection.Input,ecstype);
                parameter[1] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);

                // The reader is not closed here; disposing the connection in finally ends it,
                // which is why the value is read out before the method returns.
                SqlDataReader dr = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetBatchNumber", parameter);
                if (dr.Read())
                {
                    // A database NULL in that column becomes an empty string, because
                    // DBNull.ToString() gives "", so "" means a row with no value and null means
                    // no row at all.
                    return dr[0].ToString();

                }
                else
                {
                    return null;
                }


            }
            catch (Exception eventException)
            {

                // Unlike the water and audit methods, only the message is kept: the original
                // exception type, InnerException and stack trace are dropped, so callers cannot
                // catch SqlException from here.
                throw new ApplicationException(eventException.Message);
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
        /// Works like GetBatchNumber, narrowed by an 11-character batch number, and shares its
        /// null-versus-empty-string results.
        /// </summary>
        public string GetEcsNet(string ecstype, string batchnumber, string TOCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[3];
                parameter[0] = ModHelper.CreateParameter("@ecstype",SqlDbType.NVarChar, 1,ParameterDirection.Input,ecstype);
                parameter[1] = ModHelper.CreateParameter("@batchnumber", SqlDbType.NVarChar, 11, ParameterDirection.Input, batchnumber);
                parameter[2] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);

                SqlDataReader dr = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetEcsNet", parameter);
                if (dr.Read())
                {
                    return dr[0].ToString();

                }
                else
                {
                    return null;
                }


            }
            catch (Exception eventException)
            {

                throw new ApplicationException(eventException.Message);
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
        /// Returns only the first table of the filled DataSet; any further result sets from the
        /// procedure are dropped.
        /// </summary>
        public DataTable GetTokenNoforECS(string batchnumber, string TOCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[2];

                parameter[0] = ModHelper.CreateParameter("@batchnumber", SqlDbType.NVarChar, 11, ParameterDirection.Input, batchnumber);
                parameter[1] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);


                // If the procedure returns no result set, Tables[0] throws
                // IndexOutOfRangeException, which the catch turns into an ApplicationException.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTokenNoforECS", parameter).Tables[0];



            }
            catch (Exception eventException)
            {

                throw new ApplicationException(eventException.Message);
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
        /// Reads credit details for one batch; like GetTokenNoforECS, only the first result table
        /// is returned.
        /// </summary>
        public DataTable ECSCreditDetailsGetBAtchNo(string batchnumber, string TOCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[2];

                // The batch number goes out under the name @ECSBatch, the same name
                // ECSCreditDetailsIns uses when it writes these rows.
                parameter[0] = ModHelper.CreateParameter("@ECSBatch", SqlDbType.NVarChar, 11, ParameterDirection.Input, batchnumber);
                parameter[1] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);


                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "ECSCreditDetailsGetBAtchNo", parameter).Tables[0];



            }
            catch (Exception eventException)
            {

                throw new ApplicationException(eventException.Message);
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
        /// The cheque date is sent as text of up to 10 characters with no parsing here, so any
        /// format check happens in the procedure. The affected-row count is discarded, so a token
        /// that matches nothing passes silently.
        /// </summary>
        public void InputDateUpdEcsBills(long tokenno, string chqDyDate,string userid)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[3];

                parameter[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenno);
                parameter[1] = ModHelper.CreateParameter("@chqDyDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, chqDyDate);
                parameter[2] = ModHelper.CreateParameter("@userid", SqlDbType.NVarChar, 10, ParameterDirection.Input, userid);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InputDateUpdEcsBills", parameter);
            }
            catch (Exception eventException)
            {
                throw new ApplicationException(eventException.Message);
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
        /// Runs the procedure InsertEcsCheque. The batch number goes as VarChar rather than
        /// NVarChar, and the amount as BigInt, so only whole-number amounts can be passed.
        /// </summary>
        public void EcsBatchinChequeDo(string batchno, long ecsamount)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[2];
                parameter[0] = ModHelper.CreateParameter("@BatchNo",SqlDbType.VarChar, 11,ParameterDirection.Input,batchno);
                parameter[1] = ModHelper.CreateParameter("@Amount", SqlDbType.BigInt, 12,ParameterDirection.Input,ecsamount);



                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertEcsCheque", parameter);

            }
            catch (Exception eventException)
            {
                throw new ApplicationException(eventException.Message);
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
        /// Settlement date, record count and total amount all travel as strings up to 200
        /// characters. For example, a count of "25" arrives as the text "25", leaving any
        /// conversion to the procedure. Nothing is returned, and only exceptions signal failure.
        /// </summary>
        public void ECSCreditDetailsIns(string Batchno,string SetDate,string NoOfRecords, string Amount,string User,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter=new SqlParameter[6];

                parameter[0]=ModHelper.CreateParameter("@ECSBatch",SqlDbType.NVarChar, 11,ParameterDirection.Input,Batchno);
                parameter[1]=ModHelper.CreateParameter("@SettlementDate", SqlDbType.NVarChar,200,ParameterDirection.Input,SetDate);
                parameter[2]=ModHelper.CreateParameter("@TotalRecords", SqlDbType.NVarChar,200,ParameterDirection.Input,NoOfRecords);
                parameter[3]=ModHelper.CreateParameter("@TotalAmount", SqlDbType.NVarChar, 200,ParameterDirection.Input,Amount);
                parameter[4]=ModHelper.CreateParameter("@User",SqlDbType.NVarChar, 50,ParameterDirection.Input,User);
                parameter[5]=ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);

                SqlHelper.ExecuteNonQuery(connection,CommandType.StoredProcedure,"ECSCreditDetailsIns",parameter);
            }
            catch (Exception eventException)
            {
                throw new ApplicationException(eventException.Message);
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


        #region genaral
        /// <summary>
        /// Executes a stored procedure to send a log mail
        /// </summary>
        public void sp_send_dbmail(string ProfileName, string recipients, string subject, string body, string body_format)
        {
            try
            {
                // Mail runs on its own connection field and connection string, kept apart from the
                // connection field the other methods use, and it is disposed in finally the same
                // way.
                connectionForMSDB = new SqlConnection(connectionStringForMSDB);

                SqlParameter[] parameter = new SqlParameter[5];
                parameter[0] = ModHelper.CreateParameter("@profile_name", SqlDbType.NVarChar, 25, ParameterDirection.Input, ProfileName);
                parameter[1] = ModHelper.CreateParameter("@recipients", SqlDbType.NVarChar, 50, ParameterDirection.Input, recipients);
                parameter[2] = ModHelper.CreateParameter("@subject", SqlDbType.NVarChar, 50, ParameterDirection.Input, subject);
                // Int32.MaxValue as the size keeps the message body from being capped at a small
                // fixed length.
                parameter[3] = ModHelper.CreateParameter("@body", SqlDbType.NVarChar, Int32.MaxValue, ParameterDirection.Input, body);
                // Four characters fits the format names TEXT and HTML.
                parameter[4] = ModHelper.CreateParameter("@body_format", SqlDbType.NVarChar, 4, ParameterDirection.Input, body_format);


                SqlHelper.ExecuteNonQuery(connectionForMSDB, CommandType.StoredProcedure, "sp_send_dbmail", parameter);
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message, eventException);
            }
            finally
            {
                if (connectionForMSDB != null)
                {
                    connectionForMSDB.Dispose();
                }
            }

        }
        #endregion

        #region ECS Reports

        /// <summary>
        /// Returns the first result table for one batch. TOCode is sized 7 here, where the other
        /// methods size it 4.
        /// </summary>
        public DataTable GetEcsReportData(string ecs, string batchnumber, string TOCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[3];
                parameter[0] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);
                parameter[1] = ModHelper.CreateParameter("@batchnumber", SqlDbType.NVarChar, 11, ParameterDirection.Input, batchnumber);
                parameter[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 7, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetEcsReportData", parameter).Tables[0];

            }
            catch (Exception eventException)
            {

                throw new ApplicationException(eventException.Message);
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


        #region Audit Staff

        /// <summary>
        /// Takes no arguments and closes nothing, unlike the methods that dispose their connection
        /// in finally, so the returned reader stays open for the caller to consume.
        /// </summary>
        public SqlDataReader GetDOCODE()
        {
            try
            {
                // Exceptions raised here are thrown on, with the original kept as InnerException.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDOMainCode");
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            // A failed query throws, so this line is not reached.
            return null;
        }

        /// <summary>
        /// Adds a row through Add_NGGOMas using three fixed-width NChar keys. It returns true only
        /// when exactly one row is affected.
        /// </summary>
        public bool GOMASIns(string Dep, string Docode, string gono)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[3];
                parameter[0] = ModHelper.CreateParameter("@Dep", SqlDbType.NChar, 5, ParameterDirection.Input, Dep);
                parameter[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NChar, 5, ParameterDirection.Input, Docode);
                parameter[2] = ModHelper.CreateParameter("@GONO", SqlDbType.NChar, 10, ParameterDirection.Input, gono);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Add_NGGOMas", parameter);

                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message, eventException);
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
        /// Takes the same three keys as GOMASIns, so a row added with given values is removed by
        /// passing the same values to Del_NGGOMas.
        /// </summary>
        public bool GOMASDel(string Dep, string Docode, string gono)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[3];
                parameter[0] = ModHelper.CreateParameter("@Dep", SqlDbType.NChar, 5, ParameterDirection.Input, Dep);
                parameter[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NChar, 5, ParameterDirection.Input, Docode);
                parameter[2] = ModHelper.CreateParameter("@GONO", SqlDbType.NChar, 10, ParameterDirection.Input, gono);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Del_NGGOMas", parameter);

                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message, eventException);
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
        /// Reads one value through ExecuteScalar. The keys are sent as NVarChar here, though
        /// GOMASIns and GOMASDel send them as NChar.
        /// </summary>
        public string GetGONO(string dep, string docode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[2];
                parameter[0] = ModHelper.CreateParameter("@Dep", SqlDbType.NVarChar, 5, ParameterDirection.Input, dep);
                parameter[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);


                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GETGONO", parameter);

                // Convert.ToString turns both a missing row (null) and a database NULL into an
                // empty string, so unlike GetBatchNumber this never returns null.
                return Convert.ToString(result);
            }
            catch (Exception eventException)
            {
                throw new Exception(eventException.Message, eventException);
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
        /// Same contract as GetDOCODE: the caller closes the returned reader, and an exception is
        /// thrown when the query fails.
        /// </summary>
        public SqlDataReader GetDesig()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDesigCode");
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            return null;

        }

        /// <summary>
        /// Inserts an audit post through Add_AuditMaster with eight values. BAS and Unit are
        /// non-Unicode Char, the keys NChar, and the post count is converted to int before the
        /// call.
        /// </summary>
        public bool NGPayIns(string BAS, string Unit, string Dep, string DOCode, string GONo, string Desig, string Scale, string NOPost)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[8];
                parameter[0] = ModHelper.CreateParameter("@BAS", SqlDbType.Char, 10, ParameterDirection.Input, BAS);
                parameter[1] = ModHelper.CreateParameter("@Unit", SqlDbType.Char, 10, ParameterDirection.Input, Unit);
                parameter[2] = ModHelper.CreateParameter("@Dep", SqlDbType.NChar, 5, ParameterDirection.Input, Dep);
                parameter[3] = ModHelper.CreateParameter("@DOCode", SqlDbType.NChar, 5, ParameterDirection.Input, DOCode);
                parameter[4] = ModHelper.CreateParameter("@GONo", SqlDbType.NChar, 10, ParameterDirection.Input, GONo);
                parameter[5] = ModHelper.CreateParameter("@Desig", SqlDbType.NChar, 10, ParameterDirection.Input, Desig);
                parameter[6] = ModHelper.CreateParameter("@Scale", SqlDbType.NVarChar, 25, ParameterDirection.Input, Scale);
                // Convert.ToInt32 turns "3" into 3 and a null string into 0. A non-numeric value
                // such as "abc" throws FormatException before the procedure runs, and that
                // exception is rethrown wrapped.
                parameter[7] = ModHelper.CreateParameter("@NOPost", SqlDbType.Int, 10, ParameterDirection.Input, Convert.ToInt32(NOPost));

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Add_AuditMaster", parameter);

                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message, eventException);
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
        /// Removes by the first five values NGPayIns takes, leaving out designation, scale and post
        /// count; success again means exactly one affected row.
        /// </summary>
        public bool NGPayDel(string BAS, string Unit, string Dep, string DOCode, string GONo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[5];
                parameter[0] = ModHelper.CreateParameter("@BAS", SqlDbType.Char, 10, ParameterDirection.Input, BAS);
                parameter[1] = ModHelper.CreateParameter("@Unit", SqlDbType.Char, 10, ParameterDirection.Input, Unit);
                parameter[2] = ModHelper.CreateParameter("@Dep", SqlDbType.NChar, 5, ParameterDirection.Input, Dep);
                parameter[3] = ModHelper.CreateParameter("@DOCode", SqlDbType.NChar, 5, ParameterDirection.Input, DOCode);
                parameter[4] = ModHelper.CreateParameter("@GONo", SqlDbType.NChar, 10, ParameterDirection.Input, GONo);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Del_AuditMaster", parameter);

                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eventException)
            {

                throw new Exception(eventException.Message, eventException);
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
        /// Reads by the same five keys NGPayDel uses and returns the full DataSet rather than its
        /// first table.
        /// </summary>
        public DataSet NGPayGet(string BAS, string Unit, string Dep, string DOCode, string GONo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameter = new SqlParameter[5];
                parameter[0] = ModHelper.CreateParameter("@BAS", SqlDbType.Char, 10, ParameterDirection.Input, BAS);
                parameter[1] = ModHelper.CreateParameter("@Unit", SqlDbType.Char, 10, ParameterDirection.Input, Unit);
                parameter[2] = ModHelper.CreateParameter("@Dep", SqlDbType.NChar, 5, ParameterDirection.Input, Dep);
                parameter[3] = ModHelper.CreateParameter("@DOCode", SqlDbType.NChar, 5, ParameterDirection.Input, DOCode);
                parameter[4] = ModHelper.CreateParameter("@GONo", SqlDbType.NChar, 10, ParameterDirection.Input, GONo);

                // A filled DataSet holds its rows in memory, so it stays usable after the finally
                // block disposes the connection; a reader returned this way would not.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "select_AuditMaster", parameter);

            }
            catch (Exception eventException)
            {
                throw new Exception(eventException.Message, eventException);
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
