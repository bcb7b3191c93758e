/*
 * Runs the AutoGenerate_ stored procedures for one employee, identified by id number and suffix,
 * and returns their result. Three methods read a single scalar and narrow it to a 16-bit value,
 * while GenerateSerialNo returns an open SqlDataReader instead. Each call builds a fresh
 * clsdbCommand, so no parameters or connection carry over from one call to the next.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsAutoGenerationDB
    {
        /// <summary>
        /// Replaced on every call, so it holds only the command from the most recent call.
        /// </summary>
        private clsdbCommand _objdbcmd;
        public clsAutoGenerationDB() { }

        public int GenerataPost(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "ServiceDetails";
                _objdbcmd.ProcedureName = "AutoGenerate_PostNo";
                object obj;
                obj = _objdbcmd.ExecuteScalar();
                // Convert.ToInt16 turns a null result (no row) into 0, throws on DBNull, and
                // throws OverflowException above 32767, for example on 40000; the short is then
                // widened to int.
                return Convert.ToInt16(obj);

            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public int GenerateLtc(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "LtcDetails";
                _objdbcmd.ProcedureName = "AutoGenerate_LtcNo";
                object obj;
                obj = _objdbcmd.ExecuteScalar();
                // Same narrowing as GenerataPost: a null result gives 0, and values past 32767
                // fail.
                return Convert.ToInt16(obj);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public SqlDataReader GenerateSerialNo(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@GPFNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "varchar", 20, m_idsuffix);
                _objdbcmd.TableName = "Advance";
                _objdbcmd.ProcedureName = "AutoGenerate_MonthSerialNo";
                // The caller must close the returned reader; replacing _objdbcmd on the next call
                // does not close it.
                return _objdbcmd.ExecuteReader();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public int GenerateObjectionNo(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "Objections";
                _objdbcmd.ProcedureName = "AutoGenerate_ObjectionNo";
                object i;
                i = _objdbcmd.ExecuteScalar();
                // Same 16-bit narrowing as the other generators.
                return Convert.ToInt16(i);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

    }
}
