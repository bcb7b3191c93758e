/*
 * Forwards reads and writes of an employee's personal and leave-balance details to clsPersonaldb,
 * keyed by the pair m_idno and m_idsuffix. Every method creates a new clsPersonaldb, stores it in
 * the shared field and passes its arguments in order without conversion. There are two insert
 * paths, one with m_upto and one without it, and two update paths that touch leave values.
 * Failures come back as an ApplicationException: the insert methods prefix the message, while the
 * others keep it unchanged.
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
    public class clsPersonal
    {
        /// <summary>
        /// Overwritten at the start of every method, so it only refers to the object created by the
        /// latest call.
        /// </summary>
        clsPersonaldb _objpersonal;

        public clsPersonal()
        {

        }

        #region SelectPersonalDetails

        /*================================================
         * Purpose:To Select Person_ALDetails
         * Return Type:SqlDataReader
         * ================================================*/
        public SqlDataReader GetPersonalDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                _objpersonal = new clsPersonaldb();
                // Calls SelectPersonalDetails and returns its open reader, which the caller must
                // read and close. Errors raised while reading happen outside this try block, so
                // they are not wrapped.
                return _objpersonal.SelectPersonalDetails(m_idno, m_idsuffix);

               

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }


        }
        #endregion

        #region AddPersonalDetails
        /*================================================
         * Purpose:To Add Personal Details
         * Return Type:NIl
         * ================================================*/
        public void AddPersonalDetails(string m_idno, string m_idsuffix, string m_name, string m_desig, string m_pay,
                                     string m_dob, string m_dcs, string m_dor, string m_doi, string m_perm, 
                                     string m_upto, string m_dpcode, string m_hometown, string m_servicetype,string m_earnedleave, 
                                     string m_unearnedpersonal, string m_unearnedmedical, string m_halfpayleave, 
                                     string m_extraordinary,string m_dept)
        {
            try
            {
                _objpersonal = new clsPersonaldb();
                // The twenty string values, dates, pay and leave balances included, are forwarded
                // in the order received; nothing here parses or validates them.
                _objpersonal.AddPersonal(m_idno, m_idsuffix, m_name, m_desig, m_pay, m_dob, m_dcs, m_dor, m_doi, 
                                          m_perm, m_upto, m_dpcode, m_hometown, m_servicetype,m_earnedleave, m_unearnedpersonal, 
                                          m_unearnedmedical, m_halfpayleave, m_extraordinary,m_dept);
            }
            catch (Exception ex)
            {
                // The prefix is joined with no space, so a message "Invalid column" comes out as
                // "ErrorbzInvalid column".
                throw new ApplicationException("Errorbz" + ex.Message);
            }

        }
        #endregion

        #region AddPersonalDetailsWithoutupto
        /*================================================
         * Purpose:To Add Personal Details
         * Return Type:NIl
         * ================================================*/
        public void AddPersonalDetailsWithoutUpto(string m_idno, string m_idsuffix, string m_name, string m_desig, string m_pay,
                                     string m_dob, string m_dcs, string m_dor, string m_doi, string m_perm,
                                     string m_dpcode, string m_hometown, string m_servicetype, string m_earnedleave,
                                     string m_unearnedpersonal, string m_unearnedmedical, string m_halfpayleave,
                                     string m_extraordinary, string m_dept)
        {
            try
            {
                _objpersonal = new clsPersonaldb();
                // Makes the same call as AddPersonalDetails with m_upto left out, nineteen values
                // in all; use this when there is no upto value to send.
                _objpersonal.AddPersonalWithoutUpto(m_idno, m_idsuffix, m_name, m_desig, m_pay, m_dob, m_dcs, m_dor, m_doi,
                                          m_perm, m_dpcode, m_hometown, m_servicetype, m_earnedleave, m_unearnedpersonal,
                                          m_unearnedmedical, m_halfpayleave, m_extraordinary, m_dept);
            }
            catch (Exception ex)
            {
                // Applies the same prefix rule as AddPersonalDetails.
                throw new ApplicationException("Errorbz" + ex.Message);
            }

        }
        #endregion

        #region UpdateEarnedLeave
        /*================================================
         * Purpose:To Update Earned Leave
         * Return Type:NIL
         * ================================================*/
        public void UpdateEarnedLeave(string m_idno, string m_idsuffix, string m_earned, string m_halfpay,
                                     string m_unearnedpersonal, string m_unearnedmedical, string m_extraordinary)
        {
            try
            {
                _objpersonal = new clsPersonaldb();
                // Sends the five leave values as strings in the order earned, half pay, unearned
                // personal, unearned medical, extraordinary. This differs from the insert methods,
                // where half pay comes after both unearned values.
                _objpersonal.UpdateEarnedLeave(m_idno, m_idsuffix, m_earned, m_halfpay, m_unearnedpersonal, m_unearnedmedical, m_extraordinary);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region AvailableLeave
        /*================================================
         * Purpose:To find availled Leave
         * Return Type:DataTable
         * ================================================*/
        public DataTable AvailableLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objpersonal = new clsPersonaldb();
                // Returns the data layer's table unchanged for the employee pair.
                return _objpersonal.AvailableLeave(m_idno, m_idsuffix);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region Update15DaysLeave
        /*================================================
         * Purpose:To Update 15Days Leave
         * Return Type:NIL
         * ================================================*/
        public void Update15Days(string m_idno, string m_idsuffix, int m_earned)
        {
            try
            {
                _objpersonal = new clsPersonaldb();
                // Takes m_earned as an int, unlike the string leave values in UpdateEarnedLeave,
                // and sends only that one value with the employee pair.
                _objpersonal.Update15Days(m_idno, m_idsuffix, m_earned);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }
}
