/*
 * Reads, adds and deletes pleader rows for a case through four stored procedures. SelectPleaders
 * returns a DataTable, and GetPleadersDetails returns an open reader. Each method builds a new
 * clsdbCommand, clears its parameters, binds typed values, sets the table and procedure names, and
 * then executes. Token, date and amount strings are converted in .NET before binding, so text that
 * does not parse fails before any procedure runs. Every failure reaches the caller as an
 * ApplicationException that carries only the original message.
 */
using System;
using bravoDor.DataAccess.PreAuditDB;
using System.Data;
namespace bravoDor.DataAccess.PreAuditDB
{
    public class PleadersDB
    {
        /// <summary>
        /// Replaced by a fresh command at the start of every method, so no parameters carry over
        /// between calls on one instance.
        /// </summary>
        clsdbCommand _objdbcmd;

        public PleadersDB()
        {
        }
        public DataTable SelectPleaders(string CaseNo, string Subject)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                // CaseNo is bound as char(20) and Subject as varchar(50); together they are the
                // filter handed to Select_PleadersDetail.
                _objdbcmd.CreateParameters("@CaseNo", "char", 20, CaseNo);
                _objdbcmd.CreateParameters("@Subject", "varchar", 50, Subject);
                _objdbcmd.TableName = "Pleaders";
                _objdbcmd.ProcedureName = "Select_PleadersDetail";
                return _objdbcmd.ExecuteQuery("Pleaders");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }


        }
        public void AddPleaders(string CaseNo, string TokenNo, string date, string Amount, string Subject)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@CaseNo", "char", 20, CaseNo);
                // Convert.ToInt64 turns a null TokenNo into 0 but throws FormatException on text
                // such as "12a"; the catch rewraps that as an ApplicationException.
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(TokenNo));
                // Convert.ToDateTime parses in the current culture's format, and Convert.ToDecimal
                // on the next line does the same, so the caller's text must match that culture.
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(date));
                _objdbcmd.CreateParameters("@Amount", "decimal", 8, Convert.ToDecimal(Amount));
                _objdbcmd.CreateParameters("@Subject", "varchar", 50, Subject);
                _objdbcmd.TableName = "Pleaders";
                _objdbcmd.ProcedureName = "Add_Pleaders";
                _objdbcmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }


        }
        public void DeletePleaders(string CaseNo, string TokenNo, string subject)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@CaseNo", "char", 20, CaseNo);
                _objdbcmd.CreateParameters("@TokenNo", "Bigint", 10, Convert.ToInt64(TokenNo));
                _objdbcmd.CreateParameters("@Subject", "varchar", 50, subject);
                _objdbcmd.TableName = "Pleaders";
                _objdbcmd.ProcedureName = "Del_Pleaders";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        public System.Data.SqlClient.SqlDataReader GetPleadersDetails(string CaseNo)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@CaseNo", "char", 20, CaseNo);
                _objdbcmd.TableName = "Pleaders";
                _objdbcmd.ProcedureName = "Get_PleadersDetail";
                // The reader goes back to the caller still open; the caller must read it and close
                // it.
                return _objdbcmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
    }
}
