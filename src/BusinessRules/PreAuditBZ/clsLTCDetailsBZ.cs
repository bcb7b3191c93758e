/*
 * Forwards LTC record reads, inserts and deletes for an employee identified by m_idno and
 * m_idsuffix to clsLTCDetailsDB, creating a new one in each method. Values pass through
 * unconverted. Any failure is rethrown as an ApplicationException carrying only the message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Web;
using System.Data;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region LTCDetails
    public class clsLTCDetailsBZ
    {
        #region *Declarations*
        /// <summary>
        /// Reassigned before each use, so it only ever holds the object of the current or last
        /// call.
        /// </summary>
        clsLTCDetailsDB _objLtc;
        #endregion
        #region clsLTCDetailsBZ
        public clsLTCDetailsBZ()
        {
        }
        #endregion

        #region SelectLTCDetails
        /*================================================
         * Purpose:To Select LTC Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectLTCDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                _objLtc = new clsLTCDetailsDB();
                // Returns the table from the data layer as it is; the two values given are the
                // only filter.
                return _objLtc.SelectLTCDetails(m_idno, m_idsuffix);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region AddLTCDetails
        /*================================================
         * Purpose:To Add LTC Details
         * Return Type:NIL
         * ================================================*/
        public void AddLtcDetails(string m_idno, string m_idsuffix, string m_ltcno, string m_block, string m_order,
                                         string m_orderdate, string m_place, string m_nature, string m_fromdate,
                                         string m_todate, string m_ltcavailed, string m_description)
        {
            try
            {
                _objLtc = new clsLTCDetailsDB();
                // All twelve values go through as strings in the same order. An LTC number
                // produced by GenerateLtcNo in clsAutoGenerationBZ is an int and has to be
                // converted to text first.
                _objLtc.AddLTCDetails(m_idno, m_idsuffix, m_ltcno, m_block, m_order, m_orderdate, m_place,
                                        m_nature, m_fromdate, m_todate, m_ltcavailed, m_description);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region DeleteLTC
        /*================================================
         * Purpose:To Delete LTC Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteLtc(string m_idno, string m_idsuffix, string m_ltcno)
        {
            try
            {
                _objLtc = new clsLTCDetailsDB();
                // Delete receives only the employee pair and m_ltcno.
                _objLtc.DeleteLtc(m_idno, m_idsuffix, m_ltcno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }
    #endregion
}
