/*
 * Maintains PersonalDetails data for an employee identified by id number and suffix. It fetches
 * details as a SqlDataReader, inserts a full record in two variants, updates leave balances and
 * reads available leave. Every method builds a new clsdbCommand and parses string inputs into
 * DateTime or Int16 before adding them as typed parameters. It then sets the table and procedure
 * names and executes. The two insert methods differ only in whether @EmpUpto is sent and in the
 * procedure they call, and both prefix error messages with "errordb".
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess.PreAuditDB
{
    
    public class clsPersonaldb
    {
        /// <summary>
        /// Every method overwrites this with a new command before use, so nothing is kept between
        /// calls.
        /// </summary>
        private clsdbCommand _objdbcmd;

        public clsPersonaldb()
        {
        }
        /// <summary>
        /// Hands back the SqlDataReader from clsdbCommand.ExecuteReader for select_PersonalDetails,
        /// whereas AvailableLeave in this class returns a DataTable.
        /// </summary>
        public SqlDataReader SelectPersonalDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "select_PersonalDetails";
                return _objdbcmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// All twenty inputs arrive as strings. Five dates go through Convert.ToDateTime and five
        /// leave counts through Convert.ToInt16, so a single unparseable value aborts the insert
        /// before the procedure runs.
        /// </summary>
        public void AddPersonal(string m_idno, string m_idsuffix, string m_name, string m_desig,
            string m_pay, string m_dob, string m_dcs, string m_dor, string m_doi, string m_perm, string m_upto, string m_dpcode, string m_hometown,
            string m_servicetype, string m_earnedleave, string m_unearnedpersonal, string m_unearnedmedical, string m_halfpayleave, string m_extraordinary, string m_dept)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@EmpName", "varchar", 40, m_name);
                _objdbcmd.CreateParameters("@EmpDesig", "varchar", 30, m_desig);
                _objdbcmd.CreateParameters("@EmpPay", "varchar", 20, m_pay);
                _objdbcmd.CreateParameters("@EmpDob", "date", 8, Convert.ToDateTime(m_dob));
                _objdbcmd.CreateParameters("@EmpDcs", "date", 8, Convert.ToDateTime(m_dcs));
                _objdbcmd.CreateParameters("@EmpDor", "date", 8, Convert.ToDateTime(m_dor));
                _objdbcmd.CreateParameters("@EmpDoi", "date", 8, Convert.ToDateTime(m_doi));
                _objdbcmd.CreateParameters("@EmpPerm", "nvarchar", 1, m_perm);
                _objdbcmd.CreateParameters("@EmpUpto", "date", 8, Convert.ToDateTime(m_upto));
                _objdbcmd.CreateParameters("@Empdpcode", "varchar", 15, m_dpcode);
                _objdbcmd.CreateParameters("@HomeTown", "varchar", 20, m_hometown);
                _objdbcmd.CreateParameters("@ServiceType", "varchar", 1, m_servicetype);
                // Each leave count is parsed as Int16 even though the parameter is declared int,
                // so a value of "40000" exceeds the Int16 maximum of 32767 and throws
                // OverflowException. The same applies to the four counts below.
                _objdbcmd.CreateParameters("@EarnedLeave", "int", 4, Convert.ToInt16(m_earnedleave));
                _objdbcmd.CreateParameters("@UnEarnedPersonal", "int", 4, Convert.ToInt16(m_unearnedpersonal));
                _objdbcmd.CreateParameters("@UnEarnedMedical", "int", 4, Convert.ToInt16(m_unearnedmedical));
                _objdbcmd.CreateParameters("@HalfPayLeave", "int", 4, Convert.ToInt16(m_halfpayleave));
                _objdbcmd.CreateParameters("@ExtraordinaryLeave", "int", 4, Convert.ToInt16(m_extraordinary));
                _objdbcmd.CreateParameters("@Dept", "varchar", 30, m_dept);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "Add_PersonalDetails";
                _objdbcmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The prefix is joined to the original message with no separator, so callers
                // receive text such as "errordb" followed directly by the database's message.
                throw new ApplicationException("errordb" + ex.Message);
            }
        }

        public void AddPersonalWithoutUpto(string m_idno, string m_idsuffix, string m_name, string m_desig,
            string m_pay, string m_dob, string m_dcs, string m_dor, string m_doi, string m_perm,  string m_dpcode, string m_hometown,
            string m_servicetype, string m_earnedleave, string m_unearnedpersonal, string m_unearnedmedical, string m_halfpayleave, string m_extraordinary, string m_dept)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@EmpName", "varchar", 40, m_name);
                _objdbcmd.CreateParameters("@EmpDesig", "varchar", 30, m_desig);
                _objdbcmd.CreateParameters("@EmpPay", "varchar", 20, m_pay);
                _objdbcmd.CreateParameters("@EmpDob", "date", 8, Convert.ToDateTime(m_dob));
                _objdbcmd.CreateParameters("@EmpDcs", "date", 8, Convert.ToDateTime(m_dcs));
                _objdbcmd.CreateParameters("@EmpDor", "date", 8, Convert.ToDateTime(m_dor));
                _objdbcmd.CreateParameters("@EmpDoi", "date", 8, Convert.ToDateTime(m_doi));
                _objdbcmd.CreateParameters("@EmpPerm", "nvarchar", 1, m_perm);
                _objdbcmd.CreateParameters("@Empdpcode", "varchar", 15, m_dpcode);
                _objdbcmd.CreateParameters("@HomeTown", "varchar", 20, m_hometown);
                _objdbcmd.CreateParameters("@ServiceType", "varchar", 1, m_servicetype);
                _objdbcmd.CreateParameters("@EarnedLeave", "int", 4, Convert.ToInt16(m_earnedleave));
                _objdbcmd.CreateParameters("@UnEarnedPersonal", "int", 4, Convert.ToInt16(m_unearnedpersonal));
                _objdbcmd.CreateParameters("@UnEarnedMedical", "int", 4, Convert.ToInt16(m_unearnedmedical));
                _objdbcmd.CreateParameters("@HalfPayLeave", "int", 4, Convert.ToInt16(m_halfpayleave));
                _objdbcmd.CreateParameters("@ExtraordinaryLeave", "int", 4, Convert.ToInt16(m_extraordinary));
                _objdbcmd.CreateParameters("@Dept", "varchar", 30, m_dept);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "Add_PersonalDetailsWithoutUpto";
                _objdbcmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw new ApplicationException("errordb" + ex.Message);
            }
        }

        /// <summary>
        /// Sends the five leave balances for one employee to Update_Leave. Each string is parsed
        /// with Convert.ToInt16, so the same 32767 limit applies as on insert, and a null string is
        /// sent as 0.
        /// </summary>
        public void UpdateEarnedLeave(string m_idno, string m_idsuffix, string m_earned, string m_halfpay,string m_unearnedpersonal,string m_unearnedmedical,string m_extraordinary)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@EarnedLeave", "int", 4, Convert.ToInt16(m_earned));
                _objdbcmd.CreateParameters("@HalfPayLeave", "int", 4, Convert.ToInt16(m_halfpay));
                _objdbcmd.CreateParameters("@UnEarnedPersonal", "int", 4, Convert.ToInt16(m_unearnedpersonal));
                _objdbcmd.CreateParameters("@UnEarnedMedical", "int", 4, Convert.ToInt16(m_unearnedmedical));
                _objdbcmd.CreateParameters("@ExtraordinaryLeave", "int", 4, Convert.ToInt16(m_extraordinary));
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "Update_Leave";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Returns the result of Available_Leave for one employee as a DataTable.
        /// </summary>
        public DataTable AvailableLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "Available_Leave";
                return _objdbcmd.ExecuteQuery("PersonalDetails");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public void Update15Days(string m_idno, string m_idsuffix, int m_earned)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "cahr", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@Earned", "int", 4, m_earned);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "Update15Days";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

    }
    
}
