/*
 * Stores and reads medical charge records through stored procedures, and fetches a medical bill
 * through a separate helper. Each clsdbCommand-based method builds a fresh command, adds named and
 * typed parameters, sets a table and procedure name, and runs it. On the way it converts string
 * inputs to numbers, dates and decimals. In those methods, conversion or database failures reach
 * the caller as an ApplicationException holding only the original message, while GetMedicalBill
 * keeps the original as the inner exception. No parameters persist between calls, because the
 * field is replaced at the start of every clsdbCommand-based method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsMedicalChargesDB
    {
        /// <summary>
        /// Each clsdbCommand-based method replaces this with a new command object before adding
        /// parameters, so parameters from an earlier call are not reused.
        /// </summary>
        private clsdbCommand _objdbcmd;
        public clsMedicalChargesDB()
        {

        }

        /// <summary>
        /// Returns the result of Select_MedicalCharges for one id number and suffix as a DataTable.
        /// The id is sent as char of size 10 and the suffix as char of size 6.
        /// </summary>
        public DataTable SelectMedicalCharges(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@GpfNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@GpfSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "MedicalCharges";
                _objdbcmd.ProcedureName = "Select_MedicalCharges";
                return _objdbcmd.ExecuteQuery("MedicalCharges");
            }
            catch (Exception ex)
            {
                // Only the message text is kept, so a caller catching by type sees
                // ApplicationException whatever actually failed, including a Convert parse error.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Every input arrives as a string and is parsed with the current culture before the
        /// procedure runs. For example, a token of "0042" becomes 42, while an amount of "12x"
        /// throws FormatException, which is rethrown as ApplicationException before anything
        /// reaches the database.
        /// </summary>
        public void AddMedicalCharges(string m_tokenno,string m_idno, string m_idsuffix,string m_date,string m_ToWhom,string m_PeriodFrom,string m_PeriodTo, string m_Amount)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(m_tokenno));
                _objdbcmd.CreateParameters("@GpfNo", "nvarchar", 10, m_idno);
                _objdbcmd.CreateParameters("@GpfSuffix", "char", 6, m_idsuffix);
                // A null string converts to DateTime.MinValue rather than throwing, so a missing
                // date is sent as that value, and the same holds for both period dates.
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_date));
                _objdbcmd.CreateParameters("@ToWhom", "varchar", 20, m_ToWhom);
                _objdbcmd.CreateParameters("@PeriodFrom", "date", 8, Convert.ToDateTime(m_PeriodFrom));
                _objdbcmd.CreateParameters("@PeriodTo", "date", 8, Convert.ToDateTime(m_PeriodTo));
                _objdbcmd.CreateParameters("@Amount", "decimal", 8, Convert.ToDecimal(m_Amount));
                _objdbcmd.TableName = "MedicalCharges";
                _objdbcmd.ProcedureName = "Add_MedicalCharges";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Selects the row to remove by id number, suffix and token together, with the token parsed
        /// as Int64 and sent as bigint.
        /// </summary>
        public void DeleteMedicalCharges(string m_idno, string m_idsuffix, string m_tokenno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@GpfNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@GpfSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(m_tokenno));
                _objdbcmd.TableName = "MedicalCharges";
                _objdbcmd.ProcedureName = "Del_MedicalCharges";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Takes the same inputs and does the same conversions as AddMedicalCharges, but runs
        /// UpdateMedicalCharges and declares the three date parameters as datetime.
        /// </summary>
        public void UpdateMedicalCharge(string m_tokenno, string m_idno, string m_idsuffix, string m_date, string m_ToWhom, string m_PeriodFrom, string m_PeriodTo, string m_Amount)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                // Parsed as Int64 to match the bigint parameter.
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(m_tokenno));
                _objdbcmd.CreateParameters("@GpfNo", "nvarchar", 10, m_idno);
                _objdbcmd.CreateParameters("@GpfSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Date", "datetime", 8, Convert.ToDateTime(m_date));
                _objdbcmd.CreateParameters("@ToWhom", "varchar", 20, m_ToWhom);
                _objdbcmd.CreateParameters("@PeriodFrom", "datetime", 8, Convert.ToDateTime(m_PeriodFrom));
                _objdbcmd.CreateParameters("@PeriodTo", "datetime", 8, Convert.ToDateTime(m_PeriodTo));
                _objdbcmd.CreateParameters("@Amount", "decimal", 8, Convert.ToDecimal(m_Amount));
                _objdbcmd.TableName = "MedicalCharges";
                _objdbcmd.ProcedureName = "UpdateMedicalCharges";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Bypasses clsdbCommand: the token string becomes the value of a BigInt input parameter of
        /// size 20 built by ModHelper, and SqlHelper runs Get_MedicalBill as a stored procedure.
        /// The SqlDataReader it produces is handed straight back to the caller.
        /// </summary>
        public SqlDataReader GetMedicalBill(string tokenno)
        {
            try
            {
                SqlParameter[] parameter =
                {
                    ModHelper.CreateParameter("@tokenno",SqlDbType.BigInt,20,ParameterDirection.Input,tokenno)
                };
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "Get_MedicalBill", parameter);
            }
            catch (Exception ex)
            {
                // The failure is rethrown with the original exception kept as the inner exception.
                throw new Exception(ex.Message, ex);
            }
            return null;
        }
    }
}
