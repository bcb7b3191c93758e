/*
 * Forwards loan record reads, inserts and deletes for an employee identified by m_idno and
 * m_idsuffix to clsLoansDB, creating a new clsLoansDB in each method. All values, amounts and
 * dates included, travel as strings. Failures are rethrown as an ApplicationException with only
 * the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region Loans
    public class clsLoansBZ
    {
        #region *Declarations*
        /// <summary>
        /// Reassigned by every method before use; it carries nothing between calls.
        /// </summary>
        clsLoansDB _objLoans;
        #endregion
        #region clsLoansBZ
        public clsLoansBZ()
        {
        }
        #endregion
        #region SelectLoans
        /*================================================
         * Purpose:To Select Loans Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectLoans(string m_idno, string m_idsuffix)
        {
            try
            {
                _objLoans = new clsLoansDB();
                // Returns the data layer's table unchanged; only the employee pair is used as a
                // filter.
                return _objLoans.SelectLoans(m_idno, m_idsuffix);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region AddLoans
        /*================================================
         * Purpose:To Add Loans Details
         * Return Type:NIL
         * ================================================*/
        public void AddLoans(string m_idno, string m_idsuffix, string m_nature, string m_serialno,
                                         string m_sanctioned, string m_recovered, string m_installments, 
                                         string m_loancode, string m_commencement, string m_orderdate)
        {
            try
            {
                _objLoans = new clsLoansDB();
                // The ten values are forwarded in the same order. m_sanctioned, m_recovered and
                // m_installments are not compared or computed here, so any relation between them
                // is not checked at this level.
                _objLoans.AddLoans(m_idno, m_idsuffix, m_nature, m_serialno, m_sanctioned, m_recovered, m_installments, m_loancode, m_commencement, m_orderdate);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteLoans
        /*================================================
         * Purpose:To Delete Loans Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteLoans(string m_idno, string m_idsuffix,string m_nature, string m_serialno)
        {
            try
            {
                _objLoans = new clsLoansDB();
                // Delete receives the employee pair with m_nature and m_serialno, the first four
                // values passed on add.
                _objLoans.DeleteLoans(m_idno,m_idsuffix,m_nature, m_serialno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsLoans
    #endregion
}
