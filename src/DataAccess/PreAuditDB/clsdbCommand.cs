/*
 * Wraps one SqlCommand, set up for stored procedures, together with a clsdbConnection that
 * supplies connections. Callers clear the parameters, add each one with a type name, set
 * ProcedureName and TableName, and then call one execute method. Every execute method copies
 * ProcedureName into CommandText and attaches a freshly opened connection, and all except
 * ExecuteReader dispose that connection when done. Failures are rethrown as ApplicationException
 * with text appended to the message, and parameters stay on the command between executions until
 * ClearParameters is called.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsdbCommand
    {
        /// <summary>
        /// Lives as long as this object; its Parameters collection is what CreateParameters fills
        /// and ClearParameters empties.
        /// </summary>
        private SqlCommand m_sqlcmd;
        /// <summary>
        /// Hands out a new open connection for each execute, and the latest one is disposed
        /// afterwards.
        /// </summary>
        private clsdbConnection m_sqldbcon;
        private string m_strProcName;
        private string m_strTableName;
        private string m_strKeyField;
        private string m_strKeyValue;
        public clsdbCommand()
        {
            m_sqldbcon = new clsdbConnection();
            m_sqlcmd = new SqlCommand();
            m_sqlcmd.CommandType = CommandType.StoredProcedure;
        }
        public string ProcedureName
        {
            get { return m_strProcName; }
            set { m_strProcName = value; }
        }
        public string TableName
        {
            get { return m_strTableName; }
            set { m_strTableName = value; }
        }
        public string KeyField
        {
            get { return m_strKeyField; }
            set { m_strKeyField = value; }
        }
        public string KeyValue
        {
            get { return m_strKeyValue; }
            set { m_strKeyValue = value; }
        }
        public void CreateParameters(string ParamName, string ParamType, int ParamLength, object Value)
        {
            try
            {
                // Unrecognized type names fall through the switch and keep this BigInt default.
                SqlDbType pType = SqlDbType.BigInt;
                // Callers in these classes set ProcedureName after adding parameters, so this
                // value may be stale; every execute method sets CommandText again right before it
                // runs.
                m_sqlcmd.CommandText = m_strProcName;
                // The match ignores case, so char and CHAR both match; DATE maps to DateTime
                // rather than SqlDbType.Date, and CURRENCY maps to Money.
                switch (ParamType.ToUpper())
                {
                    case "DATE":
                        pType = SqlDbType.DateTime;
                        break;
                    case "SMALLDATETIME":
                        pType = SqlDbType.SmallDateTime;
                        break;
                    case "INT":
                        pType = SqlDbType.Int;
                        break;
                    case "BIGINT":
                        pType = SqlDbType.BigInt;
                        break;
                    case "NVARCHAR":
                        pType = SqlDbType.NVarChar;
                        break;
                    case "NCHAR":
                        pType = SqlDbType.NChar;
                        break;
                    case "VARCHAR":
                        pType = SqlDbType.VarChar;
                        break;
                    case "CHAR":
                        pType = SqlDbType.Char;
                        break;
                    case "TEXT":
                        pType = SqlDbType.Text;
                        break;
                    case "IMAGE":
                        pType = SqlDbType.Image;
                        break;
                    case "CURRENCY":
                        pType = SqlDbType.Money;
                        break;
                    case "DECIMAL":
                        pType = SqlDbType.Decimal;
                        break;
                    case "FLOAT":
                        pType = SqlDbType.Float;
                        break;
                    default:
                        break;
                }
                // ParamLength becomes the parameter Size; for fixed-size types such as bigint or
                // int it does not change the value sent.
                m_sqlcmd.Parameters.Add(ParamName, pType, ParamLength);
                // The value is assigned as given, and a string for a numeric type is converted by
                // SqlClient only when the command executes.
                m_sqlcmd.Parameters[ParamName].Value = Value;
            }
            catch (Exception ex)
            {
                m_sqldbcon.ClosedbConnection();
                throw new ApplicationException(ex.Message + " Create Parameters list");
            }
        }
        public void ClearParameters()
        {
            try
            {
                // Needed before each new set of parameters; without it the next call sends the old
                // ones too, and a repeated name is added a second time.
                m_sqlcmd.Parameters.Clear();
            }
            catch (Exception ex)
            {
                m_sqldbcon.ClosedbConnection();
                throw new ApplicationException(ex.Message + " Clear Parameter");
            }

        }
        public DataSet ExecuteQuery()
        {
            DataSet m_Result;
            try
            {
                m_Result = new DataSet();
                m_sqlcmd.CommandText = m_strProcName;
                m_sqlcmd.Connection = m_sqldbcon.GetdbConnection();
                SqlDataAdapter m_sptest = new SqlDataAdapter(m_sqlcmd);
                m_sptest.Fill(m_Result, m_strTableName);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + " Execute Query");
            }
            finally
            {
                m_sqldbcon.ClosedbConnection();
            }
            return m_Result;
        }
        public DataTable ExecuteQuery(string m_strTblName)
        {
            DataSet m_Result;
            try
            {
                m_Result = new DataSet();
                m_sqlcmd.CommandText = m_strProcName;
                m_sqlcmd.Connection = m_sqldbcon.GetdbConnection();
                SqlDataAdapter m_sptest = new SqlDataAdapter(m_sqlcmd);
                // The table is named, and later looked up, by the TableName property; the argument
                // is not read, and callers pass TableName itself.
                m_sptest.Fill(m_Result, m_strTableName);


            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message + " Execute Query");
            }
            finally
            {
                m_sqldbcon.ClosedbConnection();
            }
            // When the procedure returns no result set, Fill adds no table and this returns null.
            return m_Result.Tables[m_strTableName];
        }
        public object ExecuteScalar()
        {
            try
            {
                m_sqlcmd.CommandText = m_strProcName;
                m_sqlcmd.Connection = m_sqldbcon.GetdbConnection();
                // Returns the first column of the first row, or null when there are no rows, and
                // the finally block disposes the connection after the value is read.
                return m_sqlcmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                m_sqldbcon.ClosedbConnection();
            }
        }
        public void ExecuteNonQuery()
        {
            try
            {
                m_sqlcmd.CommandText = m_strProcName;
                m_sqlcmd.CommandType = CommandType.StoredProcedure; 
                m_sqlcmd.Connection = m_sqldbcon.GetdbConnection();
                m_sqlcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The appended text has no leading space, so a message X ends up as XExecute
                // Query.
                throw new ApplicationException(ex.Message + "Execute Query");
            }
            finally
            {
                m_sqldbcon.ClosedbConnection();
            }
        }
        
        /// <summary>
        /// The connection is not closed here on success, so the caller owns the returned reader and must
        /// close it, which also closes the connection; otherwise it stays open until garbage collection.
        /// </summary>
        public SqlDataReader ExecuteReader()
        {
            SqlDataReader m_dr = null;
            try
            {
                m_sqlcmd.CommandText = m_strProcName;
                m_sqlcmd.Connection = m_sqldbcon.GetdbConnection();
                m_dr = m_sqlcmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                // On failure the connection is disposed here, because no reader exists to own it.
                m_sqldbcon.ClosedbConnection();
                throw new ApplicationException(ex.Message);
            }
            return m_dr;
        }
        /// <summary>
        /// Only drops the references; it does not close or dispose the command or the connection.
        /// </summary>
        ~clsdbCommand()
        {
            m_sqlcmd = null;
            m_sqldbcon = null;
        }
    }
}
