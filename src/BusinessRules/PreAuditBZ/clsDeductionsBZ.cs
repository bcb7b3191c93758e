/*
 * Forwards deduction inserts, reads, updates and deletes to clsDeductionsDB, creating a new
 * clsDeductionsDB in each method and passing the arguments in the order received. Each method
 * takes the employee pair m_idno and m_idsuffix together with a deduction date and m_mcno. There
 * are two insert variants: one carries a guide letter reference as its last argument and one omits
 * it; otherwise their arguments match. Errors come back as an ApplicationException with only the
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
    #region Deductions
    public class clsDeductionsBZ
    {
        #region *Declarations*
        /// <summary>
        /// Overwritten at the start of each method, so it only reflects the most recent call.
        /// </summary>
        clsDeductionsDB _objDeductions;
        #endregion
        #region
        /*================================================
         * Purpose:To Create clsDeductionsBZ
         * Return Type:NIL
         * ================================================*/
        public clsDeductionsBZ()
        {
        }
        #endregion
        #region Add_Deductions
        /*================================================
         * Purpose:To Add Deductions Details
         * Return Type:NIL
         * ================================================*/
        public void Add_Deductions(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno,
                                   string m_deductioncode, string m_serialno, long m_tokenno, string m_tokendate,
                                   string m_paymode, decimal m_amount, string m_reason, int m_noofdays, string m_guideletterreference)
        {
            try
            {
                _objDeductions = new clsDeductionsDB();
                // m_tokenno is a long here, m_amount a decimal and m_noofdays an int, so the
                // caller must convert any text input before calling. A failed conversion therefore
                // happens on the caller's side, outside this try block.
                _objDeductions.Add_Deductions(m_idno, m_idsuffix, m_deducdate, m_mcno, m_deductioncode, m_serialno, m_tokenno, m_tokendate, m_paymode, m_amount, m_reason, m_noofdays, m_guideletterreference);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

        #region Add_DeductionsWithoutGLR
        /*================================================
         * Purpose:To Add Deductions Details
         * Return Type:NIL
         * ================================================*/
        public void Add_DeductionsWithoutGLR(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno,
                                   string m_deductioncode, string m_serialno, long m_tokenno, string m_tokendate,
                                   string m_paymode, decimal m_amount, string m_reason, int m_noofdays)
        {
            try
            {
                _objDeductions = new clsDeductionsDB();
                // Use this variant when there is no guide letter reference; that value is simply
                // not sent to the data layer.
                _objDeductions.Add_DeductionsWithoutGLR(m_idno, m_idsuffix, m_deducdate, m_mcno, m_deductioncode, m_serialno, m_tokenno, m_tokendate, m_paymode, m_amount, m_reason, m_noofdays);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

        #region SelectDeductions
        /*================================================
         * Purpose:To Select_Deductions Details
         * Return Type:DataTable
         * ================================================*/
        public DataTable  SelectDeductions(string m_idno, string m_idsuffix, string m_deductiondate, string m_mcno)
        {
            try
            {
                _objDeductions = new clsDeductionsDB();
                // The lookup takes the four shared values but no deduction code.
                return _objDeductions.SelectDeductions(m_idno, m_idsuffix, m_deductiondate, m_mcno);
               

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region Del_Deductions
        /*================================================
         * Purpose:To Delete Deductions Details
         * Return Type:NIL
         * ================================================*/
        public void Del_Deductions(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno, string m_deduccode)
        {
            try
            {
                _objDeductions = new clsDeductionsDB();
                // Delete adds m_deduccode to the four shared values.
                _objDeductions.Del_Deductions(m_idno, m_idsuffix, m_deducdate, m_mcno, m_deduccode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Update_Deductions
        /*================================================
         * Purpose:To Update Deductions Details
         * Return Type:NIL
         * ================================================*/
        public void Update_Deductions(string m_idno, string m_idsuffix, string m_deducdate, string m_mcno,
                                   string m_deductioncode, string m_serialno, string m_tokenno, string m_tokendate,
                                   string m_paymode, decimal m_amount, string m_reason)
        {
            try
            {
                _objDeductions = new clsDeductionsDB();
                // Update takes m_tokenno as a string, unlike the long used by both insert methods.
                // It does not take m_noofdays or the guide letter reference, so those values are
                // not passed through this path.
                _objDeductions.Update_Deductions(m_idno, m_idsuffix, m_deducdate, m_mcno, m_deductioncode, m_serialno, m_tokenno, m_tokendate, m_paymode, m_amount, m_reason);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

    }//End Class clsDeductionsBZ
    #endregion
}
