/*
 * Loads the data for a history-of-service report on one employee: the service rows, the personal
 * details and the office details. Each method makes a fresh clsdbCommand, binds the employee ID
 * number as char(10) and the suffix as char(6) where keys are needed, sets the table and procedure
 * names, and returns one DataTable from ExecuteQuery. Failures come back as an
 * ApplicationException that holds only the original message text.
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
    public class HistoryOfServiceDB
    {
        /// <summary>
        /// Reassigned at the start of every method, so it holds only the most recently built
        /// command.
        /// </summary>
        clsdbCommand _objdbcmd;
        public HistoryOfServiceDB()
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
                _objdbcmd.TableName = "ServiceDetails";
                _objdbcmd.ProcedureName = "ReportHistoryOfService";
                // The same name is given to TableName and to ExecuteQuery, as in the other two
                // methods here.
                return _objdbcmd.ExecuteQuery("ServiceDetails");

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
                _objdbcmd.ClearParameters();
                // No keys are bound: ClearParameters on a brand-new command leaves it empty, so
                // GetOfficeDetails runs without parameters.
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
