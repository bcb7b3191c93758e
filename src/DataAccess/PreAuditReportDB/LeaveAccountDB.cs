/*
 * Provides the tables for a leave-account report on one employee: personal details, five leave
 * categories and office details. Each leave query binds the same ID number (char(10)) and suffix
 * (char(6)) and names its table LeaveParticulars. The leave queries differ only in the stored
 * procedure they call, so a caller can tell the categories apart by the method it used but not by
 * the table name. Every method creates a fresh clsdbCommand and turns any error into an
 * ApplicationException carrying the original message.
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
    public class LeaveAccountDB
    {
        /// <summary>
        /// Protected and replaced on each call, so derived classes see only the most recently built
        /// command.
        /// </summary>
        protected clsdbCommand _objdbcmd;
        public LeaveAccountDB()
        {
        }
        //This method returns the personal details of a particular government servant.
        public DataTable GetPersonalDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                // A new command per call means no parameters from a previous query can carry into
                // this one.
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "GetPersonalDetails";
                return _objdbcmd.ExecuteQuery("PersonalDetails");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //This method returns the earned leave details of a particular government servant.
        public DataTable GetEarnedLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                // LeaveParticulars is the table name for all five leave queries in this class.
                _objdbcmd.TableName = "LeaveParticulars";
                _objdbcmd.ProcedureName = "GetEarnedLeave";
                return _objdbcmd.ExecuteQuery("LeaveParticulars");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //This method returns the half pay leave details of a particular government servant.
        public DataTable GetHalfPayLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "LeaveParticulars";
                // Only the procedure name separates this from GetEarnedLeave; the keys and table
                // name are identical.
                _objdbcmd.ProcedureName = "GetHalfPayLeave";
                return _objdbcmd.ExecuteQuery("LeaveParticulars");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //This method returns the extraordinary leave details of a particular government servant.
        public DataTable GetExtraordinaryLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "LeaveParticulars";
                // Same bindings and table name as the other leave queries, with
                // GetExtraordinaryLeave as the procedure.
                _objdbcmd.ProcedureName = "GetExtraordinaryLeave";
                return _objdbcmd.ExecuteQuery("LeaveParticulars");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //This method returns the medical leave details of a particular government servant.
        public DataTable GetMedicalLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "LeaveParticulars";
                // Same two char keys and LeaveParticulars table; only GetMedicalLeave is
                // different.
                _objdbcmd.ProcedureName = "GetMedicalLeave";
                return _objdbcmd.ExecuteQuery("LeaveParticulars");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //This method returns the private leave details of a particular government servant.
        public DataTable GetPrivateLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "LeaveParticulars";
                // Again only the procedure differs, so the five leave tables cannot be told apart
                // by their names.
                _objdbcmd.ProcedureName = "GetPrivateLeave";
                return _objdbcmd.ExecuteQuery("LeaveParticulars");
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
                // Clearing a brand-new command leaves no parameters, so the office query runs
                // without any filter.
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
