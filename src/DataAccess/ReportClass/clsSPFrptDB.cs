/*
 * Runs a fixed set of SQL Server stored procedures for report and accounting screens and returns
 * each result as a DataTable. Every method takes the same path: it creates a new SqlConnection
 * from the connection string read once in the constructor, builds a SqlParameter array through
 * ModHelper.CreateParameter, calls SqlHelper in stored-procedure mode, returns the first table and
 * disposes the connection in a finally block. Most methods pass their string dates through the
 * shared Converttodate instance and bind the result as DateTime. GenerateGPFReport,
 * GenerateNPSReport and GenerateGPFAbstReport instead bind their date strings unchanged as
 * VarChar. Any failure reaches the caller as an ApplicationException carrying only the original
 * message, and all methods write to the same connection field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess.ReportClass
{
    /// <summary>
    /// Keeps no query results between calls. Its only state is the connection string, the
    /// connection from the most recent call and a date converter, so one instance can serve many
    /// report calls one after another.
    /// </summary>
    public class clsSPFrptDB
    {
      
        /// <summary>
        /// Set once in the constructor from SqlHelper.GetConnectionString, and every method builds
        /// its SqlConnection from it. Because the string is captured, an instance that already
        /// exists keeps using the value it read, even if the configured value changes later.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Each method overwrites this field at the start of its try block and disposes it in its
        /// finally block. Between calls it holds the last call's connection, already disposed, or
        /// null if this instance has not yet created one.
        /// </summary>
        private SqlConnection connection;
        Converttodate cvtdt = new Converttodate();
        /// <summary>
        /// Only captures the connection string. No connection is created or opened here, so
        /// constructing the object never touches the database.
        /// </summary>
        public clsSPFrptDB()
        {
            // GetConnectionString is read as a property, once per instance; the methods below
            // never read it again.
            connectionString = SqlHelper.GetConnectionString;
        }

        public DataTable GetSPFReportRecords(string sfromdate, string stodate , string TOCode)
        {
            try
            {
                // A fresh connection is created for every call. It is stored in the field only so
                // the finally block can reach it for disposal. This method never calls Open
                // itself; the connection is passed to SqlHelper as created.
                connection = new SqlConnection(connectionString);
                // The array length must equal the number of parameters filled below. A slot left
                // unfilled would stay null inside the array handed to SqlHelper.
                SqlParameter[] Params = new SqlParameter[3];
                // The string date goes through cvtdt.cvtdate before it is bound. If the converter
                // throws, the catch block below turns that into an ApplicationException and no
                // procedure runs.
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                // TOCode is declared as NVarChar of length 4 in most methods here.
                // GetConsolidPayDeductNP, GetConsolidPayDeductPL and GetRBDRecords declare it as
                // VarChar instead.
                Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                // Only Tables[0] is returned, so any later result sets from the procedure are
                // dropped. A result set with no rows comes back as an empty DataTable. If the
                // procedure returns no result set at all, Tables[0] throws, and the caller
                // receives that as an ApplicationException.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSPFReportRecordsAm", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                // Only Message is kept. The original exception type, such as SqlException with its
                // error number, and its stack trace are not attached as an inner exception, so
                // callers can inspect only the text.
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                // The null check covers a new instance whose first statement in the try block
                // failed before the field was ever assigned.
                if ((connection != null))
                {
                    // Dispose also closes the connection if SqlHelper left it open, so each call
                    // ends without an open connection held by this field.
                    connection.Dispose();
                }
            }
        } 
        /// <summary>
        /// Same three-parameter shape as GetSPFReportRecords, but it runs GetSDReportRecordsAm. In
        /// stored-procedure mode SqlClient matches parameters by name, so these names must match
        /// the procedure's own parameter names exactly.
        /// </summary>
        public DataTable GetSDReportRecords(string sfromdate, string stodate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[3];
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                // Returns only the first table, with the same empty-row and missing-result-set
                // behaviour as GetSPFReportRecords.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSDReportRecordsAm", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
        public DataTable GetAllCRReportRecords(string sfromdate, string stodate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[3];
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                // The procedure name here does not follow the Get...ReportRecords pattern of its
                // neighbours, so search for GetAllCRAccountAM when tracing this report on the
                // database side.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAllCRAccountAM", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
        public DataTable GetCRReportRecords(string sacno, string sfromdate, string stodate,string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    // Four slots, in the order @SANo, @Fromdate, @Todate, @TOCode. Because index 0
                    // is the account filter here, the date parameters sit at indexes 1 and 2
                    // instead of 0 and 1 as in the three-parameter methods.
                    SqlParameter[] Params = new SqlParameter[4];
                    Params[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                    Params[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    // Runs GetCRReportRecord. GetABSCRReportRecords runs the same procedure with
                    // the same four parameters.
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCRReportRecord", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

           public DataTable Get23CRReportRecords(string sfromdate, string stodate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                // With two parameters, an index outside 0 and 1 would fail when the array is
                // filled, before the procedure call.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get23crReportRecord", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }

            public DataTable GetCommuteRecordsfor23LOP(string sfromdate, string stodate, string code)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    // The third slot here is @code. A caller moving from the TOCode methods must
                    // supply the two-character code this parameter expects, not a TOCode.
                    Params[2] = ModHelper.CreateParameter("@code", SqlDbType.VarChar, 2, ParameterDirection.Input, code);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get23LOPCTRGCommRecords", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// The only method that returns nothing. It runs AllocateVnoLOP23 through
            /// ExecuteNonQuery for the date range and TOCode, so whatever the procedure writes is
            /// the purpose of the call. No row count or result is handed back, so a caller can tell
            /// success only from the absence of an exception.
            /// </summary>
            public void AllocateVnoLOP23(string sfromdate, string stodate,string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    // ExecuteNonQuery is used instead of ExecuteDataset, so any rows the procedure
                    // selects are not read.
                    SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AllocateVnoLOP23",Params);
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Reads Getnew23LOPReportRecords for the date range and TOCode.
            /// GetFLeaf23ReportRecords runs the same procedure with the same three parameters, so
            /// any change to that procedure's output affects both methods.
            /// </summary>
            public DataTable GetLOP23ReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Getnew23LOPReportRecords", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

        public DataTable GetAll23P3Deduct(string tokno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[1];
                // The C# argument name and the SQL parameter name differ, so the @Lcno name is the
                // one to search for in the procedure.
                Params[0] = ModHelper.CreateParameter("@Lcno", SqlDbType.VarChar, 15, ParameterDirection.Input, tokno);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAll23P3DeductRecord", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
            /// <summary>
            /// Builds the same four parameters in the same order as GetCRReportRecords and runs the
            /// same GetCRReportRecord procedure, so both methods return the same table for the same
            /// arguments.
            /// </summary>
            public DataTable GetABSCRReportRecords(string sacno, string sfromdate, string stodate,string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[4];
                    Params[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                    Params[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCRReportRecord", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs GetCPSReport with the date range and TOCode. This group of CPS methods declares
            /// the date parameters with size 10 instead of 8; the bound value still comes from
            /// cvtdt.cvtdate as a DateTime parameter.
            /// </summary>
            public DataTable GetGenerateCPSReportRecords(string sacno, string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime,10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime,10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    // The array has three slots, so only @Fromdate, @Todate and @TOCode reach
                    // GetCPSReport.
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPSReport", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs CPSAMTVERIFY with the same three parameters and the same four-argument
            /// signature as GetGenerateCPSReportRecords, so a caller can pass identical arguments
            /// to both.
            /// </summary>
            public DataTable GetCPSRecordsCerify(string sacno, string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "CPSAMTVERIFY", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Returns the first table of the CPS transaction procedure for the date range and
            /// TOCode, using the same three-parameter shape as the other CPS methods.
            /// </summary>
            public DataTable GetGenerateCPSTransaction(string sacno, string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    // stodate.ToString() gives back the same string. If stodate is null, it throws
                    // NullReferenceException before cvtdate is reached, and the caller sees that
                    // as an ApplicationException.
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate.ToString()));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPSTransaction_10Oct2014", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
        
                   
            /// <summary>
            /// Same date-range and TOCode shape as the CPS methods, with size-10 date parameters.
            /// It runs GetGenerateNPGPFTransaction and returns its first table.
            /// </summary>
            public DataTable GetGenerateNPGPFTransaction(string sacno, string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetGenerateNPGPFTransaction", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs GetCPSVoucher with the three CPS parameters. The returned DataTable has the
            /// layout of that procedure's first result set.
            /// </summary>
            public DataTable GetGenerateCPSVoucher(string sacno, string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPSVoucher", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Runs GetCPSAbstract with the same three parameters as the other CPS methods.
            /// </summary>
            public DataTable GetGenerateCPSABSRecords(string sacno, string sfromdate, string stodate,string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPSAbstract", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Runs GetCPSECSDataReport with the three CPS parameters and returns its first table.
            /// </summary>
            public DataTable GetGenerateCPSECSDataRecords(string sacno, string sfromdate, string stodate,string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPSECSDataReport", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
      
            public DataTable GetAleafReportRecords(string sacno, string sfromdate, string stodate, string Rtype, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[5];
                    Params[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                    Params[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    // Rtype is bound as VarChar of length 3 and passed through as given, so the
                    // procedure alone decides which values are valid and what each one selects.
                    Params[3] = ModHelper.CreateParameter("@Rtype", SqlDbType.VarChar, 3, ParameterDirection.Input, Rtype);
                    Params[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAleafReportRecords", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs GetSPF8009PayReportRecordsAm for the date range and TOCode. It shares its
            /// argument list with GetSPFReportRecords, which runs a different procedure.
            /// </summary>
            public DataTable GetSPFPayReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSPF8009PayReportRecordsAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs GetCPF8342PayReportRecordsAm. GetCPFRecReportRecords takes identical arguments
            /// and differs only in the procedure it runs.
            /// </summary>
            public DataTable GetCPFPayReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPF8342PayReportRecordsAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Receipt-side partner of GetCPFPayReportRecords. It has the same three parameters but
            /// runs GetCPF8342ReceiptRepRecordsAm.
            /// </summary>
            public DataTable GetCPFRecReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCPF8342ReceiptRepRecordsAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs Get8031PayReportRecordsAM for the date range and TOCode. It has the same
            /// argument list as GetSDReportRecords, but a different procedure.
            /// </summary>
            public DataTable GetSDPayReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get8031PayReportRecordsAM", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs Get7610PayRecordsAm. GetLoanRecRecords takes the same three arguments and runs
            /// the receipt-named procedure instead.
            /// </summary>
            public DataTable GetLoanPayRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get7610PayRecordsAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs Get7610NReceiptRecordsAm with the date range and TOCode, matching
            /// GetLoanPayRecords parameter for parameter.
            /// </summary>
            public DataTable GetLoanRecRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get7610NReceiptRecordsAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
        public DataTable Get7610HeadRecords(string billtype)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[1];
                // The one-slot array holds the only filter, so the whole result set depends on
                // this character alone.
                Params[0] = ModHelper.CreateParameter("@type", SqlDbType.VarChar, 1, ParameterDirection.Input, billtype);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get7610HeadRecords", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
            public DataTable Get23P4Deduct(string Tokno)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[1];
                    Params[0] = ModHelper.CreateParameter("@Lcno", SqlDbType.VarChar, 15, ParameterDirection.Input, Tokno);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get23P4deductRecord", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Runs Getnew23LOPReportRecords with the same parameters as GetLOP23ReportRecords, so
            /// both return the same table for the same arguments.
            /// </summary>
            public DataTable GetFLeaf23ReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Getnew23LOPReportRecords", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Date range only, with no TOCode. It runs All23ReportRecords with two parameters,
            /// like Get23CRReportRecords.
            /// </summary>
            public DataTable GetAll23ReportRecords(string sfromdate, string stodate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "All23ReportRecords", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }

            public DataTable GetAll23P4Deduct(string tokno, string fl)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[2];
                    Params[0] = ModHelper.CreateParameter("@Lcno", SqlDbType.VarChar, 15, ParameterDirection.Input, tokno);
                    // Slot 1 carries the flag after the key. Reordering the array does not matter
                    // to SqlClient, which binds by name, but both names must stay as they are.
                    Params[1] = ModHelper.CreateParameter("@flag", SqlDbType.VarChar, 1, ParameterDirection.Input, fl);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetAll23P4DeductRecord", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs GetTotalDeductReport for the date range and TOCode. GetTotRefundReportRecords
            /// has the same shape with a different procedure.
            /// </summary>
            public DataTable GetTotDeductReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTotalDeductReport", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Runs GetTotalRefundReport with the same three parameters as
            /// GetTotDeductReportRecords.
            /// </summary>
            public DataTable GetTotRefundReportRecords(string sfromdate, string stodate, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[3];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTotalRefundReport", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            
                     
            public DataTable GetConsolidPayRecords(string sfromdate, string stodate, int part, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[4];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    // part is sent as an Int of size 4 under the name @pt. GetConsolidRecRecords
                    // uses the same name and type.
                    Params[2] = ModHelper.CreateParameter("@pt", SqlDbType.Int, 4, ParameterDirection.Input, part);
                    Params[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMainAcctPaymentNewAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Runs RevenueReceipt for the date range and TOCode, with size-10 date parameters like
            /// the CPS methods.
            /// </summary>
            public DataTable GenerateReveueReceiptReport(string sfromdate, string stodate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[3];
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "RevenueReceipt", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }


            public DataTable GetConsolidPayDeductNP(string sfromdate, string stodate, string MHcode, string Sno, int part, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[6];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@MHcode", SqlDbType.VarChar, 4, ParameterDirection.Input, MHcode);
                    Params[3] = ModHelper.CreateParameter("@Sno", SqlDbType.VarChar, 3, ParameterDirection.Input, Sno);
                    // Here the int part is bound under the name @part with VarChar declared, not
                    // as Int @pt as in GetConsolidPayRecords. A caller feeding both methods can
                    // pass the same int to each.
                    Params[4] = ModHelper.CreateParameter("@part", SqlDbType.VarChar, 3, ParameterDirection.Input, part);
                    Params[5] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMainAcctDeductNP", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            } // With TO CODE
            public DataTable GetConsolidPayDeduct(string sfromdate, string stodate, string MHcode, string Sno, int part)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[5];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@MHcode", SqlDbType.VarChar, 4, ParameterDirection.Input, MHcode);
                    Params[3] = ModHelper.CreateParameter("@Sno", SqlDbType.VarChar, 3, ParameterDirection.Input, Sno);
                    Params[4] = ModHelper.CreateParameter("@part", SqlDbType.VarChar, 3, ParameterDirection.Input, part);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMainAcctDeduct", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            } // Without TO CODE
            /// <summary>
            /// Same six parameters in the same order as GetConsolidPayDeductNP, but against
            /// GetMainAcctDeductPL, so callers can switch between the two without changing
            /// arguments.
            /// </summary>
            public DataTable GetConsolidPayDeductPL(string sfromdate, string stodate, string MHcode, string Sno, int part ,string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[6];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@MHcode", SqlDbType.VarChar, 4, ParameterDirection.Input, MHcode);
                    Params[3] = ModHelper.CreateParameter("@Sno", SqlDbType.VarChar, 3, ParameterDirection.Input, Sno);
                    Params[4] = ModHelper.CreateParameter("@part", SqlDbType.VarChar, 3, ParameterDirection.Input, part);
                    Params[5] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMainAcctDeductPL", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            public DataTable GetConsolidRecRecords(string sfromdate, string stodate, int part, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[4];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@pt", SqlDbType.Int, 4, ParameterDirection.Input, part);
                    Params[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMainAcctReceiptRecordsAm", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Same six parameters as GetConsolidPayDeductNP, sent to GetMainAcctRecDeduct, except
            /// that TOCode is declared NVarChar here.
            /// </summary>
            public DataTable GetConsolidRecDeduct(string sfromdate, string stodate, string MHcode, string Sno, int part, string TOCode)
            {
                try
                {
                    connection = new SqlConnection(connectionString);
                    SqlParameter[] Params = new SqlParameter[6];
                    Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                    Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                    Params[2] = ModHelper.CreateParameter("@MHcode", SqlDbType.VarChar, 4, ParameterDirection.Input, MHcode);
                    Params[3] = ModHelper.CreateParameter("@Sno", SqlDbType.VarChar, 3, ParameterDirection.Input, Sno);
                    Params[4] = ModHelper.CreateParameter("@part", SqlDbType.VarChar, 3, ParameterDirection.Input, part);
                    Params[5] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                    return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMainAcctRecDeduct", Params).Tables[0];
                }
                catch (System.Exception Ex)
                {
                    throw (new System.ApplicationException(Ex.Message));
                }
                finally
                {
                    if ((connection != null))
                    {
                        connection.Dispose();
                    }
                }
            }
            /// <summary>
            /// Runs GetRBDRecords for the date range and TOCode, with TOCode declared as VarChar of
            /// length 4.
            /// </summary>
            public DataTable GetRBDRecords(string sfromdate, string stodate,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[3];
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Params[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRBDRecords", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }

            /// <summary>
            /// The dates are not converted here. fromdate and todate are bound as VarChar of length
            /// 10 exactly as received, so their text format must be one getGPFData can read. A
            /// string of ten characters fills the declared length exactly.
            /// </summary>
            public DataTable GenerateGPFReport(string fromdate, string todate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];

                // No cvtdt.cvtdate call in this method, so a format that works for the DateTime
                // methods is not necessarily accepted here.
                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.VarChar, 10, ParameterDirection.Input, fromdate);
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.VarChar, 10, ParameterDirection.Input, todate);

                // Returns the first table of getGPFData. GenerateGPFAbstReport sends the same two
                // strings to getGPFData_con.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getGPFData", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
            /// <summary>
            /// Same string-date handling as GenerateGPFReport, running getNPSData. Both dates go
            /// through as VarChar of length 10 without conversion.
            /// </summary>
            public DataTable GenerateNPSReport(string fromdate, string todate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];

                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.VarChar, 10, ParameterDirection.Input, fromdate);
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.VarChar, 10, ParameterDirection.Input, todate);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getNPSData", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
            /// <summary>
            /// Sends the same two unconverted VarChar dates as GenerateGPFReport, but to
            /// getGPFData_con. Both methods can therefore be driven by one pair of date strings.
            /// </summary>
            public DataTable GenerateGPFAbstReport(string fromdate, string todate)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];

                Params[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.VarChar, 10, ParameterDirection.Input, fromdate);
                Params[1] = ModHelper.CreateParameter("@Todate", SqlDbType.VarChar, 10, ParameterDirection.Input, todate);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "getGPFData_con", Params).Tables[0];
            }
            catch (System.Exception Ex)
            {
                throw (new System.ApplicationException(Ex.Message));
            }
            finally
            {
                if ((connection != null))
                {
                    connection.Dispose();
                }
            }
        }
 

      
    }
}
