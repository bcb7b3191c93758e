/*
 * Fetches the data for a last pay certificate: the employee's earnings, the employee's name and
 * the office details. GetEarnings calls ExecuteQuery with no table name and returns a whole
 * DataSet, whereas GetOffice returns a single DataTable and GetName returns a string. Each method
 * builds its own clsdbCommand and wraps any error in an ApplicationException with the original
 * message.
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
    public class LastPayCertificateDB
    {
        /// <summary>
        /// Protected and replaced on every call, so derived classes see only the last command built
        /// here.
        /// </summary>
        protected clsdbCommand _objdbcmd;
        public LastPayCertificateDB()
        {
        }
        public DataSet GetEarnings(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "Earnings";
                _objdbcmd.ProcedureName = "ReportLastPayCertificate";
                // With no table name, ExecuteQuery returns a DataSet, so the caller receives the
                // set rather than one table.
                return _objdbcmd.ExecuteQuery();
           }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        public string GetName(string m_idno, string m_idsuffix)
        {
            try
            {
                string empname = "";
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "select_empname";

                // Convert.ToString maps both a null and a DBNull scalar to an empty string, so an
                // unmatched key pair yields "" rather than null.
                empname = Convert.ToString(_objdbcmd.ExecuteScalar());

                return empname;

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
                // A fresh command with no parameters, so GetOfficeDetails is called without any
                // filter.
                _objdbcmd = new clsdbCommand();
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
