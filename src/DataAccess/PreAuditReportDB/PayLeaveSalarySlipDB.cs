/*
 * Reads the data for a pay and leave salary slip. GetMaxMcNo fetches a single scalar for an
 * employee and maps a missing result to 0. GetDetails takes three McNo integers, sends each as
 * char(4) text, and returns the DataSet from GetEarningDetails. GetOffice returns the office
 * table. Each call builds its own clsdbCommand and wraps failures in an ApplicationException.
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
    public class PayLeaveSalarySlipDB
    {
        /// <summary>
        /// Protected and replaced on each call, so derived classes see only the last command built.
        /// </summary>
        protected clsdbCommand _objdbcmd;
        public PayLeaveSalarySlipDB()
        {
        }


        public int GetMaxMcNo(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "Earnings";
                _objdbcmd.ProcedureName = "Get_MaxMcNo";
                object temp = _objdbcmd.ExecuteScalar();
                // A null or DBNull scalar gives 0; any other value is converted, so a returned 7
                // gives 7. A value that cannot convert throws into the catch.
                return temp != null && temp != DBNull.Value ? Convert.ToInt32(temp) : 0; 
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        public DataSet GetDetails(string m_idno, string m_idsuffix, int mcno, int mcno1, int mcno2)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                // Each int is converted to its decimal text and bound as char(4): 12 is sent as
                // "12", and 1234 fills all four characters.
                _objdbcmd.CreateParameters("@McNo", "char", 4, Convert.ToString(mcno));
                _objdbcmd.CreateParameters("@McNo1", "char", 4, Convert.ToString(mcno1));
                _objdbcmd.CreateParameters("@McNo2", "char", 4, Convert.ToString(mcno2));
                _objdbcmd.TableName = "Earnings";
                _objdbcmd.ProcedureName = "GetEarningDetails";
                // With no table name, ExecuteQuery returns the whole DataSet instead of a single
                // table.
                return _objdbcmd.ExecuteQuery();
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
                // A fresh command with no parameters, so the office details are fetched
                // unfiltered.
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
