/*
 * Forwards pleader record lookups, inserts and deletes to PleadersDB, creating a new PleadersDB
 * inside each method and handing back whatever it returns. All values, including date and Amount,
 * are passed as strings without parsing, so no format is checked at this level. Failures in the
 * forwarded call surface as an ApplicationException holding only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion
namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region ***Pleaders***
    public class PleadersBZ
    {
        #region *Declarations*
        /// <summary>
        /// Holds the PleadersDB from the latest call only; each method assigns a new one before
        /// using it.
        /// </summary>
        PleadersDB _objPleaders;
        #endregion
        #region clsPleadersBZ
        public PleadersBZ()
        {
        }
        #endregion
        #region SelectPleaders
        /*================================================
        * Purpose:To Select Pleaders Details
        * Return Type:DataTable
        * ================================================*/
        public DataTable SelectPleaders(string CaseNo, string Subject)
        {
            try
            {
                _objPleaders = new PleadersDB();
                // SelectPleaders takes both CaseNo and Subject, while GetPleadersDetails takes
                // CaseNo alone and returns a reader instead of a table.
                return _objPleaders.SelectPleaders(CaseNo,Subject);
               

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region AddPleaders
        /*================================================
         * Purpose:To Add Pleaders Details
         * Return Type:NIL
         * ================================================*/
        public void AddPleaders(string CaseNo, string TokenNo,string date,string Amount,string Subject)
        {
            try
            {
                _objPleaders = new PleadersDB();
                _objPleaders.AddPleaders(CaseNo, TokenNo, date, Amount,Subject);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeletePleaders
        /*================================================
         * Purpose:To Delete Pleaders Details
         * Return Type:NIL
         * ================================================*/
        public void DeletePleaders(string CaseNo, string TokenNo,string subject)
        {
            try
            {
                _objPleaders = new PleadersDB();
                // Delete is given CaseNo, TokenNo and subject, but not the date or Amount that
                // AddPleaders receives.
                _objPleaders.DeletePleaders(CaseNo, TokenNo,subject);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region GetPleadersDetails
        /*================================================
         * Purpose:To Get Pleaders Details
         * Return Type:SqlDataReader
         * ================================================*/
        public SqlDataReader GetPleadersDetails(string CaseNo)
        {
            try
            {
                _objPleaders = new PleadersDB();
                // The open SqlDataReader goes back to the caller, who must read and close it;
                // errors raised later while reading happen outside this try block and are not
                // wrapped.
                return _objPleaders.GetPleadersDetails(CaseNo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class Pleaders
    #endregion
}
