/*
 * Lists, adds and deletes Earnings rows for one employee, identified by id number, suffix, date
 * and McNo, through stored procedures. One clsdbCommand, made in the constructor, is shared by all
 * three methods, and each method clears its parameters before adding its own. A delete narrows the
 * row further by its pay breakup value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsEarningsDB
    {
        /// <summary>
        /// Shared across calls, so two calls running at once on one instance would mix parameters
        /// in its single collection.
        /// </summary>
        private clsdbCommand _objdbcmd;
        public clsEarningsDB() 
        {
            _objdbcmd = new clsdbCommand();
          }
        public DataTable SelectEarnings(string m_idno, string m_idsuffix, string m_date, string m_mcno)
        {
            try
            {
                // Clears whatever the previous call on this shared command left behind.
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                // Date text parses with the current culture, and a null string yields
                // DateTime.MinValue.
                _objdbcmd.CreateParameters("@EarnDate", "date", 8, Convert.ToDateTime(m_date));
                _objdbcmd.CreateParameters("@MCNo", "char", 4, m_mcno);
                _objdbcmd.TableName = "Earnings";
                _objdbcmd.ProcedureName = "select_Earnings";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception e)
            {
                // Failures are prefixed with Data Access and no separator, so Timeout becomes Data
                // AccessTimeout.
                throw new ApplicationException("Data Access" + e.Message);
            }
        }
        public void Add_Earnings(string m_idno, string m_idsuffix, string m_date, string m_mcno, string m_paybreakup, string m_amount, string m_reason)
        {
             try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_date));
                _objdbcmd.CreateParameters("@McNo", "char", 4, m_mcno);
                _objdbcmd.CreateParameters("@PayBreakUp", "varchar", 10, m_paybreakup);
                // Amount text is parsed as a decimal with the current culture; empty text throws
                // FormatException, which is rethrown below.
                _objdbcmd.CreateParameters("@Amount", "decimal", 8, Convert.ToDecimal(m_amount));
                _objdbcmd.CreateParameters("@Reason", "char", 10, m_reason);
                _objdbcmd.TableName = "Earnings";
                _objdbcmd.ProcedureName = "Add_Earnings";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Deletes by the same four keys as SelectEarnings plus the pay breakup value.
        /// </summary>
        public void DeleteEarnings(string m_idno, string m_idsuffix, string m_date, string m_mcno, string m_paybreakup)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Date", "date", 8,Convert.ToDateTime( m_date));
                _objdbcmd.CreateParameters("@McNo", "char", 10, m_mcno);
                _objdbcmd.CreateParameters("@PayBreakUp", "varchar", 10, m_paybreakup);
                _objdbcmd.TableName = "Earnings";
                _objdbcmd.ProcedureName = "Del_Earnings";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
    }
}
