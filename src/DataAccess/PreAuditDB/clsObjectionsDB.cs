/*
 * Lists, adds and deletes objection entries for one employee id number and suffix by running
 * stored procedures through a fresh clsdbCommand on each call. Each method adds the employee id
 * and suffix first, then any objection number or description, names the table and procedure, and
 * executes. Failures come back as ApplicationException with only the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess.PreAuditDB
{
    
    public class clsObjectionsDB
    {
        /// <summary>
        /// Assigned a new command object at the start of each method, so parameters never carry
        /// over between calls.
        /// </summary>
        private clsdbCommand _objdbcmd;
        public clsObjectionsDB()
        {
        }

        public DataTable SelectObjections(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "Objections";
                _objdbcmd.ProcedureName = "select_Objections";
                return _objdbcmd.ExecuteQuery("Objections");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Nothing is parsed here: the objection number goes out as int of size 4 and the
        /// description as varchar of size 50, exactly as the caller passes them.
        /// </summary>
        public void AddObjections(string m_idno, string m_idsuffix, int m_objectionno, string m_description)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@ObjectionNo", "int", 4, m_objectionno);
                _objdbcmd.CreateParameters("@Descript", "varchar", 50, m_description);
                _objdbcmd.TableName = "Objections";
                _objdbcmd.ProcedureName = "Add_Objections";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Selects the objection to remove by employee id, suffix and objection number together.
        /// </summary>
        public void DeleteObjections(string m_idno, string m_idsuffix, int m_objectionno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@ObjectionNo", "int", 4, m_objectionno);
                _objdbcmd.TableName = "Objections";
                _objdbcmd.ProcedureName = "Del_Objections";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

    }
    
}
