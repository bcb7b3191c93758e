/*
 * Forwards medical charge reads, inserts, updates and deletes, plus a bill read by token, to
 * clsMedicalChargesDB, building a new clsMedicalChargesDB in each method. Insert and update take
 * the same eight string values in the same order, with the token first. Every method except
 * GetMedicalBill wraps failures in an ApplicationException carrying only the original message.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    #region MedicalCharges
    public class clsMedicalChargesBZ
    {
        #region *Declarations*
        /// <summary>
        /// Replaced at the start of every method; only the latest call's object is kept.
        /// </summary>
        clsMedicalChargesDB _objMedicalCharges;
        #endregion
        #region clsMedicalChargesBZ
        public clsMedicalChargesBZ()
        {
        }
        #endregion
        #region SelectMedicalCharges
        /*================================================
         * Purpose:To Select MedicalCharges Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable SelectMedicalCharges(string m_idno, string m_idsuffix)
        {
            try
            {
                _objMedicalCharges = new clsMedicalChargesDB();
                // Filters by the employee pair alone and returns the table unchanged.
                return _objMedicalCharges.SelectMedicalCharges(m_idno, m_idsuffix);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region AddMedicalCharges
        /*================================================
         * Purpose:To Add MedicalCharges Details
         * Return Type:NIL
         * ================================================*/
        public void AddMedicalCharges(string m_tokenno, string m_idno, string m_idsuffix, string m_date, string m_ToWhom,
                                         string m_PeriodFrom, string m_PeriodTo,string m_Amount)
        {
            try
            {
                _objMedicalCharges = new clsMedicalChargesDB();
                // m_tokenno comes first here, before the employee pair, while DeleteMedicalCharges
                // takes it last, so positional callers must follow each signature.
                _objMedicalCharges.AddMedicalCharges(m_tokenno,m_idno,m_idsuffix, m_date, m_ToWhom, m_PeriodFrom, m_PeriodTo,m_Amount);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region DeleteMedicalCharges
        /*================================================
         * Purpose:To Delete MedicalCharges Details
         * Return Type:NIL
         * ================================================*/
        public void DeleteMedicalCharges(string m_idno, string m_idsuffix, string m_tokenno)
        {
            try
            {
                _objMedicalCharges = new clsMedicalChargesDB();
                // Delete receives the employee pair and m_tokenno, not the date, period or amount.
                _objMedicalCharges.DeleteMedicalCharges(m_idno, m_idsuffix, m_tokenno);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        


        public void UpdateMedicalCharge(string m_tokenno, string m_idno, string m_idsuffix, string m_date, string m_ToWhom, string m_PeriodFrom, string m_PeriodTo, string m_Amount)
        {
            try
            {
                _objMedicalCharges = new clsMedicalChargesDB();
                // Takes the same argument list in the same order as AddMedicalCharges. Nothing
                // here checks that m_PeriodFrom precedes m_PeriodTo or that m_Amount is numeric.
                _objMedicalCharges.UpdateMedicalCharge(m_tokenno, m_idno, m_idsuffix, m_date, m_ToWhom, m_PeriodFrom, m_PeriodTo, m_Amount);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #region MedicalBill
        /*================================================
        * Purpose:To Select Medical Bill Details
        * Return Type:SqlDataReader
        * ================================================*/
        public SqlDataReader GetMedicalBill(string tokenno)
        {
            // Without a try block, errors from creating clsMedicalChargesDB or from GetMedicalBill
            // reach the caller with their own type. The caller owns the returned reader and must
            // close it.
            _objMedicalCharges = new clsMedicalChargesDB();
            return _objMedicalCharges.GetMedicalBill(tokenno);
           
        }
        #endregion
    }//End Class  clsMedicalCharges
    #endregion
}
