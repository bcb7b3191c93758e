/*
 * Passes pay bill queries and changes from the caller to clsNGPayBillDB, one data-access call per
 * method, with no checks or conversion of the arguments on the way. Every method builds a fresh
 * clsNGPayBillDB, stores it in the shared field and forwards its arguments in the order it
 * received them. Any exception raised in that call comes back as an ApplicationException that
 * carries only the original message. Callers therefore catch one exception type and see the
 * original text, but the original exception is not attached.
 */
#region ***NameSpaces***
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess.PreAuditDB;
using bravoDor.Common;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region NGPayBill
    public class NGPayBillBZ
    {
        #region *Declarations*
        /// <summary>
        /// Reassigned at the start of every method, so between calls it holds only the object used
        /// by the most recent one; no method reads a value left behind by another.
        /// </summary>
        clsNGPayBillDB _objNGPayBill;
        #endregion
        #region NGPayBillBZ
        public NGPayBillBZ()
        {
        }
        #endregion
        #region SelectNGPayBill
        /*================================================
         * Purpose:To Select NGPayBill Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectNGPayBill(string bas, string unit, string dep, string docode, string desig, string month, string year)
        {
            try
            {
                _objNGPayBill = new clsNGPayBillDB();
                // The table is returned as the data layer produced it; nothing here filters, sorts
                // or checks it.
                return _objNGPayBill.SelectNGPayBill(bas, unit, dep, docode, desig, month, year);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region UpdateGPayBill
        /*================================================
         * Purpose:To Update NGPayBill Details
         * Return Type:NIL
         * ================================================*/
        public void UpdateGPayBill(string bas, string unit, string dep, string docode, string desig, long tokenno, string month, int year,
                                          decimal gross, decimal net, string slo)
        {
            try
            {
                _objNGPayBill = new clsNGPayBillDB();
                // Forwards to UpdateNGPayBill. Here and in AddNGPayBill, year arrives as an int;
                // SelectNGPayBill and DeleteNGPayBill take it as a string, so a caller holding one
                // form must convert it before calling the other methods.
                _objNGPayBill.UpdateNGPayBill(bas, unit, dep, docode, desig, tokenno, month, year, gross, net, slo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region AddNGPayBill
        /*================================================
         * Purpose:To Add NGPayBill Details
         * Return Type:NIL
         * ================================================*/
        public void AddNGPayBill(string bas, string unit, string dep, string docode, string desig, long tokenno, string month, int year,
                                    decimal gross, decimal net, string slo)
        {
            try
            {
                _objNGPayBill = new clsNGPayBillDB();
                _objNGPayBill.AddNGPayBill(bas, unit, dep, docode, desig, tokenno, month, year, gross, net, slo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteNGPayBill
        /*================================================
         * Purpose:To Delete NGPayBill Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteNGPayBill(string bas, string unit, string dep, string docode, string desig, string month,
                                            string year, long tokenno)
        {
            try
            {
                _objNGPayBill = new clsNGPayBillDB();
                // Delete takes tokenno last, after month and year, while Add and Update take it
                // before month, so positional callers must follow each signature separately.
                _objNGPayBill.DeleteNGPayBill(bas, unit, dep, docode, desig, month, year, tokenno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }//End Class NGPayBillBZ
    #endregion
}
