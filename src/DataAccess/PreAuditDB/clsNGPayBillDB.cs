/*
 * Reads, adds, updates and deletes NGPayBill rows through stored procedures. Rows are identified
 * by BAS, unit, department, DO code and designation together with month and year, and writes and
 * deletes also send a token number. Every method creates a new clsdbCommand, adds its parameters,
 * sets the table and procedure names and executes it; only the select returns data, as a
 * DataTable. Add and Update receive token, year, gross and net already typed, while Select and
 * Delete receive year as a string and parse it with Convert.ToInt32. Any failure is rethrown as
 * ApplicationException carrying just the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsNGPayBillDB
    {
        /// <summary>
        /// Replaced by a new instance at the start of every method, so no parameters are shared
        /// between calls.
        /// </summary>
        private clsdbCommand _objdbcmd;

        public clsNGPayBillDB()
        {
        }

        /// <summary>
        /// Year is the only parsed input. A null year converts to 0, and a non-numeric one such as
        /// "20x3" throws FormatException before the query runs, which then surfaces as
        /// ApplicationException.
        /// </summary>
        public DataTable SelectNGPayBill(string bas, string unit, string dep, string docode, string desig, string month, string year)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@BAS", "char", 10, bas);
                _objdbcmd.CreateParameters("@Unit", "char", 10, unit);
                _objdbcmd.CreateParameters("@Dep", "nchar", 5, dep);
                _objdbcmd.CreateParameters("@DOCode", "nchar", 5, docode);
                _objdbcmd.CreateParameters("@Desig", "nchar", 10, desig);
                _objdbcmd.CreateParameters("@Month", "varchar", 10, month);
                _objdbcmd.CreateParameters("@Year", "int", 5, Convert.ToInt32(year));
                _objdbcmd.TableName = "NGPayBill";
                _objdbcmd.ProcedureName = "select_NGPayBill";
                return _objdbcmd.ExecuteQuery("NGPayBill");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Inserts one pay bill through Add_NGPayBill. Token, year, gross and net are already
        /// typed, so no Convert step can fail here, and errors can only come from clsdbCommand or
        /// the database.
        /// </summary>
        public void AddNGPayBill(string bas, string unit, string dep, string docode, string desig, long tokenno, string month, int year, decimal gross,
            decimal net, string slo)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@BAS", "char", 10, bas);
                _objdbcmd.CreateParameters("@Unit", "char", 10, unit);
                _objdbcmd.CreateParameters("@Dep", "nchar", 5, dep);
                _objdbcmd.CreateParameters("@DOCode", "nchar", 5, docode);
                _objdbcmd.CreateParameters("@Desig", "nchar", 10, desig);
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, tokenno);
                _objdbcmd.CreateParameters("@Month", "varchar", 10, month);
                _objdbcmd.CreateParameters("@Year", "int", 10, year);
                _objdbcmd.CreateParameters("@Gross", "decimal", 8, gross);
                _objdbcmd.CreateParameters("@Net", "decimal", 8, net);
                _objdbcmd.CreateParameters("@SLO", "char", 25, slo);
                _objdbcmd.TableName = "NGPayBill";
                _objdbcmd.ProcedureName = "Add_NGPayBill";
                _objdbcmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Sends the same eleven parameters as AddNGPayBill, in the same order, to
        /// Update_NGPayBill. Which of them locate the row and which are changed is left to that
        /// procedure.
        /// </summary>
        public void UpdateNGPayBill(string bas, string unit, string dep, string docode, string desig, long tokenno, string month, int year, decimal gross, decimal net, string slo)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@BAS", "char", 10, bas);
                _objdbcmd.CreateParameters("@Unit", "char", 10, unit);
                _objdbcmd.CreateParameters("@Dep", "nchar", 5, dep);
                _objdbcmd.CreateParameters("@DOCode", "nchar", 5, docode);
                _objdbcmd.CreateParameters("@Desig", "nchar", 10, desig);
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 20, tokenno);
                _objdbcmd.CreateParameters("@Month", "varchar", 10, month);
                _objdbcmd.CreateParameters("@Year", "int", 10, year);
                _objdbcmd.CreateParameters("@Gross", "decimal", 8, gross);
                _objdbcmd.CreateParameters("@Net", "decimal", 8, net);
                _objdbcmd.CreateParameters("@SLO", "char", 25, slo);
                _objdbcmd.TableName = "NGPayBill";
                _objdbcmd.ProcedureName = "Update_NGPayBill";
                _objdbcmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Deletes through Del_NGPayBill using the identifying fields plus the token. Unlike
        /// AddNGPayBill, year arrives here as a string and is parsed, and the token is the last
        /// argument rather than the sixth.
        /// </summary>
        public void DeleteNGPayBill(string bas, string unit, string dep, string docode, string desig, string month, string year,long tokenno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@BAS", "char", 10, bas);
                _objdbcmd.CreateParameters("@Unit", "char", 10, unit);
                _objdbcmd.CreateParameters("@Dep", "nchar", 5, dep);
                _objdbcmd.CreateParameters("@DOCode", "nchar", 5, docode);
                _objdbcmd.CreateParameters("@Desig", "nchar", 10, desig);
                _objdbcmd.CreateParameters("@Month", "varchar", 10, month);
                _objdbcmd.CreateParameters("@Year", "int", 5, Convert.ToInt32(year));
                _objdbcmd.CreateParameters("@Tokenno", "long", 15, tokenno);
                _objdbcmd.TableName = "NGPayBill";
                _objdbcmd.ProcedureName = "Del_NGPayBill";
                _objdbcmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        
    }
}
