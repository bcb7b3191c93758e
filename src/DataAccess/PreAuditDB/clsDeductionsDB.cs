/*
 * Adds, lists, updates and deletes deduction rows in DeductionMaster through stored procedures,
 * creating a new clsdbCommand on each call. A row is addressed by employee id number and suffix,
 * date and McNo, and a delete also needs the deduction code. The two add methods send the same
 * parameters, except that Add_Deductions also sends a guide letter reference and calls
 * Add_Deduction, while Add_DeductionsWithoutGLR calls Add_DeductionWithoutGLR. Update sends
 * neither the days count nor the guide letter reference.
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
    public class clsDeductionsDB
    {
        /// <summary>
        /// Replaced at the start of every method, so nothing from an earlier call is reused.
        /// </summary>
        private clsdbCommand _objdbcmd;
        public clsDeductionsDB() { }
        public void Add_Deductions(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno, string m_deductioncode, string m_serialno,
    long m_tokenno, string m_tokendate, string m_paymode, decimal m_amount, string m_reason, int m_noofdays, string m_guideletterreference)
        {
            try
            {
                 // A new command also builds a new clsdbConnection, which decrypts the configured
                 // connection string again.
                 _objdbcmd = new clsdbCommand();
                 _objdbcmd.ClearParameters();
                 _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                 _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                 // Converted with the current culture; the type name date maps to
                 // SqlDbType.DateTime in CreateParameters.
                 _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_deducdate));
                 _objdbcmd.CreateParameters("@McNo", "char", 4, m_mcno);
                 _objdbcmd.CreateParameters("@DeductionCode", "nvarchar", 8, m_deductioncode);
                 // Parsed as a 16-bit value before being sent as int, so a serial above 32767,
                 // such as 40000, throws OverflowException here.
                 _objdbcmd.CreateParameters("@SerialNo", "int", 4, Convert.ToInt16(m_serialno));
                 // m_tokenno is already a long, so this conversion leaves it unchanged.
                 _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, Convert.ToInt64(m_tokenno));
                _objdbcmd.CreateParameters("@TokenDate", "date", 8, Convert.ToDateTime(m_tokendate));
                _objdbcmd.CreateParameters("@PayMode", "char", 1, m_paymode);
                _objdbcmd.CreateParameters("@Amount", "decimal", 9, m_amount);
                _objdbcmd.CreateParameters("@Reason", "char", 200, m_reason);
                _objdbcmd.CreateParameters("@NoOfDays", "int", 4, m_noofdays);
                // Only this add variant sends the guide letter reference, declared as varchar of
                // size 3.
                _objdbcmd.CreateParameters("@GuideLetterReference", "varchar", 3, m_guideletterreference);

                _objdbcmd.TableName = "DeductionMaster";
                _objdbcmd.ProcedureName = "Add_Deduction";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The message is prefixed with Error and no separator, so a failure message
                // Timeout becomes ErrorTimeout.
                throw new ApplicationException("Error" + e.Message);
            }
        }
        public void Add_DeductionsWithoutGLR(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno, string m_deductioncode, string m_serialno,
    long m_tokenno, string m_tokendate, string m_paymode, decimal m_amount, string m_reason, int m_noofdays)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_deducdate));
                _objdbcmd.CreateParameters("@McNo", "char", 4, m_mcno);
                _objdbcmd.CreateParameters("@DeductionCode", "nvarchar", 8, m_deductioncode);
                // The same 16-bit limit on the serial applies as in Add_Deductions.
                _objdbcmd.CreateParameters("@SerialNo", "int", 4, Convert.ToInt16(m_serialno));
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, Convert.ToInt64(m_tokenno));
                _objdbcmd.CreateParameters("@TokenDate", "date", 8, Convert.ToDateTime(m_tokendate));
                _objdbcmd.CreateParameters("@PayMode", "char", 1, m_paymode);
                _objdbcmd.CreateParameters("@Amount", "decimal", 9, m_amount);
                _objdbcmd.CreateParameters("@Reason", "char", 200, m_reason);
                _objdbcmd.CreateParameters("@NoOfDays", "int", 4, m_noofdays);

                _objdbcmd.TableName = "DeductionMaster";
                _objdbcmd.ProcedureName = "Add_DeductionWithoutGLR";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Uses the same Error prefix as Add_Deductions.
                throw new ApplicationException("Error" + e.Message);
            }
        }
        public DataTable SelectDeductions(string m_idno, string m_idsuffix, string m_deductiondate, string m_mcno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                // The date string must parse, so an unparsable date fails here before the query
                // runs.
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_deductiondate));
                _objdbcmd.CreateParameters("@McNo", "char", 4, m_mcno);    
                _objdbcmd.TableName = "DeductionMaster";
                _objdbcmd.ProcedureName = "select_Deductions";
                // Returns the DeductionMaster table filled from select_Deductions for that
                // employee, date and McNo.
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Identifies the row by the same four keys as SelectDeductions plus the deduction code.
        /// </summary>
        public void Del_Deductions(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno, string m_deduccode)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_deducdate));
                _objdbcmd.CreateParameters("@McNo", "char", 4, m_mcno);
                _objdbcmd.CreateParameters("@DeductionCode", "nvarchar", 8, m_deduccode);
                _objdbcmd.TableName = "DeductionMaster";
                _objdbcmd.ProcedureName = "Del_Deductions";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Takes the token as a string, unlike the add methods, and sends neither NoOfDays nor the
        /// guide letter reference.
        /// </summary>
        public void Update_Deductions(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno, string m_deductioncode, string m_serialno,
     string m_tokenno, string m_tokendate, string m_paymode, decimal m_amount, string m_reason)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_deducdate));
                _objdbcmd.CreateParameters("@McNo", "char", 4, m_mcno);
                _objdbcmd.CreateParameters("@DeductionCode", "nvarchar", 8, m_deductioncode);
                // The Int16 conversion bounds the serial to 32767 here too.
                _objdbcmd.CreateParameters("@SerialNo", "int", 4, Convert.ToInt16(m_serialno));
                // Here the token is parsed with Convert.ToInt64 and sent as bigint, matching the
                // long that Add_Deductions accepts.
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, Convert.ToInt64(m_tokenno));
                _objdbcmd.CreateParameters("@TokenDate", "date", 8, Convert.ToDateTime(m_tokendate));
                _objdbcmd.CreateParameters("@PayMode", "char", 1, m_paymode);
                _objdbcmd.CreateParameters("@Amount", "decimal", 9, m_amount);
                _objdbcmd.CreateParameters("@Reason", "char", 200, m_reason);
                _objdbcmd.TableName = "DeductionMaster";
                _objdbcmd.ProcedureName = "Update_Deduction";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
    }
}
