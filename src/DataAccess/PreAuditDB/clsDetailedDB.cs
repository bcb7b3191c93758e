/*
 * Reads, adds and deletes Detailed rows, keyed by a detail token, through stored procedures, using
 * one clsdbCommand that the constructor creates and every call reuses. Each method clears the
 * shared parameters first. The add method converts all numeric, money and date text before it
 * builds the parameters, so malformed input fails without reaching the database.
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
    public class clsDetailedDB
    {
        private clsdbCommand _objdbcmd;
        public clsDetailedDB()
        {
            _objdbcmd = new clsdbCommand();
        }
        /// <summary>
        /// The token is converted to Int64 first, so non-numeric text throws FormatException, which
        /// is rethrown as an ApplicationException with only the message.
        /// </summary>
        public DataTable SelectDetailed(string m_token)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@TokenNo_Det", "bigint", 15, Convert.ToInt64(m_token));
                _objdbcmd.TableName = "Detailed";
                _objdbcmd.ProcedureName = "select_Detailed";
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public void AddDetailed(string m_token, string m_tokenDet, string m_challenno, string m_amount, string m_date,
                    string m_challenamt, string m_excesspayment, string m_adjustmentdate)
        {
            try
            {
                _objdbcmd.ClearParameters();
                // The advance token parameter takes m_token and the detail token parameter takes m_tokenDet.
                _objdbcmd.CreateParameters("@Adv_TokenNo", "bigint", 10, Convert.ToInt64(m_token));
                _objdbcmd.CreateParameters("@TokenNo_Det", "bigint", 10, Convert.ToInt64(m_tokenDet));
                _objdbcmd.CreateParameters("@ChallenNo", "bigint", 10, Convert.ToInt64(m_challenno));
                // Decimals parse with the current culture, so 250.75 is read as 250.75 where the
                // period is the decimal separator.
                _objdbcmd.CreateParameters("@Amount_Det", "decimal", 8, Convert.ToDecimal(m_amount));
                // Both dates are parsed with the current culture, so the day-month order in the
                // text must match it.
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_date));
                _objdbcmd.CreateParameters("@Challen_Amt", "decimal", 9, Convert.ToDecimal(m_challenamt));
                _objdbcmd.CreateParameters("@ExcessPayment", "decimal", 9, Convert.ToDecimal(m_excesspayment));
                _objdbcmd.CreateParameters("@AdjustmentDate", "date", 8, Convert.ToDateTime(m_adjustmentdate));
                _objdbcmd.TableName = "Detailed";
                _objdbcmd.ProcedureName = "Add_Detailed";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// This method has no try/catch, and the token goes as the raw string, which SqlClient
        /// converts to bigint at execution; errors surface as clsdbCommand's ApplicationException.
        /// </summary>
        public void DeleteDetailed(string m_token)
        {
            _objdbcmd.ClearParameters();
            _objdbcmd.CreateParameters("@TokenNo_Det", "bigint", 8, m_token);
            _objdbcmd.TableName = "Detailed";
            _objdbcmd.ProcedureName = "Del_Detailed";
            _objdbcmd.ExecuteNonQuery();
        }
    }
}
