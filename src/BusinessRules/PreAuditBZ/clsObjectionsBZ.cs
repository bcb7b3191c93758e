/*
 * Forwards objection reads, inserts and deletes for an employee identified by m_idno and
 * m_idsuffix to clsObjectionsDB, creating a new clsObjectionsDB in each method. Failures surface
 * as an ApplicationException holding only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion
namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region Objections
    public class clsObjectionsBZ
    {
        #region *Declarations*
        /// <summary>
        /// Reassigned before each use; holds no state between calls.
        /// </summary>
        clsObjectionsDB _objObjections;
        #endregion
        #region clsObjectionsBZ
        /// <summary>
        /// Does nothing, since each method creates its own data-access object; a new instance is
        /// ready for any call.
        /// </summary>
        public clsObjectionsBZ()
        {
        }
        #endregion
        #region SelectObjections
        /*================================================
         * Purpose:To Select Objection Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectObjections(string m_idno, string m_idsuffix)
        {
            try
            {
                _objObjections = new clsObjectionsDB();
                // Returns the table from the data layer unchanged, filtered only by the employee
                // pair.
                return _objObjections.SelectObjections(m_idno, m_idsuffix);
               

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region AddObjections
        /*================================================
         * Purpose:To Add Objection Details
         * Return Type:NIL
         * ================================================*/
        public void AddObjections(string m_idno, string m_idsuffix, int m_objectionno, string m_description)
        {
            try
            {
                _objObjections = new clsObjectionsDB();
                // m_objectionno is an int, the same type GenerateObjectionNo in
                // clsAutoGenerationBZ returns, so that result can be passed here directly;
                // m_description goes through as text.
                _objObjections.AddObjections(m_idno,m_idsuffix, m_objectionno, m_description);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteObjections
        /*================================================
         * Purpose:To Delete Objections Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteObjections(string m_idno, string m_idsuffix, int m_objectionno)
        {
            try
            {
                _objObjections = new clsObjectionsDB();
                // Delete takes the employee pair and the int objection number, not the
                // description.
                _objObjections.DeleteObjections(m_idno,m_idsuffix, m_objectionno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsObjections
    #endregion
}
