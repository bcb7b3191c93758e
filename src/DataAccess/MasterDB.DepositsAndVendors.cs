/*
 * Data-access methods on the partial MasterDB class, each running one named SQL Server stored
 * procedure for receipt major heads, common DP codes, deposits, vendors, the query master,
 * serial-number ranges and building rent. Most write and DataSet methods put a new SqlConnection
 * in the class-level connection field, pass it to SqlHelper, and dispose it in a finally block.
 * The reader-returning methods and several inserts instead call SqlHelper overloads that take no
 * connection, and they leave the field alone. Methods returning bool compare the helper's row
 * count against 1. Most methods with a catch rethrow a plain Exception wrapping the original.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {
        /// <summary>
        /// Stores a common DP code with its description and bill type through SaveCommonDPCode. The
        /// row count is discarded, so the caller learns of a failure only from an exception.
        /// </summary>
        public void SaveCommonDPCode(string DPCode, string strdesc, string BillType)
        {
            try
            {
                // The connection goes into the shared connection field, not a local. The finally
                // block disposes whatever that field holds when it runs. The connection is handed
                // to SqlHelper unopened.
                connection = new SqlConnection(connectionString);

                // The array length must equal the number of slots filled below, here three.
                SqlParameter[] parameters = new SqlParameter[3];

                parameters[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 15, ParameterDirection.Input, DPCode);
                parameters[1] = ModHelper.CreateParameter("@Descr", SqlDbType.VarChar, 50, ParameterDirection.Input, strdesc);
                parameters[2] = ModHelper.CreateParameter("@BillType", SqlDbType.VarChar, 4, ParameterDirection.Input, BillType);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SaveCommonDPCode", parameters);

            }
            catch (Exception ex)
            {
                // Rewrapping keeps the original message and places the original exception, such as
                // a SqlException, in InnerException. Callers that catch by a specific exception
                // type must inspect InnerException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // This runs on success and on failure, so the connection is released even when the
                // procedure throws.
                if (connection != null)
                { connection.Dispose(); }
            }

        }
        /// <summary>
        /// Returns the receipt major head list as a single DataTable taken from the DataSet the
        /// procedure fills.
        /// </summary>
        public DataTable GetReceiptMajorHeadList()
        {
            try
            {
                connection = new SqlConnection(connectionString);


                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetReceiptMajorHeadList");
                // Only the first result set is returned. If the procedure yields none, Tables[0]
                // throws and the catch rewraps that error. The DataTable is disconnected, so it
                // stays readable after the finally disposes the connection.
                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                { connection.Dispose(); }
            }
        }

        /// <summary>
        /// Deletes a receipt major head by its code. The row count i is captured but never tested,
        /// so deleting a code that matches no row returns normally.
        /// </summary>
        public void DeleteReceiptMajorHead(string MHCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[1];

                parameters[0] = ModHelper.CreateParameter("@MHCODE", SqlDbType.VarChar, 4, ParameterDirection.Input, MHCode);

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeleteReceiptMajorHead", parameters);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                { connection.Dispose(); }
            }
        }

        /// <summary>
        /// Sends the bill type, the major head code and four description lines to
        /// SaveReceiptMajorHead. Parameter order in the array follows the argument order. No row
        /// count is checked, and nothing is returned.
        /// </summary>
        public void SaveReceiptMajorHead(string BillType, string MHCode, string strdesc1, string strdesc2, string strdesc3, string strdesc4)
        {
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] parameters = new SqlParameter[6];
                parameters[0] = ModHelper.CreateParameter("@BILLTYPE", SqlDbType.VarChar, 5, ParameterDirection.Input, BillType);
                parameters[1] = ModHelper.CreateParameter("@MHCODE", SqlDbType.VarChar, 4, ParameterDirection.Input, MHCode);
                parameters[2] = ModHelper.CreateParameter("@DESC1", SqlDbType.VarChar, 50, ParameterDirection.Input, strdesc1);
                parameters[3] = ModHelper.CreateParameter("@DESC2", SqlDbType.VarChar, 50, ParameterDirection.Input, strdesc2);
                parameters[4] = ModHelper.CreateParameter("@DESC3", SqlDbType.VarChar, 50, ParameterDirection.Input, strdesc3);
                parameters[5] = ModHelper.CreateParameter("@DESC4", SqlDbType.VarChar, 50, ParameterDirection.Input, strdesc4);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SaveReceiptMajorHead", parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                { connection.Dispose(); }
            }
        }

        /// <summary>
        /// Returns the reader produced by GetBillNature. This method creates no connection and
        /// disposes nothing, so the caller owns the reader and must close it after reading.
        /// </summary>
        public SqlDataReader GetBillNature()
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillNature");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Looks up one DP code. The single parameter is passed inline rather than through an
        /// array, and the caller must close the returned reader, as with GetBillNature.
        /// </summary>
        public SqlDataReader GetCommonDPCodeDetail(string DPCode)
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCommonDPCode", ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 15, ParameterDirection.Input, DPCode));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return null;
        }


        /// <summary>
        /// Returns the financial-year rows for a TOCode as a reader the caller must close. TOCode
        /// is sent as NVarChar(4) here and in every deposit and building rent method that takes it,
        /// so one code value serves them all.
        /// </summary>
        public SqlDataReader GetFinYear(string TOCode)
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFinYear", ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return null;
        }
        //----------------------Dpcode Master-----------------------Start

        public bool DpcodeMasDel(string DOCODE, string DPCode)
        {
            // DpcodeMasDel removes a DP code held under a DO code. It returns true only when the
            // helper reports exactly one affected row. Zero rows, several rows, or a count the
            // helper reports as -1 all give false.
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[2];

                parameters[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);
                parameters[1] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DpcodeMasDel", parameters);

                // For example, a delete that matches one row gives i = 1 and true. One that
                // matches nothing gives i = 0 and false.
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
                { connection.Dispose(); }
            }
        }

        /// <summary>
        /// Returns the DP code row for a DO code and DP code pair as a reader the caller must
        /// close. There is no try/catch, so errors reach the caller unwrapped, unlike in most
        /// methods here.
        /// </summary>
        public SqlDataReader DpCodeGet(string Docode, string Dpcode)
        {

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DpCodeGet",
              ModHelper.CreateParameter("@Docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, Docode),
               ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, Dpcode));
        }

        //----------------------Dpcode Master-----------------------END



        //----------------------Deposit form-----------------------Start

        public long depositmasterIns(string remittersname, string deposit_type, string depositdate,
                                    long depositamount, string bankchallannumber, string Dpcode,string RefAuthority,string DepositPlace,string purpose, string TOCode)
        {
            // depositmasterIns inserts a deposit and returns the deposit number the procedure
            // writes to the @DepositNo output parameter. It returns -1 when no row is reported
            // affected. The amount is a whole number sent as BigInt. The deposit date is a string
            // of up to 10 characters, so the caller must format it as the procedure expects.
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[11];
                parameters[0] = ModHelper.CreateParameter("@remittersname",SqlDbType.NVarChar,50,ParameterDirection.Input,remittersname);
                parameters[1] = ModHelper.CreateParameter("@deposit_type",SqlDbType.NVarChar,20,ParameterDirection.Input,deposit_type);
                parameters[2] = ModHelper.CreateParameter("@depositdate",SqlDbType.NVarChar,10,ParameterDirection.Input,depositdate);
                parameters[3] = ModHelper.CreateParameter("@depositamount",SqlDbType.BigInt, 8,ParameterDirection.Input,depositamount);
                parameters[4] = ModHelper.CreateParameter("@bankchallannumber",SqlDbType.NVarChar,15,ParameterDirection.Input,bankchallannumber);
                parameters[5] = ModHelper.CreateParameter("@Dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, Dpcode);
                // This is the output parameter and carries no input value; it is meaningful only
                // after ExecuteNonQuery returns. Index 6 is read back below, so reordering this
                // array means changing that index too.
                parameters[6] = ModHelper.CreateParameter("@DepositNo", SqlDbType.BigInt, 8, ParameterDirection.Output);
                parameters[7] = ModHelper.CreateParameter("@RefAuthority", SqlDbType.NVarChar, 30, ParameterDirection.Input,RefAuthority);
                parameters[8] = ModHelper.CreateParameter("@DepositPlace",SqlDbType.NVarChar, 30, ParameterDirection.Input, DepositPlace);
                parameters[9] = ModHelper.CreateParameter("@purpose", SqlDbType.NVarChar, 50, ParameterDirection.Input, purpose);
                parameters[10] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "depositmasterIns", parameters);
                // The test is >= 1 rather than == 1, so an insert whose procedure touches extra
                // rows still returns the new number. For example, i = 2 with @DepositNo = 1057
                // returns 1057, while i = 0 returns -1.
                if (i >= 1)
                {
                    // If the procedure leaves the output unset, Value is DBNull. Convert.ToInt64
                    // then throws InvalidCastException, which the catch rewraps.
                    return Convert.ToInt64(parameters[6].Value);

                }
                else
                {
                    return -1;

                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                { connection.Dispose(); }
            }
        }
        /// <summary>
        /// depositmasterUpt rewrites every field of the deposit identified by depositnumber. It
        /// returns true only for a reported count of exactly 1. Unlike depositmasterIns, the key is
        /// slot 0 and there is no output parameter, so the indexes of the other fields differ
        /// between the two methods.
        /// </summary>
        public bool depositmasterUpt(long depositnumber, string remittersname, string deposit_type, string depositdate,
                                   long depositamount, string bankchallannumber, string Dpcode,string RefAuthority,
                                   string DepositPlace,string purpose, string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[11];
                parameters[0] = ModHelper.CreateParameter("@depositnumber", SqlDbType.BigInt,8, ParameterDirection.Input,depositnumber); 
                parameters[1] = ModHelper.CreateParameter("@remittersname", SqlDbType.NVarChar,50, ParameterDirection.Input,remittersname);
                parameters[2] = ModHelper.CreateParameter("@deposit_type", SqlDbType.NVarChar, 20, ParameterDirection.Input, deposit_type);
                parameters[3] = ModHelper.CreateParameter("@depositdate", SqlDbType.NVarChar,10, ParameterDirection.Input,depositdate);
                parameters[4] = ModHelper.CreateParameter("@depositamount",SqlDbType.BigInt,8, ParameterDirection.Input, depositamount);
                parameters[5] = ModHelper.CreateParameter("@bankchallannumber", SqlDbType.NVarChar,15, ParameterDirection.Input,bankchallannumber);
                parameters[6] = ModHelper.CreateParameter("@Dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, Dpcode);
                parameters[7] = ModHelper.CreateParameter("@RefAuthority", SqlDbType.NVarChar,30, ParameterDirection.Input,RefAuthority);
                parameters[8] = ModHelper.CreateParameter("@DepositPlace", SqlDbType.NVarChar,30, ParameterDirection.Input,DepositPlace); 
                parameters[9] = ModHelper.CreateParameter("@purpose", SqlDbType.NVarChar,50, ParameterDirection.Input, purpose);
                parameters[10] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "depositmasterUpt", parameters);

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
                { connection.Dispose(); }
            }

        }
        /// <summary>
        /// Returns all deposits for one TOCode as a disconnected DataSet. The return value is
        /// filled before the finally disposes the connection, so the caller receives data and holds
        /// no connection.
        /// </summary>
        public DataSet depositmasterGet(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[1];

                parameters[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "depositmasterGet", parameters);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                { connection.Dispose(); }
            }
        }
        /// <summary>
        /// Returns the deposit types as a reader the caller must close. No connection is created
        /// here, and the field is left untouched.
        /// </summary>
        public SqlDataReader GetDepositType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDepositType");

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes one deposit by its number. It returns true only when exactly one row is reported
        /// affected, so an unknown number gives false rather than an exception.
        /// </summary>
        public bool DepositMasterDel(long DepositNumber)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[1];

                parameters[0] = ModHelper.CreateParameter("@DepositNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, DepositNumber);

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DepositMasterDel", parameters);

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
                { connection.Dispose(); }
            }
        }
        /// <summary>
        /// Returns one deposit by number as a reader the caller must close. With no try/catch,
        /// database errors propagate with their original type.
        /// </summary>
        public SqlDataReader DepositGet(long DepositNumber)
        {

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DepositGet",

          ModHelper.CreateParameter("@DepositNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, DepositNumber)
               );
        }
        //----------------------Deposit form-----------------------End



        //---------------Vendor Master--

        public bool VendorMasterIns(double code, string name, string address1, string address2,
       string address3, string city, string pincode)
        {
            // VendorMasterIns adds a vendor with its code, name, three address lines, city and
            // pincode. It returns true only for a reported count of exactly 1.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[7];
                // The vendor code arrives as a double and is declared Decimal, the same as in
                // VendorMasterUpt, so one key value identifies the vendor in both.
                parameters[0] = ModHelper.CreateParameter("@code", SqlDbType.Decimal, 8, ParameterDirection.Input, code);
                parameters[1] = ModHelper.CreateParameter("@name", SqlDbType.VarChar, 50, ParameterDirection.Input, name);
                parameters[2] = ModHelper.CreateParameter("@address1", SqlDbType.VarChar, 50, ParameterDirection.Input, address1);
                parameters[3] = ModHelper.CreateParameter("@address2", SqlDbType.VarChar, 50, ParameterDirection.Input, address2);
                parameters[4] = ModHelper.CreateParameter("@address3", SqlDbType.VarChar, 50, ParameterDirection.Input, address3);
                parameters[5] = ModHelper.CreateParameter("@city", SqlDbType.VarChar, 50, ParameterDirection.Input, city);
                // pincode is a fixed-length NChar of 6, whereas the name and address fields are
                // VarChar of up to 50.
                parameters[6] = ModHelper.CreateParameter("@pincode", SqlDbType.NChar, 6, ParameterDirection.Input, pincode);
                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "VendorMasterIns", parameters);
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
                {
                    connection.Dispose();
                }
            }


        }
        /// <summary>
        /// VendorMasterUpt sends the same seven parameters in the same order as VendorMasterIns,
        /// but to VendorMasterUpt. A result of false means the count was not exactly 1, for example
        /// when no vendor has that code.
        /// </summary>
        public bool VendorMasterUpt(double code, string name, string address1, string address2,
         string address3, string city, string pincode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[7];
                parameters[0] = ModHelper.CreateParameter("@code", SqlDbType.Decimal, 8, ParameterDirection.Input, code);
                parameters[1] = ModHelper.CreateParameter("@name", SqlDbType.VarChar, 50, ParameterDirection.Input, name);
                parameters[2] = ModHelper.CreateParameter("@address1", SqlDbType.VarChar, 50, ParameterDirection.Input, address1);
                parameters[3] = ModHelper.CreateParameter("@address2", SqlDbType.VarChar, 50, ParameterDirection.Input, address2);
                parameters[4] = ModHelper.CreateParameter("@address3", SqlDbType.VarChar, 50, ParameterDirection.Input, address3);
                parameters[5] = ModHelper.CreateParameter("@city", SqlDbType.VarChar, 50, ParameterDirection.Input, city);
                parameters[6] = ModHelper.CreateParameter("@pincode", SqlDbType.NChar, 6, ParameterDirection.Input, pincode);
                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "VendorMasterUpt", parameters);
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
                {
                    connection.Dispose();
                }
            }

        }
        /// <summary>
        /// Returns every vendor as a disconnected DataSet. No filter is sent, and the connection is
        /// disposed in the finally after the data is filled.
        /// </summary>
        public DataSet VendorMasterGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "VendorMasterGet");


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
        //--------------B Query Master


        public bool QueryIns(string Billtype, string Descr, string Descr1, string Descr2, string Descr3,
                               string Rules, int Orders, string display, string Stage)
        {
            // QueryIns stores a query entry: the bill type, four description texts of up to 150
            // characters, a rule text, a sort order, a display flag and a stage. It returns true
            // only for a count of exactly 1.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[9];
                parameters[0] = ModHelper.CreateParameter("@Billtype", SqlDbType.NVarChar, 6, ParameterDirection.Input, Billtype);
                parameters[1] = ModHelper.CreateParameter("@Descr", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr);
                parameters[2] = ModHelper.CreateParameter("@Descr1", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr1);
                parameters[3] = ModHelper.CreateParameter("@Descr2", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr2);
                parameters[4] = ModHelper.CreateParameter("@Descr3", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr3);
                parameters[5] = ModHelper.CreateParameter("@Rules", SqlDbType.NVarChar, 50, ParameterDirection.Input, Rules);
                parameters[6] = ModHelper.CreateParameter("@Orders", SqlDbType.Int,8, ParameterDirection.Input, Orders);
                // display is a one-character NChar and Stage a one-character NVarChar, so both
                // expect single-character values.
                parameters[7] = ModHelper.CreateParameter("@display", SqlDbType.NChar,1, ParameterDirection.Input, display);
                parameters[8] = ModHelper.CreateParameter("@Stage", SqlDbType.NVarChar, 1, ParameterDirection.Input, Stage);

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "QueryIns", parameters);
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
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// QueryUpt takes Billtype as an int and sends it as SqlDbType.Int, while QueryIns takes it
        /// as a string sent as NVarChar(6). Callers must pass the matching type to each. The other
        /// eight parameters match QueryIns in name, type and order.
        /// </summary>
        public bool QueryUpt(int Billtype, string Descr, string Descr1, string Descr2, string Descr3, string Rules, int Orders, string display, string Stage)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parameters = new SqlParameter[9];
                parameters[0] = ModHelper.CreateParameter("@Billtype", SqlDbType.Int, 8, ParameterDirection.Input, Billtype);
                parameters[1] = ModHelper.CreateParameter("@Descr", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr);
                parameters[2] = ModHelper.CreateParameter("@Descr1", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr1);
                parameters[3] = ModHelper.CreateParameter("@Descr2", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr2);
                parameters[4] = ModHelper.CreateParameter("@Descr3", SqlDbType.NVarChar, 150, ParameterDirection.Input, Descr3);
                parameters[5] = ModHelper.CreateParameter("@Rules", SqlDbType.NVarChar, 50, ParameterDirection.Input, Rules);
                parameters[6] = ModHelper.CreateParameter("@Orders", SqlDbType.Int, 8, ParameterDirection.Input, Orders);
                parameters[7] = ModHelper.CreateParameter("@display", SqlDbType.NChar, 1, ParameterDirection.Input, display);
                parameters[8] = ModHelper.CreateParameter("@Stage", SqlDbType.NVarChar, 1, ParameterDirection.Input, Stage);

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "QueryUpt", parameters);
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
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the whole query master as a disconnected DataSet, with the connection disposed
        /// in the finally.
        /// </summary>
        public DataSet QueryGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "QueryGet");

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

        /// <summary>
        /// The method name differs from the procedure it calls, GetAllBillTypes. It returns a
        /// reader the caller must close, and no connection is created here.
        /// </summary>
        public SqlDataReader GetBillType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetAllBillTypes");


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        //----Serial Number

        public bool SerialNumber1Ins(string DoCode, long FromNumber, long ToNumber, string Prefix)
        {
            // SerialNumber1Ins registers the range FromNumber to ToNumber with a prefix under a DO
            // code. It uses a SqlHelper overload given no connection or connection string, so it
            // neither creates nor disposes a connection. This method makes no check that
            // FromNumber does not exceed ToNumber.
            try
            {
                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "SerialNumberMasIns",
            ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode),
            ModHelper.CreateParameter("@FromNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, FromNumber),
             ModHelper.CreateParameter("@ToNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, ToNumber),
            ModHelper.CreateParameter("@Prefix", SqlDbType.VarChar, 20, ParameterDirection.Input, Prefix));
                // For example, inserting one range row gives i = 1 and true. Any other reported
                // count gives false.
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
        }
        public bool SerialNumber1Upt(string DoCode, long FromNumber, long ToNumber, string Prefix)
        {
            try
            {
                // Sends the same four parameters as SerialNumber1Ins to SerialNumberMasUpt. It
                // returns true only for a count of exactly 1 and, like the insert, leaves the
                // connection field unused.
                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "SerialNumberMasUpt",
           ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode),
           ModHelper.CreateParameter("@FromNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, FromNumber),
            ModHelper.CreateParameter("@ToNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, ToNumber),
           ModHelper.CreateParameter("@Prefix", SqlDbType.VarChar, 20, ParameterDirection.Input, Prefix));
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
        }

       
        /// <summary>
        /// Returns the serial number ranges for one DO code as a DataSet, through the overload that
        /// takes no connection.
        /// </summary>
        public DataSet SerialNumber1Get(string docode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "SerialNumberMasGet",
                  ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Records a single serial number with its prefix under a DO code. The row count is
        /// discarded, so only an exception signals failure. Here Prefix is VarChar of 10, against
        /// 20 in the range methods.
        /// </summary>
        public void InsertSerialNumber(string DoCode, long Number, string Prefix)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[3];

                parameters[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
                parameters[1] = ModHelper.CreateParameter("@SNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, Number);
                parameters[2] = ModHelper.CreateParameter("@Prefix", SqlDbType.VarChar, 10, ParameterDirection.Input, Prefix);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "InsertSerialNumber", parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                { connection.Dispose(); }
            }
        }

        /// <summary>
        /// SerialNoDel identifies a range by DO code, start number and prefix only, and ToNumber is
        /// not sent. Prefix is NVarChar of 3 here. It returns true only when exactly one row is
        /// reported deleted.
        /// </summary>
        public bool SerialNoDel(string DOCODE, long FromNumber, string Prefix)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[3];

                parameters[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);
                parameters[1] = ModHelper.CreateParameter("@FromNumber", SqlDbType.BigInt, 8, ParameterDirection.Input, FromNumber);
                parameters[2] = ModHelper.CreateParameter("@Prefix", SqlDbType.NVarChar, 3, ParameterDirection.Input, Prefix);
               

                int i = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SerialNumberMasDel", parameters);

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
                { connection.Dispose(); }
            }
        }

        /// <summary>
        /// BuildingRentMasIns records a rent entry: the office code, name and three address lines,
        /// the area as a double sent as Decimal, and Rent and It as ints. The period bounds are
        /// strings of up to 10 characters, followed by the TOCode. It uses the overload with no
        /// connection, as the serial number methods do, so there is no finally block.
        /// </summary>
        public bool BuildingRentMasIns(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1,
           string OfficeAdd2, string OfficeAdd3, double Sqft, int Rent, int It, string PeriodFrom, string PeriodTo,
           string TOCode)
        {
            try
            {
                int i = SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "BuildingRentMasIns",

ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode),
ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeName),
ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd1),
ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd2),
ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd3),
ModHelper.CreateParameter("@Sqft", SqlDbType.Decimal, 8, ParameterDirection.Input, Sqft),
ModHelper.CreateParameter("@Rent", SqlDbType.Int, 8, ParameterDirection.Input, Rent),
ModHelper.CreateParameter("@It", SqlDbType.Int, 8, ParameterDirection.Input, It),
ModHelper.CreateParameter("@PeriodFrom", SqlDbType.NVarChar, 10, ParameterDirection.Input, PeriodFrom),
ModHelper.CreateParameter("@PeriodTo", SqlDbType.NVarChar, 10, ParameterDirection.Input, PeriodTo),
ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
);

                // For example, an insert reported as one row returns true. A count of 0, or one
                // the helper reports as -1, returns false.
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
        }


    }
}
