/*
 * Loads the data for a loan-details report on one employee: the loans and advances rows, the
 * personal details and the office details. Each method makes its own clsdbCommand, binds the ID
 * number (char(10)) and suffix (char(6)) where keys are needed, sets the table and procedure
 * names, and returns one DataTable. Errors are rethrown as an ApplicationException that carries
 * only the message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.DataAccess.PreAuditDB;

namespace bravoDor.DataAccess.PreAuditReportDB
{
    public class LoanDetailsReportDB
    {

        /// <summary>
        /// Reassigned at the start of each method, so it always refers to the command of the latest
        /// call.
        /// </summary>
        clsdbCommand _objdbcmd;

        public LoanDetailsReportDB()
        {
        }
        public DataTable getSampleTable(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                // The loan rows come from ReportLoanDetails and are labelled LoansAndAdvances.
                _objdbcmd.TableName = "LoansAndAdvances";
                _objdbcmd.ProcedureName = "ReportLoanDetails";
                return _objdbcmd.ExecuteQuery("LoansAndAdvances");

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        public DataTable GetPersonal(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "PersonalDetails";
                // This uses the same procedure and table name as HistoryOfServiceDB.GetPersonal.
                _objdbcmd.ProcedureName = "ReportPersonalDetails";
                return _objdbcmd.ExecuteQuery("PersonalDetails");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        public DataTable GetOffice()
        {

            try
            {
                _objdbcmd = new clsdbCommand();
                // No keys are bound, so GetOfficeDetails receives no parameters.
                _objdbcmd.ClearParameters();
                _objdbcmd.TableName = "Control";
                _objdbcmd.ProcedureName = "GetOfficeDetails";
                return _objdbcmd.ExecuteQuery("Control");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
    }
}
