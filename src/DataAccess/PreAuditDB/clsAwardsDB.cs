/*
 * Lists, adds and deletes award records in Prizes_Awards through stored procedures, creating a new
 * clsdbCommand on each call. The add method converts the token, date and amount text before it
 * builds the parameters, so bad input fails before the database is reached. Every failure comes
 * back as an ApplicationException that carries only the message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsAwardsDB
    {
        private clsdbCommand _objdbcmd;
        public clsAwardsDB() { }
        public DataTable SelectAwards()
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                _objdbcmd.TableName = "Prizes_Awards";
                _objdbcmd.ProcedureName = "select_Awards";
                // With no parameters, select_Awards returns its whole result as a table named
                // Prizes_Awards.
                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public void AddAwards(string tokenno, string Name, string m_date, string Desig, string depart, string Award, string amount)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                // Non-numeric text throws FormatException, and a null string gives 0, which then
                // goes to Add_Awards as token 0.
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(tokenno));
                _objdbcmd.CreateParameters("@Name", "varchar", 30, Name);
                _objdbcmd.CreateParameters("@Date", "date", 8, Convert.ToDateTime(m_date));
                _objdbcmd.CreateParameters("@Designation", "varchar", 30, Desig);
                _objdbcmd.CreateParameters("@Department", "char", 10, depart);
                _objdbcmd.CreateParameters("@AwardType", "char", 10, Award);
                // Parsed with the current culture, so 1,500.50 reads as 1500.5 where the comma is
                // the group separator.
                _objdbcmd.CreateParameters("@Amount", "decimal", 8, Convert.ToDecimal(amount));
                _objdbcmd.TableName = "Prizes_Awards";
                _objdbcmd.ProcedureName = "Add_Awards";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public void DeleteAwards(string m_tokenno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();
                // Token text is converted the same way as in AddAwards.
                _objdbcmd.CreateParameters("@TokenNo", "bigint", 10, Convert.ToInt64(m_tokenno));
                _objdbcmd.TableName = "Prizes_Awards";
                _objdbcmd.ProcedureName = "Del_Awards";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

    }
}
