/*
 * Writes two fixed-width text reports for a chosen month and year, listing the rows
 * CommonBZ.GetDuplicateNameACNo returns for type "N" and for type "A" under the session's TOCode.
 * btnSearch_Click runs GetDuplicateNameACNo once per type, and each run overwrites its own file
 * under AGReports. It then points the two hidden links at those files and shows them.
 * Session["TOCode"] must be set or the click throws.
 */
using System;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data;
using System.Text;
using System.IO;

namespace bravoDor.WebUI.Admin
{
    public partial class DuplicateEmployeeAcnoDetails : System.Web.UI.Page
    {
        CommonBZ clsRBI = new CommonBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Hidden until a search has written the files they point to.
                lnkEmployeeReport.Visible = false;
                lnkAccountNoDetails.Visible = false;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Index 0 of each list counts as no choice, so a month and a year beyond the first
            // entry are both required.
            if (drpMonth.SelectedIndex > 0 && drpYear.SelectedIndex > 0)
            {
                GetDuplicateNameACNo(Convert.ToInt16(drpMonth.SelectedValue), Convert.ToInt16(drpYear.SelectedValue), "N", Session["TOCode"].ToString());
                GetDuplicateNameACNo(Convert.ToInt16(drpMonth.SelectedValue), Convert.ToInt16(drpYear.SelectedValue), "A", Session["TOCode"].ToString());
                // These names must match the ones GetDuplicateNameACNo writes; there is one file
                // per TOCode value, so each run replaces the earlier report for that value.
                lnkEmployeeReport.NavigateUrl = @"../AGReports/DuplicateEmployee-" + Session["TOCode"].ToString() + ".txt";
                lnkAccountNoDetails.NavigateUrl = @"../AGReports/DuplicateAccountNo-" + Session["TOCode"].ToString() + ".txt";
                lnkEmployeeReport.Visible = true;
                lnkAccountNoDetails.Visible = true;
                MessageAlert("File Created Successfully....");
            }
            else
            {
                MessageAlert("select month & year....");
            }
        }

        private void GetDuplicateNameACNo(int Month, int Year, string Type, string TOCode)
        {
            StringBuilder oSBReport = new StringBuilder();
            DataTable dtMain = clsRBI.GetDuplicateNameACNo(Month, Year, Type, TOCode, "");
            #region Name List
            oSBReport.Append("\r\n");
            if (Type == "N")
            {
                // The title is longer than 12 characters, so PadLeft(12) leaves it as is; {0,48}
                // right-aligns it in 48 characters and {1,-20} left-aligns the month-year text
                // after it.
                oSBReport.Append(string.Format("{0,48}{1,-20}{2,20}"
                , ("Duplicate Name List in the month of").PadLeft(12, ' '), " " + drpMonth.SelectedItem.Text + "-" + drpYear.SelectedItem.Text, "Page No.   1 "));
            }
            else
            {
                oSBReport.Append(string.Format("{0,48}{1,-20}{2,20}"
                , ("Duplicate A/C No List in the month of").PadLeft(12, ' '), " " + drpMonth.SelectedItem.Text + "-" + drpYear.SelectedItem.Text, "Page No.   1 "));
            }
            oSBReport.Append("\r\n" + "-".PadLeft(125, '-'));
            oSBReport.Append("\r\n");
            // Column widths 5,1,40,1,15,1,13,1,9,1,15,1,10,1,7 sum to 121 characters, and negative
            // widths left-align. Values wider than a column are not cut, so they shift the rest of
            // that line. The row format below must stay identical for the columns to line up.
            oSBReport.Append(string.Format("{0,5}{1,1}{2,-40}{3,1}{4,-15}{5,1}{6,13}{7,1}{8,9}{9,1}{10,-15}{11,1}{12,10}{13,1}{14,7}"
                        , "DoCod", "|", "NAME", "|", "Bill Desc.", "|", "Amount", "|", "Bank Code", "|", "Account No", "|", "Set-Date", "|", "Token No"));
            oSBReport.Append("\r\n" + "-".PadLeft(125, '-'));
            oSBReport.Append("\r\n");
            // With no rows the file still gets the title and the column header.
            if (dtMain.Rows.Count >= 1)
            {
                foreach (DataRow dtrow in dtMain.Rows)
                {
                    oSBReport.Append(string.Format("{0,5}{1,1}{2,-40}{3,1}{4,-15}{5,1}{6,13}{7,1}{8,9}{9,1}{10,-15}{11,1}{12,10}{13,1}{14,7}"
                        , dtrow["docode"].ToString(), "|", dtrow["NAME"].ToString(), "|", dtrow["BillDesc"].ToString(), "|", dtrow["ECSNET"].ToString(),
                        "|", dtrow["BANKCODE"].ToString(), "|", dtrow["ACCTNO"].ToString(), "|", dtrow["setdate"].ToString(), "|", dtrow["tokenno"].ToString()));
                    oSBReport.Append("\r\n");
                }
            }

            
            string filePath = "";
            if (Type == "N")
            {
                filePath = Server.MapPath("../AGReports/") + "DuplicateEmployee-" + Session["TOCode"].ToString() + ".txt";
            }
            else
            {
                filePath = Server.MapPath("../AGReports/") + "DuplicateAccountNo-" + Session["TOCode"].ToString() + ".txt";
            }
            // Removing the old file first means the report holds only this run's rows.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            StreamWriter sw = File.CreateText(filePath);
            sw.Write(oSBReport.ToString());
            sw.Close();
            #endregion
        }
        private void MessageAlert(string Message)
        {
            // Single quotes become double quotes so the message cannot close the JavaScript string
            // literal; the key "change" means only the first such script per request is
            // registered.
            Message = Message.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(Message);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }
    }
}
