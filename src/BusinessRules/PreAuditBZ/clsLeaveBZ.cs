/*
 * Forwards leave record reads, inserts and deletes for an employee identified by m_idno and
 * m_idsuffix to clsLeaveDB, building a new clsLeaveDB inside each method. There are two insert
 * paths. AddLeave takes the full set of text values, while Add15DaysLeave takes a shorter list
 * with the order number and admissible days as ints. Failures come back as an ApplicationException
 * holding only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region Leave
    public class clsLeaveBZ
    {
        #region *Declarations*
        /// <summary>
        /// Overwritten at the start of each method, so it reflects only the latest call.
        /// </summary>
        clsLeaveDB _objLeave;
        #endregion

        public clsLeaveBZ()
        {
        }

        #region SelectLeave
        /*================================================
         * Purpose:To Select Leave Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectLeave(string m_idno,string m_idsuffix)
        {
            try
            {
                _objLeave = new clsLeaveDB();
                return _objLeave.SelectLeave(m_idno,m_idsuffix);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region AddLeave
        /*================================================
         * Purpose:To Add Leave Details
         * Return Type:NIL
         * ================================================*/
        public void AddLeave(string m_idno, string m_idsuffix,string m_orderno, string m_orderdate, string m_kindofleave,
                                         string m_gazettepage, string m_grantedfrom, string m_grantedto, string m_admissibledays,
                                         string m_post, string m_station, string m_remarks)
        {
            try
            {
                _objLeave = new clsLeaveDB();
                // Every value, m_orderno and m_admissibledays included, is sent as a string;
                // nothing here parses dates or counts.
                _objLeave.AddLeave(m_idno,m_idsuffix,m_orderno, m_orderdate, m_kindofleave, m_gazettepage,
                                        m_grantedfrom, m_grantedto, m_admissibledays, m_post, m_station,m_remarks);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region DeleteLeave
        /*================================================
         * Purpose:To Delete Leave Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteLeave(string m_idno, string m_idsuffix, int m_orderno)
        {
            try
            {
                _objLeave = new clsLeaveDB();
                // m_orderno is an int here but a string in AddLeave, so a caller deleting what it
                // added must convert the order number. Because of the int type, a non-numeric
                // order number cannot reach this method.
                _objLeave.DeleteLeave(m_idno,m_idsuffix, m_orderno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Add15DaysLeave
        /*================================================
         * Purpose:To Add 15 days Leave Details
         * Return Type:NIL
         * ================================================*/
        public void Add15DaysLeave(string m_idno, string m_idsuffix, int m_orderno, string m_orderdate, string m_kindofleave, 
                                    int m_admissible, string m_remarks)
        {
            try
            {
                _objLeave = new clsLeaveDB();
                // Leaves out the gazette page, granted from and to dates, post and station that
                // AddLeave sends, and passes the two int values through as they are.
                _objLeave.Add15DaysLeave(m_idno,m_idsuffix, m_orderno, m_orderdate, m_kindofleave,  m_admissible, m_remarks);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class clsLeave
    #endregion
}
