/*
 * Reads, adds and deletes advance records and looks up an employee name and a value from
 * ControlMas by calling stored procedures through one clsdbCommand that the constructor creates
 * and every method reuses. Each method clears the shared parameter list, adds its own parameters,
 * sets the table and procedure names and then executes, so two calls running at once on one
 * instance would mix their parameters. Most methods turn a failure into an ApplicationException
 * that carries only the message. DeleteAdvance lets clsdbCommand's exceptions through unchanged,
 * and GetOSRegister goes through SqlHelper instead of clsdbCommand.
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
    public class clsAdvanceDB
    {
        /// <summary>
        /// Created once per instance, so every call on this object uses the same SqlCommand and the
        /// same connection helper.
        /// </summary>
        private clsdbCommand _objdbcmd;
        public clsAdvanceDB()
        {
            _objdbcmd = new clsdbCommand();
        }
        public DataTable SelectAdvance(string m_idno, string m_idsuffix)
        {
            try
            {
                // Without this, parameters left from the previous call on this instance would be
                // sent along with the new ones.
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@GPFNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "varchar", 20, m_idsuffix);
                _objdbcmd.TableName = "Advance";
                _objdbcmd.ProcedureName = "select_Advance";
                // Fills a DataSet table named Advance from select_Advance and returns that table.
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public string SelectEmpName(string m_idno, string m_idsuffix)
        {
            try
            {
                string empname = "";
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "select_empname";
                // Convert.ToString maps a null result (no rows) and DBNull to an empty string, so
                // callers get an empty string rather than null when nothing matches.
                empname = Convert.ToString(_objdbcmd.ExecuteScalar());
                return empname;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public string SelectPaoSto(string TOCode)
        {
            try
            {
                string Paosto = "";
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@TOCode", "varchar", 4, TOCode);
                _objdbcmd.TableName = "ControlMas";
                _objdbcmd.ProcedureName = "select_Paosto";
                // As in SelectEmpName, no match yields an empty string.
                Paosto = Convert.ToString(_objdbcmd.ExecuteScalar());
                return Paosto;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public void AddAdvance(string m_basno, string m_unitno, string m_token, string m_idno, string m_idsuffix, string m_empname, string m_billdate,
            string m_orderno, string m_orderdate, string m_msno, string m_docode, string m_reason, string m_amount)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@BasNo", "varchar", 10, m_basno);
                _objdbcmd.CreateParameters("@UnitNo", "varchar", 10, m_unitno);
                // Non-numeric token text throws FormatException here, before anything is sent, and
                // the catch rethrows it as an ApplicationException with only the message.
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(m_token));
                _objdbcmd.CreateParameters("@GPFNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpName", "varchar", 30, m_empname);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "varchar", 20, m_idsuffix);
                // Parsed with the current culture; the type name date becomes SqlDbType.DateTime
                // in clsdbCommand.CreateParameters.
                _objdbcmd.CreateParameters("@BillDate", "date", 8, Convert.ToDateTime(m_billdate));
                // MsNo and OrderNo are passed as raw strings, and SqlClient converts them to
                // bigint when the command executes.
                _objdbcmd.CreateParameters("@MsNo", "bigint", 10, m_msno);
                _objdbcmd.CreateParameters("@OrderNo", "bigint", 10, m_orderno);
                _objdbcmd.CreateParameters("@DOCode", "nvarchar", 30, m_docode);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_orderdate));
                _objdbcmd.CreateParameters("@Reason", "varchar", 50, m_reason);
                // The amount string is also passed unconverted and becomes a decimal only at
                // execution.
                _objdbcmd.CreateParameters("@Amount", "decimal", 9, m_amount);
                _objdbcmd.TableName = "Advance";
                _objdbcmd.ProcedureName = "Add_Advance";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Unlike the other methods this has no try/catch, so clsdbCommand's ApplicationException
        /// reaches the caller unchanged.
        /// </summary>
        public void DeleteAdvance(string m_idno, string m_idsuffix, string m_token)
        {
            _objdbcmd.ClearParameters();
            _objdbcmd.CreateParameters("@GPFNo", "char", 10, m_idno);
            _objdbcmd.CreateParameters("@EmpIdSuffix", "varchar", 20, m_idsuffix);
            _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, m_token);
            _objdbcmd.TableName = "Advance";
            _objdbcmd.ProcedureName = "Del_Advance";
            _objdbcmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Runs GetOSRegister through SqlHelper and ModHelper instead of the shared clsdbCommand,
        /// sending the token string as a BigInt input parameter of size 20.
        /// </summary>
        public SqlDataReader GetOSRegister(string tokenno)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetOSRegister", new SqlParameter[] { ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 20, ParameterDirection.Input, tokenno) });
            }
            catch (Exception ex)
            {
                // The exception is wrapped and thrown, so callers see the original error as its
                // inner exception.
                Exception exn = new Exception(ex.Message, ex);
                throw exn;
            }
            return null;
        }
    }
}
