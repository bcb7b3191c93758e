/*
 * Reads, adds and deletes loan and advance records for an employee through select_Loans, Add_Loans
 * and Del_Loans. Each method builds a new clsdbCommand and converts its string inputs to the
 * parameter types itself. Any failure is rethrown as ApplicationException carrying only the
 * message.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsLoansDB
    {
        #region DataMembers

        /// <summary>
        /// Replaced at the start of every call, so nothing is kept between calls and the empty
        /// constructor needs no setup.
        /// </summary>
        private clsdbCommand _objdbcmd;

        #endregion DataMembers

        #region Constructor

        public clsLoansDB()
        {
        }

        #endregion Constructor

        #region public Methods

        /// <summary>
        /// Returns the loan rows for one employee id number and suffix.
        /// </summary>
        public DataTable SelectLoans(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);

                _objdbcmd.TableName = "LoansAndAdvances";
                _objdbcmd.ProcedureName = "select_Loans";

                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Adds a loan record. The sanction number is parsed as Int32 here, as it is when
        /// deleting through DeleteLoans.
        /// </summary>
        public void AddLoans(string m_idno, string m_idsuffix, string m_nature, string m_serialno,
                             string m_sanctioned, string m_recovered, string m_installments,
                             string m_loancode, string m_commencement, string m_order)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@NatureOfLoan", "char", 15, m_nature);
                // Convert.ToInt32 sends "0042" as 42 and a null string as 0; non-numeric text
                // raises FormatException.
                _objdbcmd.CreateParameters("@SanctionOrderNo", "int", 10, Convert.ToInt32(m_serialno));
                // Convert.ToDecimal reads the amounts under the current culture, which sets the
                // decimal separator it expects; a null string becomes 0.
                _objdbcmd.CreateParameters("@TotalAmountSanctioned", "decimal", 9, Convert.ToDecimal(m_sanctioned));
                _objdbcmd.CreateParameters("@AmountOfRecovery", "decimal", 9, Convert.ToDecimal(m_recovered));
                // Installments go through Int16, so "40000" raises OverflowException even though
                // the parameter is declared int.
                _objdbcmd.CreateParameters("@NoOfInstallments", "int", 4, Convert.ToInt16(m_installments));
                _objdbcmd.CreateParameters("@LoanCode", "nvarchar", 15, m_loancode);
                // The commencement value is sent as a char string of size 10 without date parsing,
                // unlike the order date on the next line.
                _objdbcmd.CreateParameters("@CommencementOfRecovery", "char", 10, m_commencement);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_order));

                _objdbcmd.TableName = "LoansAndAdvances";
                _objdbcmd.ProcedureName = "Add_Loans";


                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// A loan is identified by id number, suffix, nature and sanction number together. The
        /// sanction number parameter declares size 4 here, compared with 10 in AddLoans.
        /// </summary>
        public void DeleteLoans(string m_idno, string m_idsuffix, string m_nature, string m_serialno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@NatureOfLoan", "char", 15, m_nature);
                _objdbcmd.CreateParameters("@SanctionOrderNo", "int", 4, Convert.ToInt32(m_serialno));

                _objdbcmd.TableName = "LoansAndAdvances";
                _objdbcmd.ProcedureName = "Del_Loans";


                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion public Methods
    }
}
