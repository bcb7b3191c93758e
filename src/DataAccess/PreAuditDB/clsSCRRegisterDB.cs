/*
 * Lists, adds and deletes SCR register entries through stored procedures, with a new clsdbCommand
 * created on each call. The select takes no filter and returns whatever select_SCRRegister yields
 * as a DataTable. Adding parses its string inputs into Int64, DateTime and decimal first, and
 * deleting needs only the token number. Failures reach callers as ApplicationException with the
 * original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsSCRRegisterDB
    {
        private clsdbCommand _objdbcmd;

        public clsSCRRegisterDB()
        {
        }

        /// <summary>
        /// ClearParameters is still called even though no parameters follow, so the procedure runs
        /// without arguments.
        /// </summary>
        public DataTable SelectSCRRegister()
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.TableName = "SCRRegister";
                _objdbcmd.ProcedureName = "select_SCRRegister";
                return _objdbcmd.ExecuteQuery("SCRRegister");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Values are parsed in argument order as each parameter is created. For example, a paid
        /// amount of "n/a" throws FormatException at that point and the insert procedure is never
        /// called.
        /// </summary>
        public void AddSCRRegister(string tokenno, string billdate, string gono, string godate, string sanctamt, string paidamt, string subject)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, Convert.ToInt64(tokenno));
                _objdbcmd.CreateParameters("@BillPresentedDate", "date", 8, Convert.ToDateTime(billdate));
                _objdbcmd.CreateParameters("@GONO", "nchar", 10, gono);
                _objdbcmd.CreateParameters("@GODate", "date", 8, Convert.ToDateTime(godate));
                _objdbcmd.CreateParameters("@SanctionAmount", "decimal", 9,Convert.ToDecimal(sanctamt));
                _objdbcmd.CreateParameters("@PaidAmount", "decimal", 9,Convert.ToDecimal(paidamt));
                _objdbcmd.CreateParameters("@Subject", "varchar",150,subject);
                _objdbcmd.TableName = "SCRRegister";
                _objdbcmd.ProcedureName = "Add_SCRRegister";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Removes entries by token alone. Int64 parsing allows surrounding whitespace, so " 15 "
        /// becomes 15.
        /// </summary>
        public void DeleteSCRRegister(string tokenno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, Convert.ToInt64(tokenno));
                _objdbcmd.TableName = "SCRRegister";
                _objdbcmd.ProcedureName = "Del_SCRRegister";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

    }
}
