/*
 * Forwards advance lookups, inserts, deletes and register reads to clsAdvanceDB, creating a new
 * clsAdvanceDB for each call and storing it in the shared field. Most methods identify the
 * employee by the pair m_idno and m_idsuffix, sometimes with a token value, while SelectPAoSto
 * looks up by a single code. The two string lookups, the table read and the write methods wrap
 * failures in an ApplicationException carrying only the message. GetOSRegister has no such
 * wrapping.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    public class clsAdvanceBZ
    {
        /// <summary>
        /// Reassigned by every method before use, so it only ever refers to the object of the
        /// latest call.
        /// </summary>
        clsAdvanceDB _objAdvance;

        public clsAdvanceBZ()
        {

        }

        #region SelectEmpName
        /*================================================
         * Purpose:To Select Empname of Advance
         * Return Type:string
         * ================================================*/
        public string SelectEmpName(string m_idno, string m_idsuffix)
        {
            try
            {
                // The initial value is always replaced before the return, so the result is exactly
                // what the data layer gives back, null included.
                string strAdv = "";
                _objAdvance = new clsAdvanceDB();
                strAdv = _objAdvance.SelectEmpName(m_idno, m_idsuffix);
                return strAdv;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region SelectPAoSto
        /*================================================
         * Purpose:To Select PAO/STO for a Treasury Code
         * Return Type:string
         * ================================================*/
        public string SelectPAoSto(string TOCode)
        {
            try
            {
                string strAdv = "";
                _objAdvance = new clsAdvanceDB();
                // Follows the same pattern as SelectEmpName: one code goes in and one string comes
                // out, returned as the data layer gave it.
                strAdv = _objAdvance.SelectPaoSto(TOCode);
                return strAdv;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region SelectAdvance
        /*================================================
         * Purpose:To Select Advance Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectAdvance(string m_idno, string m_idsuffix)
        {
            try
            {
                _objAdvance = new clsAdvanceDB();
                return _objAdvance.SelectAdvance(m_idno, m_idsuffix);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region AddAdvance
        /*================================================
         * Purpose:To Add Advance Details
         * Return Type:NIL
         * ================================================*/
        public void AddAdvance(string m_basno, string m_unitno, string m_token, string m_idno, string m_idsuffix, string m_empname,
                                         string m_billdate, string m_orderno, string m_orderdate, string m_msno, string m_docode, string m_reason, string m_amount)
        {
            try
            {
                _objAdvance = new clsAdvanceDB();
                // All thirteen values, amounts and dates included, are passed through as strings
                // in the same order; nothing here parses or checks them.
                _objAdvance.AddAdvance(m_basno, m_unitno, m_token, m_idno, m_idsuffix, m_empname,
                                        m_billdate, m_orderno, m_orderdate, m_msno, m_docode, m_reason, m_amount);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region DeleteAdvance
        /*================================================
         * Purpose:To Delete Advance Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteAdvance(string m_idno, string m_idsuffix, string m_token)
        {
            try
            {
                _objAdvance = new clsAdvanceDB();
                // Delete receives only the employee pair and the token, none of the other values
                // sent on add.
                _objAdvance.DeleteAdvance(m_idno, m_idsuffix, m_token);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        public SqlDataReader GetOSRegister(string tokenno)
        {
            // There is no try block here, so exceptions from creating clsAdvanceDB or from
            // GetOSRegister reach the caller with their own type, unlike the other methods. The
            // caller owns the returned reader and must close it.
            _objAdvance = new clsAdvanceDB();
            return _objAdvance.GetOSRegister(tokenno);
        }
    }
}
