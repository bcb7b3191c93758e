/*
 * Forwards reads, inserts and deletes of detailed entries for a token to clsDetailedDB, building a
 * new clsDetailedDB in each method. All values, amounts and dates included, are passed as strings.
 * Failures are rethrown as an ApplicationException with only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion


namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region  clsDetailedBZ
    public class clsDetailedBZ
    {
        #region *Declarations*
        /// <summary>
        /// Reassigned by each method before use; holds no state across calls.
        /// </summary>
        clsDetailedDB _objDetailed;
        #endregion
        #region clsDetailedBZ
        public clsDetailedBZ()
        {
        }
        #endregion
        #region SelectDetailed
        /*================================================
         * Purpose:To Select clsDetailed Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectDetailed(string m_token)
        {
            try
            {
                _objDetailed = new clsDetailedDB();
                // Select and delete both take only m_token, the first value passed on add.
                return _objDetailed.SelectDetailed(m_token);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region AddDetailed
        /*================================================
         * Purpose:To Add clsDetailed Details
         * Return Type:NIL
         * ================================================*/
        public void AddDetailed(string m_token, string m_tokenDet, string m_challenno, string m_amount, 
                                string m_date, string m_challenamt, string m_excesspayment, string m_adjustmentdate)
        {
            try
            {
                _objDetailed = new clsDetailedDB();
                // m_token and m_tokenDet are separate arguments, and all eight values are
                // forwarded unparsed in the order they arrive.
                _objDetailed.AddDetailed(m_token, m_tokenDet, m_challenno, m_amount, m_date, m_challenamt, m_excesspayment, m_adjustmentdate);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteDetailed
        /*================================================
         * Purpose:To Delete clsDetailed Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteDetailed(string m_token)
        {
            try
            {
                _objDetailed = new clsDetailedDB();
                // Delete receives m_token alone, not m_tokenDet or the other six values sent on
                // add.
                _objDetailed.DeleteDetailed(m_token);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsDetailed

    #endregion
}
