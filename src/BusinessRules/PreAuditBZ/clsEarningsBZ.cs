/*
 * Forwards earnings reads, inserts and deletes to a new clsEarningsDB created inside each method.
 * Each call is identified by the employee pair m_idno and m_idsuffix together with a date and
 * m_mcno. Failures become an ApplicationException: SelectEarnings prefixes the message, while the
 * other two keep it as it is.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region clsEarningsBZ
    public class clsEarningsBZ
    {
        #region *Declarations*
        /// <summary>
        /// Replaced at the start of every method; no method depends on what a previous call left in
        /// it.
        /// </summary>
        clsEarningsDB _objEarnings;
        #endregion
        #region clsEarningsBZ
        public clsEarningsBZ()
        {
        }
        #endregion
        #region SelectEarnings
        /*================================================
         * Purpose:To Select Earnings Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectEarnings(string m_idno, string m_idsuffix, string m_date, string m_mcno)
        {
            try
            {
                _objEarnings = new clsEarningsDB();
                return _objEarnings.SelectEarnings(m_idno, m_idsuffix, m_date, m_mcno);
               
            }
            catch (Exception ex)
            {
                // The prefix is joined without a space, so an original message "Timeout expired"
                // becomes "Business LogicTimeout expired"; only this method adds it.
                throw new ApplicationException("Business Logic" + ex.Message);
            }

        }
        #endregion
        #region Add_Earnings
        /*================================================
         * Purpose:To Add Earnings Details
         * Return Type:NIL
         * ================================================*/
        public void Add_Earnings(string m_idno, string m_idsuffix, string m_date, string m_mcno, string m_paybreakup, string m_amount, string m_reason)
        {
            try
            {
                _objEarnings = new clsEarningsDB();
                // m_paybreakup, m_amount and m_reason are passed as strings, in that order, after
                // the four shared values; nothing is parsed here.
                _objEarnings.Add_Earnings(m_idno, m_idsuffix, m_date, m_mcno, m_paybreakup, m_amount, m_reason);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteEarnings
        /*================================================
         * Purpose:To Delete Earnings Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteEarnings(string m_idno, string m_idsuffix, string m_date, string m_mcno, string m_paybreakup)
        {
            try
            {
                _objEarnings = new clsEarningsDB();
                // Delete sends the four shared values plus m_paybreakup, not the amount or reason.
                _objEarnings.DeleteEarnings(m_idno, m_idsuffix, m_date, m_mcno, m_paybreakup);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsEarningsBZ
    #endregion
}
