/*
 * Wraps a set of SQL Server stored procedures. Each public method builds its SqlParameter array
 * with ModHelper.CreateParameter and makes a single SqlHelper call. The write methods pass XML
 * text or challan fields to a procedure and turn the returned count into either that count or -1.
 * The read methods return one of three things: a SqlDataReader, the first DataTable of a DataSet,
 * or the whole DataSet. Methods that fill a DataTable or DataSet first assign a new SqlConnection,
 * built from connectionString, to the class's connection member and dispose it in their finally
 * block. Methods that return a SqlDataReader leave the reader with the caller, who must close it
 * when done.
 */
#region NameSpaces

using System;
using System.Data;
using System.Data.SqlClient;

using bravoDor.SystemFrameworks;
#endregion

namespace bravoDor.DataAccess
{
    /// <summary>
    /// Common Main Data Class, I believe I should say
    /// impelement all common routines contnet in this class
    /// </summary>

    public partial class CommonDB
    {
        /// <summary>
        /// Sends an XML document, with the TOCode and BankCode it belongs to, to the
        /// CreateTableFromXML procedure. The procedure's count is returned when it is at least 1;
        /// anything else becomes -1, so callers test for a negative result rather than for zero.
        /// </summary>
        public Int32 CreateTableFromXML(String XMLData,String TOCode,String BankCode)
        {
            try
            {
                // The XML travels as a single NText parameter declared at 2000000000 so that large
                // documents fit in one value. TOCode and BankCode are declared as NVarChar with
                // sizes 4 and 5, so callers should keep these codes within those lengths.
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "CreateTableFromXML",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@xmlData", SqlDbType.NText,2000000000, ParameterDirection.Input, XMLData),
                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                                ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, BankCode)
                            }
                );
                // Any count below 1 collapses to -1. For example, a count of 0 returns -1, a count
                // of -1 returns -1, and a count of 3 returns 3 unchanged.
                if (result >= 1)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // A SqlException reaches the caller still typed as SqlException, so callers can
                // catch that type and read its server error numbers.
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Any other failure, for example one raised while building parameters, is wrapped
                // in a plain Exception that keeps the same message and carries the original as
                // InnerException.
                throw (new System.Exception(ex.Message, ex));
            }

        }
        /// <summary>
        /// Passes a single file name, declared as NVarChar of size 50, to the DELETEScrollFile
        /// procedure. It uses the same result mapping as CreateTableFromXML: a positive count comes
        /// back as is, and zero or less becomes -1.
        /// </summary>
        public Int32 DELETEScrollFile(String FileName)
        {
            try
            {
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "DELETEScrollFile",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@FilenName", SqlDbType.NVarChar, 50, ParameterDirection.Input, FileName)
                            }
                );
                // A result of -1 here means the procedure reported a count of 0 or less for the
                // given name. The caller cannot tell this apart from other non-positive counts.
                if (result >= 1)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw (new System.Exception(ex.Message, ex));
            }

        }
        /// <summary>
        /// Stores a challan's DPCode, date and amount through SaveR2FromXML. ChallanNo and Date are
        /// strings here, but their parameters are typed BigInt and SmallDateTime. Callers must
        /// therefore pass text that reads as a whole number and as a date, or the call fails when
        /// it executes. Amt is sent as Float.
        /// </summary>
        public Int32 SaveR2FromXML(String ChallanNo, String DPCode, String Date, Double Amt)
        {
            try
            {
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "SaveR2FromXML",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@ChallNo", SqlDbType.BigInt,64, ParameterDirection.Input, ChallanNo),
                                ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                                ModHelper.CreateParameter("@Date", SqlDbType.SmallDateTime, 25, ParameterDirection.Input, Date),
                                ModHelper.CreateParameter("@Amount", SqlDbType.Float, 32, ParameterDirection.Input, Amt)
                            }
                );
                // As in the methods above, a count of 1 or more is returned and anything lower
                // gives -1.
                if (result >= 1)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw (new System.Exception(ex.Message, ex));
            }

        }
        /// <summary>
        /// Same shape as SaveR2FromXML, but calls SaveRnFromXML. It sends the RmtName text,
        /// declared at up to 40 characters, with the challan number and date, which carry the same
        /// BigInt and SmallDateTime typing rules.
        /// </summary>
        public Int32 SaveRnFromXML(String ChallanNo, String RmtName, String Date)
        {
            try
            {
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "SaveRnFromXML",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@ChallNo", SqlDbType.BigInt,64, ParameterDirection.Input, ChallanNo),
                                ModHelper.CreateParameter("@RmtName", SqlDbType.NVarChar, 40, ParameterDirection.Input, RmtName),
                                ModHelper.CreateParameter("@Date", SqlDbType.SmallDateTime, 25, ParameterDirection.Input, Date)
                            }
                );
                if (result >= 1)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw (new System.Exception(ex.Message, ex));
            }

        }
        /// <summary>
        /// Sends an XML document and a table name to ReceiptDataIns. The NText parameter is
        /// declared at 1000000000, half the size CreateTableFromXML uses. The table name is
        /// declared as NVarChar of size 15.
        /// </summary>
        public Int32 ReceiptdataIns(String xmldoc, String table)
        {
            try
            {
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "ReceiptDataIns",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@xmlData", SqlDbType.NText,1000000000, ParameterDirection.Input, xmldoc),
                                ModHelper.CreateParameter("@table", SqlDbType.NVarChar, 15, ParameterDirection.Input, table)
                            }
                );
                // The success threshold here is 2, not 1. A count of 1 returns -1 and a count of 2
                // returns 2, so a call counts as successful only when the procedure reports at
                // least two.
                if (result >= 2)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw (new System.Exception(ex.Message, ex));
            }

        }

        public SqlDataReader GetPersonalDetail(string GpfNo, string GpfSuffix)
        {
            try
            {

                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "select_PersonalDetail",
                                           // the Type cast is very Important 
                                           new SqlParameter[] {
                                       ModHelper.CreateParameter("@EmpIdNo",SqlDbType.Char,10,
                                       ParameterDirection.Input, GpfNo),
                                       ModHelper.CreateParameter("@EmpIdSuffix",SqlDbType.Char,6,
                                       ParameterDirection.Input, GpfSuffix)
                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }

            return null;

        }

        /// <summary>
        /// Passes a table name, declared as VarChar of size 50, to GETPreAuditType and returns the
        /// first table of the result. If anything fails, the method returns null rather than
        /// throwing.
        /// </summary>
        public DataTable GetPreAuditType(string table)
        {
            try
            {

                // The connection member is replaced on every call. The finally block disposes it
                // after the DataSet is filled. The returned DataTable is a disconnected ADO.NET
                // object, so it stays readable after disposal.
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
                {
                       ModHelper.CreateParameter("@table",SqlDbType.VarChar,50,
                       ParameterDirection.Input, table)
               };

                // Only Tables[0] is kept, and any further result sets from the procedure are
                // dropped. If the procedure returns no result set, indexing Tables[0] throws, and
                // the method ends at the null return below.
                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                               "GETPreAuditType", param).Tables[0];

                return Dt;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Sends BillType (NVarChar 6) and DPCode (NVarChar 15) to VolumePagesGet and returns the
        /// first table. Like GetPreAuditType, it returns null on any failure.
        /// </summary>
        public DataTable VolumePagesGet(string BillType,string DPCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
                {
                       ModHelper.CreateParameter("@BillType",SqlDbType.NVarChar,6,
                       ParameterDirection.Input, BillType),
                           ModHelper.CreateParameter("@DPCode",SqlDbType.NVarChar,15,
                       ParameterDirection.Input, DPCode)
               };

                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                               "VolumePagesGet", param).Tables[0];

                return Dt;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Looks up a telephone number (NVarChar 12) for a TOCode through Select_TelephoneDetails
        /// and returns the first table. Unlike the two methods above, a failure reaches the caller
        /// as an ApplicationException that carries only the message text.
        /// </summary>
        public DataTable GetTelephoneDetail(string TelephoneNo, string TOCode)
        {

            try
            {

                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
               {
                       ModHelper.CreateParameter("@TelephoneNo",SqlDbType.NVarChar,12,
                       ParameterDirection.Input,TelephoneNo),
                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                       ParameterDirection.Input,TOCode)
               };

                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                           "Select_TelephoneDetails", param).Tables[0];

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Returns the first table from select_GPFDetails. Here the number and suffix are declared
        /// as NVarChar 10 and 5, whereas GetSPFDetail and GetFBFDetail declare the same two values
        /// as Char(10) and Char(6). Failures are rethrown as ApplicationException.
        /// </summary>
        public DataTable GetGPFDetail(string gpfno, string gpfsuffix)
        {

            try
            {

                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[] 
               {
                       ModHelper.CreateParameter("@gpfNo",SqlDbType.NVarChar,10,
                       ParameterDirection.Input,gpfno),
                       ModHelper.CreateParameter("@gpfSuffix",SqlDbType.NVarChar,5,
                       ParameterDirection.Input,gpfsuffix)
               };

                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                          "select_GPFDetails", param).Tables[0];

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Returns the first table from Select_Spfvolume for a GPF number and suffix. Failures
        /// surface as ApplicationException with the message only.
        /// </summary>
        public DataTable GetSPFDetail(string GpfNo, string GpfSuffix)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[] 
               {
                       ModHelper.CreateParameter("@GPFNo",SqlDbType.Char,10,
                       ParameterDirection.Input, GpfNo),
                         ModHelper.CreateParameter("@gpfSuffix",SqlDbType.Char,6,
                       ParameterDirection.Input, GpfSuffix)

               };

                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                               "Select_Spfvolume", param).Tables[0];
                return Dt;
            }
            catch (Exception ex)
            {

                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Identical to GetSPFDetail except that it reads Select_Fbfvolume. The parameter names,
        /// types and sizes match, so a change to one should usually be made to both.
        /// </summary>
        public DataTable GetFBFDetail(string GpfNo, string GpfSuffix)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[] 
               {
                       ModHelper.CreateParameter("@GPFNo",SqlDbType.Char,10,
                       ParameterDirection.Input, GpfNo),
                         ModHelper.CreateParameter("@gpfSuffix",SqlDbType.Char,6,
                       ParameterDirection.Input, GpfSuffix)

               };

                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                               "Select_Fbfvolume", param).Tables[0];
                return Dt;
            }
            catch (Exception ex)
            {

                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Payment counterpart of ReceiptdataIns. It sends the XML and table name to
        /// PaymentDataInsnew, with the same NText size and the same minimum count of 2 for success.
        /// </summary>
        public Int32 PaymentdataInsNew(String xmldoc, String table)
        {
            try
            {
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "PaymentDataInsnew",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@xmlData", SqlDbType.NText,1000000000, ParameterDirection.Input, xmldoc),
                                ModHelper.CreateParameter("@table", SqlDbType.NVarChar, 15, ParameterDirection.Input, table)
                            }
                );
                // For example, a count of 1 yields -1 and a count of 5 yields 5.
                if (result >= 2)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw (new System.Exception(ex.Message, ex));
            }

        }
        /// <summary>
        /// Sends the same parameters as ReceiptdataIns but calls ReceiptDataInsnew. The result is
        /// mapped with the same threshold of 2.
        /// </summary>
        public Int32 ReceiptdataInsnew(String xmldoc, String table)
        {
            try
            {
                Int32 result = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "ReceiptDataInsnew",
                                 // the Type cast is very Important 
                                 new SqlParameter[] {
                                ModHelper.CreateParameter("@xmlData", SqlDbType.NText,1000000000, ParameterDirection.Input, xmldoc),
                                ModHelper.CreateParameter("@table", SqlDbType.NVarChar, 15, ParameterDirection.Input, table)
                            }
                );
                // As in PaymentdataInsNew, counts of 0 or 1 become -1.
                if (result >= 2)
                    return result;
                else
                    return -1;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw (new System.Exception(ex.Message, ex));
            }

        }
        /// <summary>
        /// Returns a reader over BankwiseECSReport for an ECS batch (NVarChar 11), a settlement
        /// date and a TOCode. The date string goes through cvtdt.cvtdate and is bound as DateTime.
        /// That conversion runs inside the try block, so a bad date also ends in a null return.
        /// </summary>
        public SqlDataReader BankwiseECSReport(String batch, String dt, String TOCode)
        {
            try
            {

                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BankwiseECSReport",
                                           // the Type cast is very Important 
                                           new SqlParameter[] {
                                       ModHelper.CreateParameter("@ecsbatch",SqlDbType.NVarChar,11,
                                       ParameterDirection.Input, batch),
                                        ModHelper.CreateParameter("@setdate",SqlDbType.DateTime,10,
                                       ParameterDirection.Input, cvtdt.cvtdate(dt)),
                                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                                       ParameterDirection.Input, TOCode)

                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            return null;
        }
        /// <summary>
        /// Reads the challan number through an output parameter. The method returns 0 when the
        /// procedure leaves the output null, so 0 does not mean a real challan number. A failed
        /// call is rethrown with the original exception kept as the inner exception.
        /// </summary>
        public Int64 GetChallanNoFromXML(String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                Int64 value = 0;
                // The second entry is an Output parameter; value 0 only seeds it. The procedure's
                // result is read back by index from param[1] after execution, so @ChallanNo must
                // stay in that position.
                SqlParameter[] param = new SqlParameter[]
                    {
                        ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,6,ParameterDirection.Input,TOCode),
                        ModHelper.CreateParameter("@ChallanNo",SqlDbType.BigInt,8,ParameterDirection.Output,value)

                    };

                // This overload takes the connection member, which is disposed in the finally
                // block after the output value has been read.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetChallanNoFromXML", param);
                // For example, an output of 1234 returns 1234.
                return (param[1].Value == DBNull.Value ? 0 : Convert.ToInt64(param[1].Value));
            }

            catch (Exception e)
            {
                throw (new Exception(e.Message, e));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

            return 0;
        }

        /// <summary>
        /// Same parameters and date conversion as BankwiseECSReport, but reads DOwiseECSReport. It
        /// returns null on failure.
        /// </summary>
        public SqlDataReader DOwiseECSReport(String batch, String dt, String TOCode)
        {
            try
            {

                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DOwiseECSReport",
                                           // the Type cast is very Important 
                                           new SqlParameter[] {
                                       ModHelper.CreateParameter("@ecsbatch",SqlDbType.NVarChar,11,
                                       ParameterDirection.Input, batch),
                                       ModHelper.CreateParameter("@setdate",SqlDbType.DateTime,10,
                                       ParameterDirection.Input, cvtdt.cvtdate(dt)),
                                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                                       ParameterDirection.Input, TOCode)

                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            return null;
        }
        /// <summary>
        /// Returns a reader over the parameterless getpath procedure. It returns null if the call
        /// fails.
        /// </summary>
        public SqlDataReader getpath()
        {
            try
            {

                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "getpath");
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            return null;
        }

        /// <summary>
        /// Extends the DOwiseECSReport parameters with a docode declared as NVarChar 5 and sends
        /// them to DOwiseNSDECSReport. The date goes through cvtdt.cvtdate first, as in the other
        /// ECS report readers.
        /// </summary>
        public SqlDataReader DOwiseNSDECSReport(String batch, String dt, String docode, String  TOcode)
        {
            try
            {

                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DOwiseNSDECSReport",
                                           // the Type cast is very Important 
                                           new SqlParameter[] {
                                       ModHelper.CreateParameter("@ecsbatch",SqlDbType.NVarChar,11,
                                       ParameterDirection.Input, batch),
                                       ModHelper.CreateParameter("@setdate",SqlDbType.DateTime,10,
                                       ParameterDirection.Input, cvtdt.cvtdate(dt)),
                                       ModHelper.CreateParameter("@docode",SqlDbType.NVarChar,5,
                                       ParameterDirection.Input, docode),
                                         ModHelper.CreateParameter("@tocode",SqlDbType.NVarChar,4,
                                       ParameterDirection.Input, TOcode),

                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            return null;
        }

        /// <summary>
        /// Sends the date string to GetUnEncashedChqRecords as NChar(10) without going through
        /// cvtdt.cvtdate, so the procedure receives the caller's text exactly as given. Failures
        /// are rethrown as ApplicationException.
        /// </summary>
        public DataTable GetAllUnEncashedChq(String dt)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
                {
                       ModHelper.CreateParameter("@Cdate",SqlDbType.NChar,10,
                       ParameterDirection.Input, dt)
                       
               };

                DataTable Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                               "GetUnEncashedChqRecords", param).Tables[0];

                return Dt;
            }
            catch (Exception ex)
            {

                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Returns a reader over GetFinancialYear with no parameters. It returns null if the call
        /// fails.
        /// </summary>
        public SqlDataReader GetAllYear()
        {
            try
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFinancialYear");
                return reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            return null;
        }
        /// <summary>
        /// Returns a reader over GetAllTokenYear with no parameters. Like GetAllYear, it returns
        /// null on failure.
        /// </summary>
        public SqlDataReader GetAllTokenYear()
        {
            try
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllTokenYear");
                return reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            return null;           
        }

        /// <summary>
        /// Unlike the other parameterless readers, this one does not return null on failure. It
        /// throws an Exception that wraps the original, so callers need a try/catch rather than a
        /// null check.
        /// </summary>
        public SqlDataReader STOCodeGet()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "STOCodeGet");
            }
            catch (Exception e)
            {
                throw (new Exception(e.Message, e));
            }
        }

        /// <summary>
        /// Returns a reader over GetTokenForMHChange for a TOCode declared as NVarChar 4. It
        /// returns null on failure.
        /// </summary>
        public SqlDataReader GetTokenForMHChange(string TOCode)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
               return  SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTokenForMHChange",new SqlParameter[]{param});
              
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;

        }

        /// <summary>
        /// Returns the whole DataSet from BindGridForMHChange, so every result set the procedure
        /// produces reaches the caller. A token number bound as BigInt selects the rows. Failures
        /// are rethrown with the original as InnerException.
        /// </summary>
        public DataSet BindGridForMHChange(Int64 TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
                {
                       ModHelper.CreateParameter("@TOkenNo",SqlDbType.BigInt,16,
                       ParameterDirection.Input, TokenNo)
                       
               };

                // The filled DataSet stays usable after the connection is disposed in finally,
                // because it holds its own copy of the rows.
                DataSet DS = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                               "BindGridForMHChange", param); 

                return DS;
            }
            catch (Exception ex)
            {

                throw (new Exception(ex.Message, ex));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Returns a reader over GetP2ForMHChange for one token number bound as BigInt. It returns
        /// null on failure, like the other single-token readers that follow.
        /// </summary>
        public SqlDataReader GetP2ForMHChange(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input,TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetP2ForMHChange", new SqlParameter[] { param });

            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }
        /// <summary>
        /// Pension variant of GetP2ForMHChange. Only the procedure name differs:
        /// GetP2ForMHChangeForPension.
        /// </summary>
        public SqlDataReader GetP2ForMHChangeForPension(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetP2ForMHChangeForPension", new SqlParameter[] { param });

            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }
        /// <summary>
        /// Returns a reader over GetP3ForMHChange for the token number. It returns null on failure.
        /// </summary>
        public SqlDataReader GetP3ForMHChange(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetP3ForMHChange", new SqlParameter[] { param });

            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns a reader over GetP4ForMHChange for the token number. It returns null on failure.
        /// </summary>
        public SqlDataReader GetP4ForMHChange(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetP4ForMHChange", new SqlParameter[] { param });

            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }
        /// <summary>
        /// Returns a reader over GetCashRecoveryFromP4 for the token number. It returns null on
        /// failure.
        /// </summary>
        public SqlDataReader GetCashRecoveryFromP4(Int64 TokenNo)
        {

            try
            {
                
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return  SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCashRecoveryFromP4",new SqlParameter[]{param});
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns a reader over GetDeductionFromP3 for the token number. It returns null on
        /// failure.
        /// </summary>
        public SqlDataReader GetDeductionFromP3(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDeductionFromP3",new SqlParameter[]{param});
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns a reader over GetPayBreakUpFromP2 for the token number. It returns null on
        /// failure.
        /// </summary>
        public SqlDataReader GetPayBreakUpFromP2(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetPayBreakUpFromP2",new SqlParameter[]{param});
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }
        /// <summary>
        /// Pension counterpart of GetPayBreakUpFromP2. It calls GetPayBreakUpFromP2forPen with the
        /// same single BigInt parameter.
        /// </summary>
        public SqlDataReader GetPayBreakUpFromP2forPen(Int64 TokenNo)
        {
            try
            {
                SqlParameter param = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 16, ParameterDirection.Input, TokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetPayBreakUpFromP2forPen", new SqlParameter[] { param });
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns every result set of GetBillStatusFromTokenNo for one token number. Failures are
        /// rethrown wrapped, with the original as InnerException.
        /// </summary>
        public DataSet GetBillStatusFromTokenNo(Int64 TokenNo)
        {

            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
               {
                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,16,
                       ParameterDirection.Input,TokenNo)
               };

                DataSet Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                             "GetBillStatusFromTokenNo", param);

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new Exception(ex.Message, ex));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Both date strings pass through cvtdt.cvtdate before being bound as DateTime to
        /// BillstatusforCTA, along with the TOCode. The method returns the full DataSet and
        /// rethrows failures wrapped.
        /// </summary>
        public DataSet GetBillStatusAbstrct(string FromDate, string TODate, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
               {
                       ModHelper.CreateParameter("@FromDate",SqlDbType.DateTime,10,
                       ParameterDirection.Input,cvtdt.cvtdate(FromDate)),
                       ModHelper.CreateParameter("@TODate",SqlDbType.DateTime,10,
                       ParameterDirection.Input,cvtdt.cvtdate(TODate)),
                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                       ParameterDirection.Input,TOCode)
               };

                DataSet Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                             "BillstatusforCTA", param);

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new Exception(ex.Message, ex));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Unlike GetBillStatusAbstrct, the date strings are bound directly to DateTime parameters
        /// without cvtdt.cvtdate. Callers must therefore pass text that the provider can turn into
        /// a DateTime.
        /// </summary>
        public DataSet ECSCreditHistoryDetails(string FromDate, string ToDate, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
               {
                       ModHelper.CreateParameter("@FromDate",SqlDbType.DateTime,10,
                       ParameterDirection.Input,FromDate),
                       ModHelper.CreateParameter("@ToDate",SqlDbType.DateTime,10,
                       ParameterDirection.Input,ToDate),
                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                       ParameterDirection.Input,TOCode)
               };

                DataSet Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                             "ECSCreditHistoryDetails", param);

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new Exception(ex.Message, ex));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }


        }

        /// <summary>
        /// Same date handling as ECSCreditHistoryDetails, plus a BankName declared as NVarChar 5.
        /// All four values go to BankChallanDetails, and the method returns every result set.
        /// </summary>
        public DataSet BankChallanDetails(string FromDate, string ToDate, string BankName, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
               {
                       ModHelper.CreateParameter("@FromDate",SqlDbType.DateTime,10,
                       ParameterDirection.Input,FromDate),
                       ModHelper.CreateParameter("@ToDate",SqlDbType.DateTime,10,
                       ParameterDirection.Input,ToDate),
                       ModHelper.CreateParameter("@BankName",SqlDbType.NVarChar,5,
                       ParameterDirection.Input,BankName),
                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                       ParameterDirection.Input,TOCode)
               };

                DataSet Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                             "BankChallanDetails", param);

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new Exception(ex.Message, ex));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the full DataSet from GetBankNameFromR1 for a TOCode. Failures are rethrown
        /// wrapped.
        /// </summary>
        public DataSet GetBankNameFromR1(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);

                // the Type cast is very Important 

                SqlParameter[] param = new SqlParameter[]
               {
                       ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar,4,
                       ParameterDirection.Input,TOCode)
               };

                DataSet Dt = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure,
                             "GetBankNameFromR1", param);

                return Dt;

            }
            catch (Exception ex)
            {

                throw (new Exception(ex.Message, ex));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Binds the token number as BigInt with a declared size of 8, where the MHChange readers
        /// declare 16. BigInt has a fixed width, so the size does not change the value that is
        /// sent. The method returns a reader over Sp_Billobjection, or null on failure.
        /// </summary>
        public SqlDataReader Billobjection(Int64 TokenNo)
        {
            try
            {

                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Sp_Billobjection",
                                           // the Type cast is very Important 
                                           new SqlParameter[] {
                                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,
                                       ParameterDirection.Input, TokenNo),

                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;

        }

        /// <summary>
        /// Sends the token number and a pftype declared as Char(8) to sp_Cps_Ecsdata. It returns
        /// the reader, or null if the call fails.
        /// </summary>
        public SqlDataReader Cps_Ecsdata(Int64 TokenNo, string pftype)
        {
            try
            {
                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_Cps_Ecsdata",
                                      // the Type cast is very Important 
                                      new SqlParameter[] {
                                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,
                                       ParameterDirection.Input, TokenNo),
                                       ModHelper.CreateParameter("@Pftype",SqlDbType.Char,8,
                                       ParameterDirection.Input, pftype),

                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;

        }

        public SqlDataReader Cps_P3(Int64 TokenNo, string DPCode_P3)
        {
            try
            {
                SqlDataReader Reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_Cps_P3",
                                      new SqlParameter[] {
                                       ModHelper.CreateParameter("@TokenNo",SqlDbType.BigInt,8,
                                       ParameterDirection.Input, TokenNo),
                                       ModHelper.CreateParameter("@Dpcode",SqlDbType.Char,8,
                                       ParameterDirection.Input, DPCode_P3),

                                   }
                );
                return Reader;
            }
            catch (Exception e)
            {
                Exception mse = new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            return null;

        }
    }
}
