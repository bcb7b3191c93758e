/*
 * Runs SQL text and stored procedures through ADO.NET and returns a row count, a DataSet, a single
 * value or an open SqlDataReader. Each public Execute method either works on the caller's
 * connection or makes its own from the decrypted "connectionstring" app setting, and the
 * connection overloads all go through PrepareCommand, which opens a closed connection and reports
 * whether the method must close it again. Parameters are attached for one call and then detached,
 * except that a reader with any non-input parameter keeps them until the caller is done. ModHelper
 * builds single parameters, and SqlHelperParameterCache asks the server once per connection string
 * and procedure for its parameter list and hands out clones.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// Data access helper in the manner of the Data Access Application Block v2: stored procedure
    /// and text calls over a given connection, or over one of its own made from GetConnectionString.
    /// </summary>
    public sealed class SqlHelper
    {
        /// <summary>
        /// All members are static, so the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        private SqlHelper() { }

        public static string GetConnectionString
        {
            // The setting is decrypted by Security.EncryptionHelper on every read, so each Execute
            // overload that makes its own connection, and each parameter-cache lookup, pays for a
            // decryption.
            get { return Security.EncryptionHelper.Decrypt(ConfigurationManager.AppSettings["connectionstring"]); }
        }

        public static string GetConnectionStringFORMSDB
        {
            // Read from the connectionStrings section as it is, with no decryption; when there is
            // no FORMSDB entry the indexer gives null and reading ConnectionString throws
            // NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["FORMSDB"].ConnectionString; }
        }

        public static string GetReportServer
        {
            // Null when the appSettings section has no ReportServer key.
            get { return ConfigurationManager.AppSettings["ReportServer"]; }
        }

        private static void AttachParameters(SqlCommand command, SqlParameter[] commandParameters)
        {
            // A null array attaches nothing, and null entries in the array are skipped.
            if (commandParameters == null) return;
            foreach (SqlParameter p in commandParameters)
            {
                if (p == null) continue;
                // a null input value means "not supplied" to ADO.NET; send it as NULL
                if ((p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput) && p.Value == null)
                    p.Value = DBNull.Value;
                // A SqlParameter can belong to only one command's collection at a time, which is
                // why every caller clears cmd.Parameters once it is done with them.
                command.Parameters.Add(p);
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters, out bool mustCloseConnection)
        {
            // The flag is true only when this method opened the connection; a connection that is
            // already open stays open after the call, because ownership stays with the caller.
            mustCloseConnection = false;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                mustCloseConnection = true;
            }
            SqlCommand cmd = new SqlCommand(commandText, connection);
            cmd.CommandType = commandType;
            AttachParameters(cmd, commandParameters);
            return cmd;
        }

        public static int ExecuteNonQuery(CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // The new connection starts closed, so PrepareCommand opens it and the inner call
            // closes it; the using block then disposes it even if the call throws.
            using (SqlConnection cn = new SqlConnection(GetConnectionString))
            {
                return ExecuteNonQuery(cn, commandType, commandText, commandParameters);
            }
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                // Gives the number of rows affected, or -1 when the command reports none, for
                // example a procedure that sets NOCOUNT ON.
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                // Detaching lets the caller pass the same SqlParameter objects to another call,
                // and output values stay readable on them.
                cmd.Parameters.Clear();
                if (mustCloseConnection) connection.Close();
            }
        }

        public static DataSet ExecuteDataset(CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(GetConnectionString))
            {
                return ExecuteDataset(cn, commandType, commandText, commandParameters);
            }
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    // Every result set becomes its own table, named Table, Table1 and so on, in
                    // the order the command returns them.
                    da.Fill(ds);
                    return ds;
                }
            }
            finally
            {
                cmd.Parameters.Clear();
                if (mustCloseConnection) connection.Close();
            }
        }

        public static object ExecuteScalar(CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(GetConnectionString))
            {
                return ExecuteScalar(cn, commandType, commandText, commandParameters);
            }
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                // Gives the first column of the first row, null when there are no rows, and
                // DBNull.Value when that column holds NULL.
                return cmd.ExecuteScalar();
            }
            finally
            {
                cmd.Parameters.Clear();
                if (mustCloseConnection) connection.Close();
            }
        }

        /// <summary>
        /// Runs the stored procedure spName; the reader closes its own connection.
        /// </summary>
        public static SqlDataReader ExecuteReader(string spName)
        {
            // No parameters are passed, so only procedures that need none or have defaults for all
            // of them can run this way.
            return ExecuteReader(CommandType.StoredProcedure, spName);
        }

        /// <summary>
        /// The reader closes its own connection when the caller closes it.
        /// </summary>
        public static SqlDataReader ExecuteReader(CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // Not in a using block, because on success the returned reader owns the connection and
            // CommandBehavior.CloseConnection closes it when the reader is closed.
            SqlConnection cn = new SqlConnection(GetConnectionString);
            try
            {
                return ExecuteReader(cn, commandType, commandText, commandParameters, CommandBehavior.CloseConnection);
            }
            catch
            {
                // Reached only when no reader was returned, so nothing else will ever close this
                // connection.
                cn.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The connection is left open for the caller to close.
        /// </summary>
        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // If the connection came in closed, PrepareCommand opens it and it stays open after
            // the reader closes, since mustCloseConnection is acted on only when an error occurs.
            return ExecuteReader(connection, commandType, commandText, commandParameters, CommandBehavior.Default);
        }

        private static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters, CommandBehavior behavior)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandParameters, out mustCloseConnection);
            try
            {
                SqlDataReader dr = cmd.ExecuteReader(behavior);
                // output values arrive when the reader is closed, so keep those parameters attached
                bool canClear = true;
                foreach (SqlParameter p in cmd.Parameters)
                {
                    // A single Output, InputOutput or ReturnValue parameter keeps the whole
                    // collection attached; with only Input parameters, for example two of them,
                    // the collection is cleared at once.
                    if (p.Direction != ParameterDirection.Input) canClear = false;
                }
                if (canClear) cmd.Parameters.Clear();
                return dr;
            }
            catch
            {
                // Closes only a connection this method opened; for the overload without a
                // connection, its own catch then disposes it.
                if (mustCloseConnection) connection.Close();
                throw;
            }
        }
    }

    public sealed class ModHelper
    {
        private ModHelper() { }

        public static SqlParameter CreateParameter(string parameterName, SqlDbType dbType, int size, ParameterDirection direction)
        {
            SqlParameter p = new SqlParameter(parameterName, dbType, size);
            p.Direction = direction;
            return p;
        }

        public static SqlParameter CreateParameter(string parameterName, SqlDbType dbType, int size, ParameterDirection direction, object value)
        {
            SqlParameter p = CreateParameter(parameterName, dbType, size, direction);
            // A null value becomes DBNull.Value in AttachParameters for Input and InputOutput
            // directions, so it is sent as NULL.
            p.Value = value;
            return p;
        }
    }

    /// <summary>
    /// Keeps the parameter list of each stored procedure, read once from the server.
    /// </summary>
    public sealed class SqlHelperParameterCache
    {
        private SqlHelperParameterCache() { }

        /// <summary>
        /// The synchronized wrapper makes each read and write thread-safe, but two threads that
        /// miss at the same time both ask the server, and the later store replaces the earlier.
        /// </summary>
        private static Hashtable paramCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Returns copies of the procedure's parameters (without the return value) in declared order.
        /// </summary>
        public static SqlParameter[] GetSpParameterSet(string spName)
        {
            string connectionString = SqlHelper.GetConnectionString;
            // Including the connection string keeps procedures with the same name in different
            // databases from sharing one list.
            string hashKey = connectionString + ":" + spName;
            SqlParameter[] cached = (SqlParameter[])paramCache[hashKey];
            if (cached == null)
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand(spName, cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cn.Open();
                    // Makes a round trip to the server and fills cmd.Parameters with the
                    // procedure's parameters, including the return value that the loop below
                    // leaves out.
                    SqlCommandBuilder.DeriveParameters(cmd);
                    ArrayList list = new ArrayList();
                    foreach (SqlParameter p in cmd.Parameters)
                    {
                        if (p.Direction == ParameterDirection.ReturnValue) continue;
                        // Cleared to DBNull so a clone whose value the caller never sets is sent
                        // as NULL.
                        p.Value = DBNull.Value;
                        list.Add(p);
                    }
                    // Detaches the stored originals from the command that is thrown away here.
                    cmd.Parameters.Clear();
                    cached = (SqlParameter[])list.ToArray(typeof(SqlParameter));
                }
                paramCache[hashKey] = cached;
            }
            SqlParameter[] copy = new SqlParameter[cached.Length];
            for (int i = 0; i < cached.Length; i++)
            {
                // Each call returns fresh clones, so callers can set values and attach them to
                // their own commands without changing the cached originals; a procedure with @id
                // and @name gives two new parameters on every call.
                copy[i] = (SqlParameter)((ICloneable)cached[i]).Clone();
            }
            return copy;
        }
    }
}
