/*
 * Forwards service record reads, inserts, updates and deletes for an employee identified by m_idno
 * and m_idsuffix to clsServiceDetailsDB. Unlike the other classes here, it creates one
 * clsServiceDetailsDB in the constructor and reuses it in every method of the same instance. There
 * are two insert paths: AddService with an end date and session, and AddServiceWithoutToDate
 * without them. Failures inside the methods come back as an ApplicationException with only the
 * original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region ServiceDetails
    public class clsServiceDetailsBZ
    {
        #region *Declarations*
        /// <summary>
        /// Set once by the constructor and never reassigned, so all calls on one instance share the
        /// same data-access object and whatever state it holds.
        /// </summary>
        clsServiceDetailsDB _objService;
        #endregion
        #region clsServiceDetailsBZ
        public clsServiceDetailsBZ()
        {
            // Runs outside any try block, so an exception from constructing clsServiceDetailsDB
            // reaches the caller with its own type when clsServiceDetailsBZ is created, not when a
            // method is called.
            _objService = new clsServiceDetailsDB();
        }
        #endregion
        #region SelectService
        /*================================================
         * Purpose:To Select Service Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectService(string m_idno, string m_idsuffix)
        {
            try
            {
                // Returns the table unchanged, filtered only by the employee pair.
                return _objService.SelectService(m_idno, m_idsuffix);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region AddService
        /*================================================
         * Purpose:To Add Service Details
         * Return Type:NIL
         * ================================================*/
        public void AddService(string m_idno,string m_idsuffix, string m_postno, string m_postname, string m_fromdate, string m_fromsession,
                                        string m_todate, string m_tosession, string m_place,string m_order,
                                        string m_orderdate, string m_substance, string m_basicpay)
        {
            try
            {
                // Thirteen strings are forwarded in order. m_postno is text, so a number from
                // GeneratePostNo in clsAutoGenerationBZ, which returns an int, has to be converted
                // first.
                _objService.AddService(m_idno,m_idsuffix, m_postno, m_postname, m_fromdate, m_fromsession,
                            m_todate, m_tosession, m_place,m_order, m_orderdate, m_substance, m_basicpay);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region UpdateService
        /*================================================
         * Purpose:To Update Service Details
         * Return Type:NIL
         * ================================================*/
        public void UpdateService(string m_idno, string m_idsuffix, string m_postname)
        {
            try
            {
                // Receives only the employee pair and m_postname, with no m_postno.
                _objService.UpdateService(m_idno, m_idsuffix, m_postname);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region AddServiceWithoutToDate
        /*================================================
         * Purpose:To Add Service Details
         * Return Type:NIL
         * ================================================*/
        public void AddServiceWithoutToDate(string m_idno, string m_idsuffix, string m_postno, string m_postname, string m_fromdate, 
                                                string m_fromsession, string m_place, string m_order,
                                                string m_orderdate, string m_substance, string m_basicpay)
        {
            try
            {
                // Makes the same call as AddService with m_todate and m_tosession left out, eleven
                // values in all.
                _objService.AddServiceWithoutToDate(m_idno, m_idsuffix, m_postno, m_postname, m_fromdate, m_fromsession,
                            m_place, m_order, m_orderdate, m_substance, m_basicpay);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteService
        /*================================================
         * Purpose:To Delete Service Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteService(string m_idno, string m_idsuffix, string m_postno)
        {
            try
            {
                // Delete receives the employee pair and m_postno only.
                _objService.DeleteService(m_idno, m_idsuffix, m_postno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsServiceDetails
    #endregion
}
