/*
 * Runs the stored procedures behind the pre-audit lookup lists, bill distribution, bill details,
 * monthly count reports and daily reports, and returns their rows as DataTable objects, single
 * counts as long values, or a SqlDataReader. Three call paths are used. Most methods set
 * parameters, a result table name and a procedure name on a clsdbCommand and run it. The methods
 * whose names end in BAS, BASUNIT or Unit open a SqlConnection from the stored connection string,
 * call SqlHelper.ExecuteDataset and dispose the connection in a finally block. The two GPF lookups
 * call SqlHelper.ExecuteReader. Most methods rethrow a failure as ApplicationException that keeps
 * only the original message.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsFillDropDownList
    {

        #region DataMembers
        /// <summary>
        /// Shared by every clsdbCommand-based method on this instance, which is why each of them
        /// calls ClearParameters before adding its own parameters; several methods replace it with
        /// a new instance before use.
        /// </summary>
        private clsdbCommand _objdbcmd;
        /// <summary>
        /// Read once in the constructor and used to open a new SqlConnection in each
        /// ExecuteDataset-based method.
        /// </summary>
        string connectionString;
        /// <summary>
        /// Reassigned at the start of each ExecuteDataset-based method and disposed in that
        /// method's finally block, so no open connection is carried from one call to the next.
        /// </summary>
        private SqlConnection connection;
        #endregion

        /// <summary>
        /// Creates the command that the Fill methods and the bill distribution methods reuse, and
        /// caches the connection string for the SqlHelper paths.
        /// </summary>
        public clsFillDropDownList()
        {
            _objdbcmd = new clsdbCommand();
            connectionString = SqlHelper.GetConnectionString;
        }

        #region Empidsuffic

        /// <summary>
        /// Runs get_empidsuffix with no parameters. The steps are clear, set the table name, set
        /// the procedure, then ExecuteQuery, and the other Fill methods repeat this pattern.
        /// </summary>
        public DataTable FillEmpIdSuffix()
        {
            try
            {
                // Needed because the command object is shared; without it, parameters added by an
                // earlier call such as FillBillDistribution could be sent along with this one.
                _objdbcmd.ClearParameters();

                _objdbcmd.TableName = "EmpIdSuffix";
                _objdbcmd.ProcedureName = "get_empidsuffix";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                // Only the message travels on, so the caller loses the original exception type and
                // stack trace.
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion Empidsuffic

        #region PayBreakup

        /// <summary>
        /// Same parameterless pattern as FillEmpIdSuffix, running Fill_PayBreakUp.
        /// </summary>
        public DataTable FillPayBreakUp()
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.TableName = "PayBreakUp";
                _objdbcmd.ProcedureName = "Fill_PayBreakUp";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion PayBreakup


        #region DeductionCode

        /// <summary>
        /// Returns the list from Fill_DeductionCode under the result table name DeductionCode.
        /// </summary>
        public DataTable FillDeductionCode()
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.TableName = "DeductionCode";
                _objdbcmd.ProcedureName = "Fill_DeductionCode";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Runs Fill_Dpcode. Only the procedure name differs from FillDeductionCode; the result
        /// table name is the same.
        /// </summary>
        public DataTable FillDpcode()
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.TableName = "DeductionCode";
                _objdbcmd.ProcedureName = "Fill_Dpcode";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion DeductionCode

        #region Pay Scale

        /// <summary>
        /// Runs FillPayScale with no parameters.
        /// </summary>
        public DataTable FillPayScale()
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.TableName = "PayScale";
                _objdbcmd.ProcedureName = "FillPayScale";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion Pay Scale

        #region LoanCode

        /// <summary>
        /// Runs Fill_LoanCode and also uses the result table name DeductionCode, which it shares
        /// with the two deduction methods above.
        /// </summary>
        public DataTable FillLoancode()
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.TableName = "DeductionCode";
                _objdbcmd.ProcedureName = "Fill_LoanCode";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion LoanCode

        #region BillDistribution

        /// <summary>
        /// Returns the bill distribution rows for one user and office code. The parameters declare
        /// nvarchar sizes of 6 for UserId and 4 for TOCode.
        /// </summary>
        public DataTable FillBillDistribution(string UserId, string TOCode)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@UserId", "nvarchar", 6, UserId);
                _objdbcmd.CreateParameters("@TOCode", "nvarchar", 4, TOCode);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "BillDistribution70A";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Writes one bill's distribution details and returns nothing. Both date strings are parsed
        /// with Convert.ToDateTime under the current culture. A string that does not parse raises
        /// FormatException before the procedure runs, and a null string becomes DateTime.MinValue.
        /// </summary>
        public void UpdateBillDistribution(long TokenNo, string docode, string dpcode, string date, long amount, int status, string datereceive)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@TokenNo", " bigint,", 20, TokenNo);
                _objdbcmd.CreateParameters("@DPCode", "nvarchar", 15, dpcode);
                _objdbcmd.CreateParameters("@DOCode", "nvarchar", 5, docode);
                _objdbcmd.CreateParameters("@BillAmount", "bigint", 10, amount);
                _objdbcmd.CreateParameters("@BillPresentedDate", "date", 8, Convert.ToDateTime(date));
                _objdbcmd.CreateParameters("@DateReceive", "date", 8, Convert.ToDateTime(datereceive));
                _objdbcmd.CreateParameters("@BillStatus", "tinyint", 4, status);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "UpdateBillDistribution";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion BillDistribution

        #region BillDetails

        public DataTable BillDetails(int month, int year)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@month", "int", 4, month);
                _objdbcmd.CreateParameters("@year", "int", 4, year);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "GetBillDetailsWithoutSalary";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Takes the same month and year inputs as BillDetails but runs
        /// GetBillDetailForNonFirstDatebyBAS through SqlHelper on its own connection.
        /// </summary>
        public DataTable BillDetailsBAS(int month, int year)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@month", SqlDbType.Int, 4, ParameterDirection.Input, month),
                                                ModHelper.CreateParameter("@year", SqlDbType.Int, 4, ParameterDirection.Input, year)};

                // Only the first table of the returned DataSet is kept. If the procedure returns
                // no result set, Tables[0] raises IndexOutOfRangeException, which is rethrown as
                // ApplicationException.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetBillDetailForNonFirstDatebyBAS", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        /// <summary>
        /// Same connection, parameter and first-table handling as BillDetailsBAS, for
        /// GetUnitDetailForFirstDatebyBAS.
        /// </summary>
        public DataTable UnitDetailsBAS(int month, int year)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@month", SqlDbType.Int, 4, ParameterDirection.Input, month),
                                                ModHelper.CreateParameter("@year", SqlDbType.Int, 4, ParameterDirection.Input, year)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetUnitDetailForFirstDatebyBAS", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        /// <summary>
        /// Counterpart of BillDetails for GetBillDetailsWithSalary; it also replaces the shared
        /// command first.
        /// </summary>
        public DataTable PayBillDetails(int month, int year)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@month", "int", 4, month);
                _objdbcmd.CreateParameters("@year", "int", 4, year);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "GetBillDetailsWithSalary";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// ExecuteDataset path for GetBillDetailForFirstDatebyBAS, with the same month and year
        /// parameters.
        /// </summary>
        public DataTable PayBillDetailsBAS(int month, int year)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@month", SqlDbType.Int, 4, ParameterDirection.Input, month),
                                                ModHelper.CreateParameter("@year", SqlDbType.Int, 4, ParameterDirection.Input, year)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetBillDetailForFirstDatebyBAS", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        /// <summary>
        /// ExecuteDataset path for GetUnitDetailForNonFirstDate; the connection is disposed in
        /// finally whether or not the call succeeds.
        /// </summary>
        public DataTable PayBillDetailsUnit(int month, int year)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@month", SqlDbType.Int, 4, ParameterDirection.Input, month),
                                                ModHelper.CreateParameter("@year", SqlDbType.Int, 4, ParameterDirection.Input, year)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetUnitDetailForNonFirstDate", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        #endregion BillDetails

        #region MonthlyReportText
        /// <summary>
        /// Returns one count from Get_CountOB for the given start date and flag, read through
        /// ExecuteScalar.
        /// </summary>
        public long GetOB(string fromdate, int flag)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                // The date string is parsed here, so a malformed value fails with FormatException
                // before any database call.
                _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(fromdate));
                _objdbcmd.CreateParameters("@flag", "int", 4, flag);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "Get_CountOB";
                object b = _objdbcmd.ExecuteScalar();
                // If the scalar comes back null, Convert.ToInt64 gives 0. A DBNull value raises
                // InvalidCastException instead, and that ends up as ApplicationException.
                long count = Convert.ToInt64(b);
                return count;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Table-returning relative of GetOB: the date string and the flag go straight into the
        /// SqlParameter values without conversion here, and the whole first result table is
        /// returned instead of one number.
        /// </summary>
        public DataTable GetOBBASUNIT(string fromdate, int flag)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@FromDate", SqlDbType.Date, 8, ParameterDirection.Input, fromdate),
                                                ModHelper.CreateParameter("@flag", SqlDbType.VarChar, 4, ParameterDirection.Input, flag)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get_CountOBBASUNIT", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        /// <summary>
        /// Counts returns between two dates for one office code. Both dates are parsed first, and a
        /// null string becomes DateTime.MinValue.
        /// </summary>
        public long GetReturn(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(fromdate));
                _objdbcmd.CreateParameters("@Todate", "date", 8, Convert.ToDateTime(todate));
                _objdbcmd.CreateParameters("@flag", "int", 4, flag);
                _objdbcmd.CreateParameters("@TOCode", "nvarchar", 4, TOCode);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "Get_CountReturn";
                object b = _objdbcmd.ExecuteScalar();
                long count = Convert.ToInt64(b);
                return count;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The parameters are listed in a different order than in GetReturn. Stored procedure
        /// parameters are matched by name, so the order has no effect on the call.
        /// </summary>
        public DataTable GetReturnBASUNIT(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@FromDate", SqlDbType.Date, 8, ParameterDirection.Input, fromdate),
                                                ModHelper.CreateParameter("@flag", SqlDbType.Int, 4, ParameterDirection.Input, flag),
                                                ModHelper.CreateParameter("@Todate", SqlDbType.Date, 8, ParameterDirection.Input, todate),
                                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get_CountReturnBASUNIT", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        /// <summary>
        /// Same shape as GetReturn, reading its count from Get_CountDispose.
        /// </summary>
        public long GetDispose(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(fromdate));
                _objdbcmd.CreateParameters("@Todate", "date", 8, Convert.ToDateTime(todate));
                _objdbcmd.CreateParameters("@flag", "int", 4, flag);
                _objdbcmd.CreateParameters("@TOCode", "nvarchar", 4, TOCode);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "Get_CountDispose";
                object b = _objdbcmd.ExecuteScalar();
                long count = Convert.ToInt64(b);
                return count;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// ExecuteDataset counterpart of GetDispose, returning the first result table of
        /// Get_CountDisposeBASUNIT.
        /// </summary>
        public DataTable GetDisposeBASUNIT(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@FromDate", SqlDbType.Date, 8, ParameterDirection.Input, fromdate),
                                                ModHelper.CreateParameter("@flag", SqlDbType.Int, 4, ParameterDirection.Input, flag),
                                                ModHelper.CreateParameter("@Todate", SqlDbType.Date, 8, ParameterDirection.Input, todate),
                                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get_CountDisposeBASUNIT", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        /// <summary>
        /// Same as GetReturn but runs Get_CountRecive. Its date parameters declare size 10 where
        /// the other count methods use 8.
        /// </summary>
        public long GetRecive(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@FromDate", "date", 10, Convert.ToDateTime(fromdate));
                _objdbcmd.CreateParameters("@Todate", "date", 10, Convert.ToDateTime(todate));
                _objdbcmd.CreateParameters("@flag", "int", 4, flag);
                _objdbcmd.CreateParameters("@TOCode", "nvarchar", 4, TOCode);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "Get_CountRecive";
                object b = _objdbcmd.ExecuteScalar();
                long count = Convert.ToInt64(b);
                return count;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// ExecuteDataset counterpart of GetRecive; its parameters are built the same way as in
        /// GetReturnBASUNIT.
        /// </summary>
        public DataTable GetReciveBASUNIT(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameterlist ={ ModHelper.CreateParameter("@FromDate", SqlDbType.Date, 8, ParameterDirection.Input, fromdate),
                                                ModHelper.CreateParameter("@flag", SqlDbType.Int, 4, ParameterDirection.Input, flag),
                                                ModHelper.CreateParameter("@Todate", SqlDbType.Date, 8, ParameterDirection.Input, todate),
                                                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)};

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get_CountReciveBASUNIT", parameterlist).Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally { if (connection != null) connection.Dispose(); }
        }

        #endregion MonthlyReportText

        #region DailyGpfDetails

        /// <summary>
        /// To Get Gpf Details for daily payincount report
        /// </summary>
        public SqlDataReader GetGPFDetails(string tokenno)
        {
            try
            {

                // The token number string is sent as a BigInt parameter. A SqlDataReader is
                // returned instead of a DataTable, so the caller reads the rows from it and has to
                // dispose it.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Get_GPFDetails", new SqlParameter[] { ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 20, ParameterDirection.Input, tokenno) });

            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        public SqlDataReader GetGPFNO(string tokenno)
        {
            try
            {

                // Same call shape as GetGPFDetails, running GPFNOGet with the same token number
                // parameter.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GPFNOGet", new SqlParameter[] { ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 20, ParameterDirection.Input, tokenno) });
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        #endregion DailyGpfDetails

        #region DailyReport
        /// <summary>
        /// Replaces the shared command, then passes the date string unconverted, unlike the count
        /// methods that parse their dates first.
        /// </summary>
        public DataTable GetDailyTokenDetails(string date)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@date", "Date", 8, date);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "ReportDailyTokenStatus";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }
        #endregion DailyReport

        #region BillDistributionReport

        public DataTable GetBillDistReportDetails(string date)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@dat", "Date", 8, date);
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "BillDist_Report70A";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                new Exception(ex.Message, ex);
            }
            return null;
        }

        #endregion BillDistributionReport

        #region advancedrawnart99

        /// <summary>
        /// Unlike the report methods just above it, this one does not replace the command; it
        /// reuses whichever command object the field currently holds.
        /// </summary>
        public DataTable FillAdv_Drawn_Art99()
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.TableName = "CounterStage";
                _objdbcmd.ProcedureName = "ReportAdv_Drawn_Art99";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion advancedrawnart99
    }
}
