/*
 * Calls a fixed set of SQL Server stored procedures and hands back either the first table of the
 * result or a single value turned into text. The constructor reads the connection string once from
 * SqlHelper. Every public method then puts a new SqlConnection in the shared connection field,
 * builds its parameters through ModHelper.CreateParameter, converts the from and to date strings
 * with the Converttodate helper, runs the procedure through SqlHelper and disposes the connection
 * in finally. Methods without the M prefix send an account value as @sano, and the M-prefixed ones
 * leave it out. A failure while building parameters or running a procedure reaches the caller as
 * an ApplicationException that carries only the message text.
 */
#region Namespaces
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
#endregion
namespace bravoDor.DataAccess.ReportClass
{
/// <summary>
/// The only instance state is the connection string, the connection of the latest call and a date
/// converter, so no method depends on another having run before it.
/// </summary>
public class clsReconAcctDB
{
/// <summary>
/// Filled once in the constructor and reused by every method to create a fresh SqlConnection.
/// </summary>
private string connectionString;
/// <summary>
/// Each method assigns this at the start and disposes it in its own finally block, so a connection
/// never outlives the call that created it.
/// </summary>
private SqlConnection connection;
Converttodate cvtdt = new Converttodate();


	/// <summary>
	/// Needs no arguments: the only setup is reading the connection string.
	/// </summary>
	public clsReconAcctDB()
	{
        // The value is read once here, so a later change to what SqlHelper.GetConnectionString
        // returns affects only instances created after that change.
        connectionString = SqlHelper.GetConnectionString;
	}
    
/// <summary>
/// Runs GetDeductionBreakupforReconc for one account, date range and TOCode and returns the first
/// table of the result.
/// </summary>
public DataTable GetDeductionBreakupforReconc(string sacno, string sfromdate, string stodate,string TOCode)
 {
        try
        {
            // The connection is created before the parameters are built, so the finally block
            // disposes it even when a date conversion throws while the array is being built.
            connection = new SqlConnection(connectionString);
            // @sano is declared VarChar with size 3 and @TOCode VarChar with size 4. Both dates
            // are DateTime with size 8, the storage width of a SQL Server datetime.
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // Only Tables[0] is returned, and any further tables are dropped. If the procedure
            // returns no result set, the Tables[0] indexer throws and the catch rewraps that
            // error. The table stays linked to its DataSet, so adding it directly to another
            // DataSet raises an error; copy it first if that is needed. The rows are already
            // loaded, so they remain readable after the connection is disposed.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDeductionBreakupforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            // The rethrow keeps only exception.Message. The original type, such as SqlException,
            // its error number and the inner exception are not passed on, so callers can only
            // catch ApplicationException.
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            // On an instance's first call the field is still null if the SqlConnection constructor
            // itself threw. On later calls it may hold the connection from an earlier call, which
            // was already disposed, and disposing it again has no effect.
            if (connection != null)
            {
                // Dispose also closes the connection if SqlHelper left it open, so no connection
                // stays open after the method returns.
                connection.Dispose();
            }
        }
 }    
/// <summary>
/// Runs GetCRAmountforReconc with the account, the date range and TOCode, and returns the single
/// result value as a string.
/// </summary>
public String GetCRAmountforReconc(string sacno, string sfromdate, string stodate,string TOCode)
    {
        // This initial object is never returned: every path that leaves the try without a new
        // value assigned ends in the rethrow.
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // ExecuteScalar gives back one value; a database NULL arrives as DBNull.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetCRAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            // Wrapped the same way as in the table methods: only the message text reaches the
            // caller.
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // DBNull.ToString() is an empty string, so a NULL result returns "0". Any other value
        // comes back as its ToString text. For example, a decimal 1500.25 gives "1500.25" under a
        // culture whose decimal separator is a point.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Same four inputs and the same text result as GetCRAmountforReconc, but the value comes from the
/// GetP4CRAmountforReconc procedure.
/// </summary>
public String GetP4CRAmountforReconc(string sacno, string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            // A new connection per call, so this method never shares an open connection with an
            // earlier call on the same instance.
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // The procedure name is passed as a literal string, so renaming the procedure in the
            // database breaks this call only when it runs.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetP4CRAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // An empty result, whether DBNull or an empty string from the database, cannot be told
        // apart from a stored zero here: both return "0".
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
public String GetRefundAmountforReconc(string sacno, string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            // cvtdate runs while this array is built, inside the try, so any exception it raises
            // for a date string reaches the caller as ApplicationException.
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefundAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // This check runs after finally, so the connection is already disposed; only the value
        // already read is used.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Gets the GetORAmountforReconc value for one account, period and TOCode as text.
/// </summary>
public String GetORAmountforReconc(string sacno, string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // The parameter names must match the procedure's own parameter names exactly, because
            // the call binds them by name.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetORAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // A numeric result is returned as text, not as a number; callers that add several of these
        // values must parse each one.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs GetFAAmountforReconc with the same four inputs and the same rule that an empty result
/// becomes "0".
/// </summary>
public String GetFAAmountforReconc(string sacno, string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // With CommandType.StoredProcedure, this string is taken as the name of a procedure,
            // not as SQL text.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetFAAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // For example, a NULL total returns "0", while a stored 0.00 returns its own text, such as
        // "0.00" for a decimal, so callers that compare strings should not assume "0".
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs GetCRAmountfromR4forReconc as a scalar call with the account, period and TOCode, and
/// returns the value as text.
/// </summary>
public String GetCRAmountfromR4forReconc(string sacno, string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // As in the other scalar methods, only one value comes back; any other columns or rows
            // the procedure produces are ignored.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetCRAmountfromR4forReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // Same empty-to-"0" rule as the other scalar methods.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs GetTotalAmountforReconc and returns the first table, filtered by account, date range and
/// TOCode.
/// </summary>
public DataTable GetTotalAmountforReconc(string sacno, string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // The DataTable is the whole of what the caller gets; a procedure return code or
            // output parameter, if any, is not read.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTotalAmountforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs GetTotalAmtforReconc04 with the same four parameters and returns its first table.
/// </summary>
public DataTable GetTotalAmtforReconc04(string sacno, string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // A failure here, as in every method, is rethrown inside the catch, so the finally
            // still disposes the connection first.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTotalAmtforReconc04", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs GetLOPandDeduAmtforReconc with the account, period and TOCode, and returns the first table.
/// </summary>
public DataTable GetLOPandDeduAmtforReconc(string sacno, string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // Any columns the procedure returns come through unchanged; this class does not rename
            // or convert them.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetLOPandDeduAmtforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// The method name repeats the procedure name, digits included. It takes TOCode, while
/// MGet800976108011AmtforReconc does not.
/// </summary>
public DataTable Get800976108011AmtforReconc(string sacno, string sfromdate, string stodate , string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            // Binds the same four parameters as the other account-level methods.
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get800976108011AmtforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }
 }     
public DataTable Get7610BreakupAmtforReconc(string sacno, string sfromdate, string stodate)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)) };
            // Returns the first table of Get7610BreakupAmtforReconc; any other tables are dropped.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get7610BreakupAmtforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Account and date range only, with no TOCode, for GetTotal_AM_AmountforReconcfromP1; returns the
/// first table.
/// </summary>
public DataTable GetTotal_AM_AmountforReconcfromP1(string sacno, string sfromdate, string stodate)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)) };
             // Tables[0] throws if the procedure produced no result set, and the catch below wraps
             // that error.
             return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTotal_AM_AmountforReconcfromP1", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Binds the same three parameters as GetTotal_AM_AmountforReconcfromP1 but calls a different
/// procedure.
/// </summary>
public DataTable GetTotal_AM_AmountforReconcfromP1AM(string sacno, string sfromdate, string stodate)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)) };
            // The procedure name is matched exactly as written in this literal.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetTotal_AM_AmountforReconcfromP1AM ", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Same parameters and empty-to-"0" rule as GetCRAmountforReconc, but the value comes from
/// GetCRAmountforReconcAM.
/// </summary>
public String GetCRAmountforReconcAM(string sacno, string sfromdate, string stodate,string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // The scalar comes back as object, and only its ToString text is used below.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetCRAmountforReconcAM", parameters);
          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // A NULL result gives "0", as in the other scalar methods.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }   
/// <summary>
/// Runs GetP4CRAmountforReconcAM with the account, dates and TOCode, and returns the value as text.
/// </summary>
public String GetP4CRAmountforReconcAM(string sacno, string sfromdate, string stodate,string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // Runs on this call's own connection, which finally disposes.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetP4CRAmountforReconcAM", parameters);



        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // The result is text, so two results cannot be added without parsing them first.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }

/// <summary>
/// Runs GetCRAmountfromR4forReconcAM with the four usual inputs and returns the value as text, with
/// "0" for an empty result.
/// </summary>
public String GetCRAmountfromR4forReconcAM(string sacno, string sfromdate, string stodate,string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // Calls the procedure whose name ends in AM, which is separate from
            // GetCRAmountfromR4forReconc.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetCRAmountfromR4forReconcAM", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // DBNull or an empty string both become "0".
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";


    }
/// <summary>
/// Runs GetORAmountforReconcAM for one account, period and TOCode, and returns the value as text.
/// </summary>
public String GetORAmountforReconcAM(string sacno, string sfromdate, string stodate,string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // A SqlException from this call, such as a missing procedure, leaves the method only
            // as ApplicationException with the same message.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetORAmountforReconcAM", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // The value is read before finally ran; nothing here touches the disposed connection.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";


    }
/// <summary>
/// Runs GetFAAmountforReconcAM with the same four inputs, returns the value as text, and turns an
/// empty result into "0".
/// </summary>
public String GetFAAmountforReconcAM(string sacno, string sfromdate, string stodate,string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno),
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // The date values are those cvtdate produced when the array was built above.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetFAAmountforReconcAM", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // Same empty-to-"0" rule as the other scalar methods.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";


    }
/// <summary>
/// Like GetDeductionBreakupforReconc but without an account: only the date range and TOCode go to
/// MGetDeductionBreakupforReconc.
/// </summary>
public DataTable MGetDeductionBreakupforReconc(string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            // Unlike the other M-prefixed methods that take TOCode, this one still declares
            // @TOCode as VarChar rather than NVarChar.
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode) };
            // Returns the first table only.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGetDeductionBreakupforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs MGetCRAmountforReconc with only the dates and TOCode, and returns the value as text with
/// "0" for an empty result.
/// </summary>
public String MGetCRAmountforReconc(string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            // From here on, the M-prefixed methods declare @TOCode as NVarChar with size 4, so it
            // goes to the server as a Unicode string.
            SqlParameter[] parameters = new SqlParameter[] {
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // The array has no @sano entry, so the procedure is called without an account.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MGetCRAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // A NULL result becomes "0"; anything else is returned as its ToString text.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs MGetP4CRAmountforReconc with the dates and TOCode, and returns the value as text.
/// </summary>
public String MGetP4CRAmountforReconc(string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // Runs on a fresh connection that finally disposes.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MGetP4CRAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // Same empty-to-"0" rule as the other scalar methods.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs MGetRefundAmountforReconc with the date range and TOCode, and returns the value as text.
/// </summary>
public String MGetRefundAmountforReconc(string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            // Three parameters, with the dates first and then TOCode as NVarChar.
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MGetRefundAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // An empty or NULL result becomes "0".
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs MGetORAmountforReconc with the dates and TOCode, and returns the value as text.
/// </summary>
public String MGetORAmountforReconc(string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] {
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // Only the message of a failure reaches the caller, as with every method here.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MGetORAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // The text form of the scalar is returned unchanged, or "0" when it is empty.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs MGetFAAmountforReconc with the dates and TOCode, and returns the value as text.
/// </summary>
public String MGetFAAmountforReconc(string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // Uses the same pattern as the account-level FA methods, without @sano.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MGetFAAmountforReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // Same empty-to-"0" rule as the other scalar methods.
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs MGetCRAmountfromR4forReconc with the date range and TOCode, and returns the value as text.
/// </summary>
public String MGetCRAmountfromR4forReconc(string sfromdate, string stodate, string TOCode)
    {
        object strValue = new object();
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // The procedure name must match the database exactly.
            strValue = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "MGetCRAmountfromR4forReconc", parameters);

          

        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        // A NULL or empty result returns "0".
        if (strValue.ToString().Length > 0)
            return strValue.ToString();
        else
            return "0";

    }
/// <summary>
/// Runs MGetTotalAmountforReconc with the dates and TOCode, and returns the first table.
/// </summary>
public DataTable MGetTotalAmountforReconc(string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // Any further result sets are dropped; only Tables[0] is returned.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGetTotalAmountforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs MGetTotalAmtforReconc04 with the dates and TOCode, and returns the first table.
/// </summary>
public DataTable MGetTotalAmtforReconc04(string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // As with every table method, if there is no result set, the indexer error comes back
            // as ApplicationException.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGetTotalAmtforReconc04", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs MGetLOPandDeduAmtforReconc with the dates and TOCode, and returns the first table.
/// </summary>
public DataTable MGetLOPandDeduAmtforReconc(string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { 
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)), 
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode) };
            // The returned table is fully loaded and stays usable after the connection below is
            // disposed.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGetLOPandDeduAmtforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Sends only the two dates, with no account and no TOCode, to MGet800976108011AmtforReconc.
/// </summary>
public DataTable MGet800976108011AmtforReconc(string sfromdate, string stodate)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            // A two-element array: @Fromdate and @Todate.
            SqlParameter[] parameters = new SqlParameter[] {
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate))};
            // Returns the first table.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGet800976108011AmtforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Date range only for MGet7610BreakupAmtforReconc, the counterpart of Get7610BreakupAmtforReconc
/// without an account.
/// </summary>
public DataTable MGet7610BreakupAmtforReconc(string sfromdate, string stodate)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] {
                ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)) };
            // Returns the first table; any other tables are dropped.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGet7610BreakupAmtforReconc", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs MGetTotal_AM_AmountforReconcfromP1 with the dates and TOCode, and returns the first table.
/// Unlike the account-level version, it does send TOCode.
/// </summary>
public DataTable MGetTotal_AM_AmountforReconcfromP1(string sfromdate, string stodate, string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                 };
            // Its failure path is the same wrap-and-dispose sequence as every other method.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGetTotal_AM_AmountforReconcfromP1", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            throw new ApplicationException(exception.Message);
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
/// Runs MGetTotal_AM_AmountforReconcfromP1AM with the same three parameters as
/// MGetTotal_AM_AmountforReconcfromP1, but a different procedure.
/// </summary>
public DataTable MGetTotal_AM_AmountforReconcfromP1AM(string sfromdate, string stodate,string TOCode)
 {
        try
        {
            connection = new SqlConnection(connectionString);
            SqlParameter[] parameters = new SqlParameter[] { ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate)),
                ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate)),
                ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                 };
            // The procedure name is used exactly as written in this literal.
            return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MGetTotal_AM_AmountforReconcfromP1AM ", parameters).Tables[0];
        }
        catch (Exception exception)
        {
            // Only the message text of the failure is kept.
            throw new ApplicationException(exception.Message);
        }
        finally
        {
            if (connection != null)
            {
                // This disposal ends the call; the returned table does not depend on the
                // connection.
                connection.Dispose();
            }
        }
 }
}
}
