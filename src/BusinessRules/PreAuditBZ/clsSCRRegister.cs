/*
 * Forwards SCR register reads, inserts and deletes to clsSCRRegisterDB, creating a new
 * clsSCRRegisterDB inside each method. All values are strings passed through unchanged. Failures
 * are rethrown as an ApplicationException holding only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion


namespace bravoDor.BusinessRules.PreAuditBZ
{
    public class clsSCRRegister
    {
         #region *Declarations*
        /// <summary>
        /// Reassigned at the start of each method; no call depends on an earlier one.
        /// </summary>
        clsSCRRegisterDB _objSCRRegister;
        #endregion
        #region clsSCRRegister
        public clsSCRRegister()
        {
        }
        #endregion


        #region SelectSCRRegister
        /*================================================
         * Purpose:To Select SCRRegister Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectSCRRegister()
        {
            try
            {
                _objSCRRegister = new clsSCRRegisterDB();
                // Takes no filter, so the whole result of clsSCRRegisterDB.SelectSCRRegister is
                // returned unchanged.
                return _objSCRRegister.SelectSCRRegister();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region AddSCRRegister
        /*================================================
          * Purpose:To Add SCRRegister Details
          * Return Type:NIL
          * ================================================*/
        public void AddSCRRegister(string tokenno, string billdate, string gono,
                                         string godate, string sanctamt, string paidamt, string subject)
        {
            try
            {
                _objSCRRegister = new clsSCRRegisterDB();
                // sanctamt and paidamt are not compared here, so a paid amount above the
                // sanctioned one is not caught at this level.
                _objSCRRegister.AddSCRRegister(tokenno, billdate, gono, godate, sanctamt, paidamt, subject);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region DeleteSCRRegister
        /*================================================
         * Purpose:To Delete SCRRegister Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteSCRRegister(string tokenno)
        {
            try
            {
                _objSCRRegister = new clsSCRRegisterDB();
                // Delete receives only tokenno, the first value given on add.
                _objSCRRegister.DeleteSCRRegister(tokenno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }
}
