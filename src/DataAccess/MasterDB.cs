/*
 * Wraps SQL Server stored procedures that keep master tables for DDO records, banks, branches,
 * bill statuses, bill types and budget details; the DDO, bank and branch procedures are given a
 * TOCode. Every method fills an input-only SqlParameter array through ModHelper.CreateParameter
 * and runs the procedure named like the method, except getChecklist, which runs
 * GetChecklistbydata. Insert, update and delete methods pass a fresh SqlConnection from
 * connectionString to SqlHelper.ExecuteNonQuery and report success only when exactly one row was
 * affected, disposing that connection in finally. DdoMasGet returns a DataSet, and the other
 * lookups return a SqlDataReader that SqlHelper obtains without a connection argument and that the
 * caller must close. No method needs another to run first; the shared state is the connection
 * strings read in the constructor and the connection field that calls overwrite.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Data;

namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {

        /// <summary>
        /// Main connection string, read once from SqlHelper.GetConnectionString when the object is
        /// built; every SqlConnection created in these methods uses it.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Reassigned at the start of each insert, update, delete and DdoMasGet call and disposed
        /// in that call's finally block. Being an instance field, it is shared by all calls on one
        /// MasterDB object, so each call relies on no other call reassigning it before its finally
        /// block runs.
        /// </summary>
        private SqlConnection connection;

        /// <summary>
        /// Connection string read from SqlHelper.GetConnectionStringFORMSDB, kept beside the main
        /// one for the connectionForMSDB field.
        /// </summary>
        private string connectionStringForMSDB;
        private SqlConnection connectionForMSDB;

        public MasterDB()
        {
            // Both strings are copied once here, so a MasterDB object keeps the values it read at
            // construction; picking up different configuration takes a new instance.
            connectionString = SqlHelper.GetConnectionString;
            connectionStringForMSDB = SqlHelper.GetConnectionStringFORMSDB;
        }

        #region DDO Master

        /// <summary>
        /// Inserts one DDO record through the DdoMasIns procedure with all 19 arguments as input
        /// parameters. The result is true only when the affected-row count is exactly 1: a count of
        /// 0, a count of 2 when the procedure writes more than one row, or -1, which
        /// ExecuteNonQuery reports when the procedure sets NOCOUNT ON, all yield false rather than
        /// an error.
        /// </summary>
        public bool DdoMasIns(string DOCODE, string DODESC, string ADD1, string ADD2, string ADD3, string SUBCODE, string MAIN_DOCODE, string TOCode, string CHEQUE1, string CHEQUE2, int SactionID, string NG, int LOGID, string TANNo, string Address4, string City, string State, string PinCode, string Multiple)
        {
            try
            {
                // A new connection for this call only; the finally block below disposes it whether
                // the method returns or throws.
                connection = new SqlConnection(connectionString);
                // The length must equal the 19 slots filled below; a larger array would leave
                // trailing entries null.
                SqlParameter[] arParms = new SqlParameter[19];
                // The third CreateParameter argument is the declared size; DOCODE is declared with
                // 5 characters here and in DdoMasUpt, DdoMasDel and DdoGet, so those declarations
                // move together.
                arParms[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);
                arParms[1] = ModHelper.CreateParameter("@DODESC", SqlDbType.NVarChar, 20, ParameterDirection.Input, DODESC);
                arParms[2] = ModHelper.CreateParameter("@ADD1", SqlDbType.NVarChar, 20, ParameterDirection.Input, ADD1);
                arParms[3] = ModHelper.CreateParameter("@ADD2", SqlDbType.NVarChar, 20, ParameterDirection.Input, ADD2);
                arParms[4] = ModHelper.CreateParameter("@ADD3", SqlDbType.NVarChar, 20, ParameterDirection.Input, ADD3);
                arParms[5] = ModHelper.CreateParameter("@SUBCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, SUBCODE);
                arParms[6] = ModHelper.CreateParameter("@MAIN_DOCODE", SqlDbType.NVarChar, 50, ParameterDirection.Input, MAIN_DOCODE);
                arParms[7] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                arParms[8] = ModHelper.CreateParameter("@CHEQUE1", SqlDbType.NVarChar, 70, ParameterDirection.Input, CHEQUE1);
                arParms[9] = ModHelper.CreateParameter("@CHEQUE2", SqlDbType.NVarChar, 70, ParameterDirection.Input, CHEQUE2);
                arParms[10] = ModHelper.CreateParameter("@SactionID", SqlDbType.Int, 4, ParameterDirection.Input, SactionID);
                arParms[11] = ModHelper.CreateParameter("@NG", SqlDbType.NVarChar, 1, ParameterDirection.Input, NG);
                arParms[12] = ModHelper.CreateParameter("@LOGID", SqlDbType.Int, 8, ParameterDirection.Input, LOGID);
                arParms[13] = ModHelper.CreateParameter("@TANNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, TANNo);
                arParms[14] = ModHelper.CreateParameter("@Address4", SqlDbType.NVarChar, 25, ParameterDirection.Input, Address4);
                arParms[15] = ModHelper.CreateParameter("@City", SqlDbType.NVarChar, 25, ParameterDirection.Input, City);
                arParms[16] = ModHelper.CreateParameter("@State", SqlDbType.NVarChar, 25, ParameterDirection.Input, State);
                arParms[17] = ModHelper.CreateParameter("@PinCode", SqlDbType.NVarChar, 25, ParameterDirection.Input, PinCode);
                // Multiple alone is sent as fixed-length Char(1) rather than NVarChar, so it
                // carries one non-Unicode character.
                arParms[18] = ModHelper.CreateParameter("@Multiple", SqlDbType.Char, 1, ParameterDirection.Input, Multiple);
                // ExecuteNonQuery returns the affected-row count that the check below turns into
                // the boolean result.
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DdoMasIns", arParms);
                if (intRowAffected == 1)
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
                // Rewrapping keeps the original message and places the original exception, such as
                // a SqlException, in InnerException; the thrown type is always plain Exception, so
                // callers needing the SQL error number must read InnerException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Dispose also closes the connection if SqlHelper left it open; the null test
                // covers a failure before the assignment at the top of the try block.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends the same 19 parameters, with the same names, types and sizes as DdoMasIns, to the
        /// DdoMasUpt procedure; an update that changes no row gives a count of 0 and so false
        /// rather than an exception.
        /// </summary>
        public bool DdoMasUpt(string DOCODE, string DODESC, string ADD1, string ADD2, string ADD3, string SUBCODE, string MAIN_DOCODE, string TOCode, string CHEQUE1, string CHEQUE2, int SactionID, string NG, int LOGID, string TANNo, string Address4, string City, string State, string PinCode, string Multiple)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[19];
                arParms[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);
                arParms[1] = ModHelper.CreateParameter("@DODESC", SqlDbType.NVarChar, 20, ParameterDirection.Input, DODESC);
                arParms[2] = ModHelper.CreateParameter("@ADD1", SqlDbType.NVarChar, 20, ParameterDirection.Input, ADD1);
                arParms[3] = ModHelper.CreateParameter("@ADD2", SqlDbType.NVarChar, 20, ParameterDirection.Input, ADD2);
                arParms[4] = ModHelper.CreateParameter("@ADD3", SqlDbType.NVarChar, 20, ParameterDirection.Input, ADD3);
                arParms[5] = ModHelper.CreateParameter("@SUBCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, SUBCODE);
                arParms[6] = ModHelper.CreateParameter("@MAIN_DOCODE", SqlDbType.NVarChar, 50, ParameterDirection.Input, MAIN_DOCODE);
                arParms[7] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                arParms[8] = ModHelper.CreateParameter("@CHEQUE1", SqlDbType.NVarChar, 70, ParameterDirection.Input, CHEQUE1);
                arParms[9] = ModHelper.CreateParameter("@CHEQUE2", SqlDbType.NVarChar, 70, ParameterDirection.Input, CHEQUE2);
                arParms[10] = ModHelper.CreateParameter("@SactionID", SqlDbType.Int, 4, ParameterDirection.Input, SactionID);
                arParms[11] = ModHelper.CreateParameter("@NG", SqlDbType.NVarChar, 1, ParameterDirection.Input, NG);
                arParms[12] = ModHelper.CreateParameter("@LOGID", SqlDbType.Int, 8, ParameterDirection.Input, LOGID);
                arParms[13] = ModHelper.CreateParameter("@TANNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, TANNo);
                arParms[14] = ModHelper.CreateParameter("@Address4", SqlDbType.NVarChar, 25, ParameterDirection.Input, Address4);
                arParms[15] = ModHelper.CreateParameter("@City", SqlDbType.NVarChar, 25, ParameterDirection.Input, City);
                arParms[16] = ModHelper.CreateParameter("@State", SqlDbType.NVarChar, 25, ParameterDirection.Input, State);
                arParms[17] = ModHelper.CreateParameter("@PinCode", SqlDbType.NVarChar, 25, ParameterDirection.Input, PinCode);
                arParms[18] = ModHelper.CreateParameter("@Multiple", SqlDbType.Char, 1, ParameterDirection.Input, Multiple);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DdoMasUpt", arParms);
                if (intRowAffected == 1)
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
        /// Runs DdoMasGet for one TOCode and returns its result sets as a DataSet, the one lookup
        /// here that returns disconnected data instead of an open reader.
        /// </summary>
        public DataSet DdoMasGet(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, TOCode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DdoMasGet", arParms);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The return value ds is computed before this finally block runs, and a DataSet
                // holds its rows without a live connection, so disposing the connection here
                // leaves the returned data usable.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }

        }

        /// <summary>
        /// Sends both DOCODE and TOCode to DdoMasDel and returns true only for exactly one affected
        /// row; a delete that matches nothing gives 0 and so false, not an exception.
        /// </summary>
        public bool DdoMasDel(string DOCODE, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCODE);
                arParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DdoMasDel", arParms);
                if (intRowAffected == 1)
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

        // To Get Checklist 

        public SqlDataReader getChecklist(string BillType)
        {
            // Runs GetChecklistbydata, the one procedure whose name differs from its method, with
            // a bill-type code of up to 6 characters. No connection is passed, so SqlHelper's own
            // ExecuteReader overload supplies it, and the reader stays open until the caller
            // closes it. With no try block, errors reach the caller with their own type instead of
            // wrapped in Exception.
            SqlParameter[] arParms = new SqlParameter[1];
            arParms[0] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
            SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChecklistbydata", arParms);
            return reader;
        }

        /// <summary>
        /// Reader over the DdoGet result for one DoCode and TOCode pair; like getChecklist it has
        /// no try block, and the caller must close the reader.
        /// </summary>
        public SqlDataReader DdoGet(string DoCode, string TOCode)
        {
            SqlParameter[] arParms = new SqlParameter[2];
            arParms[0] = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
            arParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
            SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DdoGet", arParms);
            return reader;
        }

        #endregion

        #region Bank Updation

        /// <summary>
        /// Adds a bank under a TOCode: RBICODE up to 9 characters, BAN_NAME up to 55 and SER_CH a
        /// single character; exactly one affected row means success.
        /// </summary>
        public bool BankIns(string RBICODE, string BAN_NAME, string SER_CH, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = ModHelper.CreateParameter("@RBICODE", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBICODE);
                arParms[1] = ModHelper.CreateParameter("@BAN_NAME", SqlDbType.NVarChar, 55, ParameterDirection.Input, BAN_NAME);
                arParms[2] = ModHelper.CreateParameter("@SER_CH", SqlDbType.NVarChar, 1, ParameterDirection.Input, SER_CH);
                arParms[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BankIns", arParms);
                if (intRowAffected == 1)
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
        /// Sends the same four parameters and sizes as BankIns to BankUpt; an update that changes
        /// no row returns false.
        /// </summary>
        public bool BankUpt(string RBICODE, string BAN_NAME, string SER_CH, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = ModHelper.CreateParameter("@RBICODE", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBICODE);
                arParms[1] = ModHelper.CreateParameter("@BAN_NAME", SqlDbType.NVarChar, 55, ParameterDirection.Input, BAN_NAME);
                arParms[2] = ModHelper.CreateParameter("@SER_CH", SqlDbType.NVarChar, 1, ParameterDirection.Input, SER_CH);
                arParms[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BankUpt", arParms);
                if (intRowAffected == 1)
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
        /// Reader over the banks for one TOCode. The try/catch covers only starting the query: once
        /// the reader is returned, errors raised while the caller reads rows are not rewrapped
        /// here.
        /// </summary>
        public SqlDataReader BankGet(string TOCode)
        {
            try
            {
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BankGet", arParms);
                return reader;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletion is keyed on RBICODE alone; unlike BankIns and BankUpt, no TOCode is sent. If
        /// the procedure removes two rows, the count is 2 and the method returns false even though
        /// the delete ran.
        /// </summary>
        public bool BankDel(string RBICODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = ModHelper.CreateParameter("@RBICODE", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBICODE);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BankDel", arParms);
                if (intRowAffected == 1)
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
        /// Reader from BankMasGet filtered by RBICode and BAN_NAME with no TOCode; like
        /// getChecklist it has no try block, and the caller closes the reader.
        /// </summary>
        public SqlDataReader BankMasGet(string RBICode, string BAN_NAME)
        {
            SqlParameter[] arParms = new SqlParameter[2];
            arParms[0] = ModHelper.CreateParameter("@RBICode", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBICode);
            arParms[1] = ModHelper.CreateParameter("@BAN_NAME", SqlDbType.NVarChar, 25, ParameterDirection.Input, BAN_NAME);
            SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BankMasGet", arParms);
            return reader;
        }

        #endregion

        #region Bill status

        /// <summary>
        /// Adds a bill status code with its description through BillStatusMasIns; true only for
        /// exactly one affected row.
        /// </summary>
        public bool BillStatusMasIns(int BillStatus, string BillStatusDesc)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[2];
                // BillStatus is an int in C# but is sent as SQL tinyint, which holds 0 to 255; a
                // value such as 300 or -1 cannot be converted, so the call ends in the rewrapped
                // exception instead of returning false.
                arParms[0] = ModHelper.CreateParameter("@BillStatus", SqlDbType.TinyInt, 8, ParameterDirection.Input, BillStatus);
                arParms[1] = ModHelper.CreateParameter("@BillStatusDesc", SqlDbType.NVarChar, 50, ParameterDirection.Input, BillStatusDesc);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillStatusMasIns", arParms);
                if (intRowAffected == 1)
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
        /// Sends the same status code and description to BillStatusMasUpt under the same 0 to 255
        /// tinyint range; an update that changes no row gives 0 and false.
        /// </summary>
        public bool BillStatusMasUpt(int BillStatus, string BillStatusDesc)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = ModHelper.CreateParameter("@BillStatus", SqlDbType.TinyInt, 8, ParameterDirection.Input, BillStatus);
                arParms[1] = ModHelper.CreateParameter("@BillStatusDesc", SqlDbType.NVarChar, 50, ParameterDirection.Input, BillStatusDesc);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillStatusMasUpt", arParms);
                if (intRowAffected == 1)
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
        /// The procedure takes no parameters, so the ExecuteReader overload without a parameter
        /// array is used; failures starting the query are rewrapped, and the caller closes the
        /// reader.
        /// </summary>
        public SqlDataReader BillStatusMasGet()
        {
            try
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BillStatusMasGet");
                return reader;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reader over the bill statuses AvailableBillStatus returns for one user type.
        /// </summary>
        public SqlDataReader AvailableBillStatus(short UserTypeID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];
                // UserTypeID is a short but travels as tinyint, so only 0 to 255 can be sent; a
                // negative value fails conversion and surfaces as the wrapped exception.
                arParms[0] = ModHelper.CreateParameter("@UserTypeID", SqlDbType.TinyInt, 3, ParameterDirection.Input, UserTypeID);
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "AvailableBillStatus", arParms);
                return reader;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region Bill Category

        /// <summary>
        /// Adds a bill type with its form details: BillType and FormNo up to 6 characters, BillDesc
        /// up to 30, two URLs up to 100, and three one-character flags, Budget, BillNature and
        /// NATR; success means exactly one affected row.
        /// </summary>
        public bool BillTypeMasIns(string BillType, string BillDesc, string FormNo, string Budget, int FormCategory, string FormUrl, string InputUrl, string BillNature, string NATR)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[9];
                arParms[0] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                arParms[1] = ModHelper.CreateParameter("@BillDesc", SqlDbType.NVarChar, 30, ParameterDirection.Input, BillDesc);
                arParms[2] = ModHelper.CreateParameter("@FormNo", SqlDbType.NVarChar, 6, ParameterDirection.Input, FormNo);
                // Budget alone uses fixed-length NChar(1), so one Unicode character is sent where
                // the other flags use NVarChar(1).
                arParms[3] = ModHelper.CreateParameter("@Budget", SqlDbType.NChar, 1, ParameterDirection.Input, Budget);
                // FormCategory goes out as tinyint, so, as with BillStatus, only 0 to 255
                // converts; anything else throws instead of returning false.
                arParms[4] = ModHelper.CreateParameter("@FormCategory", SqlDbType.TinyInt, 8, ParameterDirection.Input, FormCategory);
                arParms[5] = ModHelper.CreateParameter("@FormUrl", SqlDbType.NVarChar, 100, ParameterDirection.Input, FormUrl);
                arParms[6] = ModHelper.CreateParameter("@InputUrl", SqlDbType.NVarChar, 100, ParameterDirection.Input, InputUrl);
                arParms[7] = ModHelper.CreateParameter("@BillNature", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillNature);
                arParms[8] = ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, NATR);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillTypeMasIns", arParms);
                if (intRowAffected == 1)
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
        /// Sends the same nine parameters, names and sizes as BillTypeMasIns to BillTypeMasUpt; an
        /// update that changes no row returns false rather than throwing.
        /// </summary>
        public bool BillTypeMasUpt(string BillType, string BillDesc, string FormNo, string Budget, int FormCategory, string FormUrl, string InputUrl, string BillNature, string NATR)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[9];
                arParms[0] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                arParms[1] = ModHelper.CreateParameter("@BillDesc", SqlDbType.NVarChar, 30, ParameterDirection.Input, BillDesc);
                arParms[2] = ModHelper.CreateParameter("@FormNo", SqlDbType.NVarChar, 6, ParameterDirection.Input, FormNo);
                arParms[3] = ModHelper.CreateParameter("@Budget", SqlDbType.NChar, 1, ParameterDirection.Input, Budget);
                arParms[4] = ModHelper.CreateParameter("@FormCategory", SqlDbType.TinyInt, 8, ParameterDirection.Input, FormCategory);
                arParms[5] = ModHelper.CreateParameter("@FormUrl", SqlDbType.NVarChar, 100, ParameterDirection.Input, FormUrl);
                arParms[6] = ModHelper.CreateParameter("@InputUrl", SqlDbType.NVarChar, 100, ParameterDirection.Input, InputUrl);
                arParms[7] = ModHelper.CreateParameter("@BillNature", SqlDbType.NVarChar, 1, ParameterDirection.Input, BillNature);
                arParms[8] = ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, NATR);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillTypeMasUpt", arParms);
                if (intRowAffected == 1)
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
        /// Parameterless reader over BillTypeMasGet; failures starting it are rewrapped, and the
        /// caller closes the reader.
        /// </summary>
        public SqlDataReader BillTypeMasGet()
        {
            try
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BillTypeMasGet");
                return reader;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region Branch Updation

        public bool BranchIns(string RBI_CODE, string BR_NAME, string BR_CITY, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = ModHelper.CreateParameter("@RBI_CODE", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBI_CODE);
                arParms[1] = ModHelper.CreateParameter("@BR_NAME", SqlDbType.NVarChar, 30, ParameterDirection.Input, BR_NAME);
                arParms[2] = ModHelper.CreateParameter("@BR_CITY", SqlDbType.NVarChar, 30, ParameterDirection.Input, BR_CITY);
                arParms[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BranchIns", arParms);
                if (intRowAffected == 1)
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
        /// Sends the same four parameters as BranchIns to BranchUpt; true only for exactly one
        /// affected row.
        /// </summary>
        public bool BranchUpt(string RBI_CODE, string BR_NAME, string BR_CITY, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = ModHelper.CreateParameter("@RBI_CODE", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBI_CODE);
                arParms[1] = ModHelper.CreateParameter("@BR_NAME", SqlDbType.NVarChar, 30, ParameterDirection.Input, BR_NAME);
                arParms[2] = ModHelper.CreateParameter("@BR_CITY", SqlDbType.NVarChar, 30, ParameterDirection.Input, BR_CITY);
                arParms[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BranchUpt", arParms);
                if (intRowAffected == 1)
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
        /// Reader over the branches for one TOCode, built like BankGet: failures starting the query
        /// are rewrapped, errors while reading rows later are not.
        /// </summary>
        public SqlDataReader BranchGet(string TOCode)
        {
            try
            {
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BranchGet", arParms);
                return reader;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by RBICODE only, with no TOCode, as BankDel does; a count of 0, or of 2 or more,
        /// returns false.
        /// </summary>
        public bool BranchDel(string RBICODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = ModHelper.CreateParameter("@RBICODE", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBICODE);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BranchDel", arParms);
                if (intRowAffected == 1)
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
        /// Reader from BranchMasGet filtered by RBICode and BR_NAME; with no try block, errors
        /// arrive unwrapped, and the caller closes the reader.
        /// </summary>
        public SqlDataReader BranchMasGet(string RBICode, string BR_NAME)
        {
            SqlParameter[] arParms = new SqlParameter[2];
            arParms[0] = ModHelper.CreateParameter("@RBICode", SqlDbType.NVarChar, 9, ParameterDirection.Input, RBICode);
            arParms[1] = ModHelper.CreateParameter("@BR_NAME", SqlDbType.NVarChar, 25, ParameterDirection.Input, BR_NAME);
            SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BranchMasGet", arParms);
            return reader;
        }

        #endregion

        #region Budget Detail

        /// <summary>
        /// Adds a budget detail row for a DH_SDH code of up to 4 characters with three descriptions
        /// of up to 50 each; success means exactly one affected row.
        /// </summary>
        public bool BudDetIns(string DH_SDH, string Desc1, string Desc2, string Desc3)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = ModHelper.CreateParameter("@DH_SDH", SqlDbType.NVarChar, 4, ParameterDirection.Input, DH_SDH);
                arParms[1] = ModHelper.CreateParameter("@Desc1", SqlDbType.NVarChar, 50, ParameterDirection.Input, Desc1);
                arParms[2] = ModHelper.CreateParameter("@Desc2", SqlDbType.NVarChar, 50, ParameterDirection.Input, Desc2);
                arParms[3] = ModHelper.CreateParameter("@Desc3", SqlDbType.NVarChar, 50, ParameterDirection.Input, Desc3);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudDetIns", arParms);
                if (intRowAffected == 1)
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
        /// Sends the same four parameters as BudDetIns to BudDetUpt; an update that touches no row
        /// returns false rather than throwing.
        /// </summary>
        public bool BudDetUpt(string DH_SDH, string Desc1, string Desc2, string Desc3)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = ModHelper.CreateParameter("@DH_SDH", SqlDbType.NVarChar, 4, ParameterDirection.Input, DH_SDH);
                arParms[1] = ModHelper.CreateParameter("@Desc1", SqlDbType.NVarChar, 50, ParameterDirection.Input, Desc1);
                arParms[2] = ModHelper.CreateParameter("@Desc2", SqlDbType.NVarChar, 50, ParameterDirection.Input, Desc2);
                arParms[3] = ModHelper.CreateParameter("@Desc3", SqlDbType.NVarChar, 50, ParameterDirection.Input, Desc3);
                int intRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BudDetUpt", arParms);
                if (intRowAffected == 1)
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
        /// Parameterless reader over BudDetGet. Like the other readers it uses neither the
        /// connection field nor connectionString, so it reads through whatever connection
        /// SqlHelper's own ExecuteReader overload makes.
        /// </summary>
        public SqlDataReader BudDetGet()
        {
            try
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "BudDetGet");
                return reader;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion
    }
}
