/*
 * Forwards award reads, inserts and deletes to a new clsAwardsDB created inside each method. Every
 * value is passed as a string, and any table is returned unchanged. Failures come back as an
 * ApplicationException holding only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region Awards
    public class clsAwardsBZ
    {
        #region *Declarations*
        /// <summary>
        /// Assigned afresh by each method; it never carries state from one call to the next.
        /// </summary>
        clsAwardsDB _objAwards;
        #endregion
        #region clsAwardsBZ
        public clsAwardsBZ()
        {
        }
        #endregion
        #region SelectAwards
        /*================================================
         * Purpose:To Select Awards Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectAwards()
        {
            try
            {
                _objAwards = new clsAwardsDB();
                // Takes no filter, so whatever set clsAwardsDB.SelectAwards produces is returned
                // whole.
                return _objAwards.SelectAwards();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region AddAwards
        /*================================================
         * Purpose:To Add Awards Details
         * Return Type:NIL
         * ================================================*/
        public void AddAwards(string tokenno, string Name, string m_date, string Desig, string depart, string Award, string amount)
        {
            try
            {
                _objAwards = new clsAwardsDB();
                // Date and amount go through as text in the order given; nothing here converts or
                // validates them.
                _objAwards.AddAwards(tokenno, Name, m_date, Desig, depart, Award, amount);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteAwards
        /*================================================
         * Purpose:To Delete Awards Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteAwards(string m_tokenno)
        {
            try
            {
                _objAwards = new clsAwardsDB();
                // Delete gets the token number only, none of the other six values sent on add.
                _objAwards.DeleteAwards(m_tokenno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsAwardsBZ
    #endregion
}
