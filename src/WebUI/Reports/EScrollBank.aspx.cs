/*
 * Builds an e-scroll report of gross amounts by date for one bank or all banks, a date range and
 * the session office. The report is saved as a text file that the user can download. The Go button
 * loads rows into dtdata, and GenerateEScrollReport turns them into text grouped by bank name,
 * with page heads and per-bank totals. The handler then writes that text to a file under
 * TextReports, and the download button rebuilds the same name and redirects to it. The page object
 * is created per request, so the builder, counters and table start empty on each click.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;
using System.Text;
using System.IO;

namespace bravoDor.WebUI.Reports
{
    public class EScrollBank : System.Web.UI.Page
    {
        private string m_rptText;
        #region Private Member Variables
        DataTable dtdata = new DataTable();
        SqlDataReader drdata;
        private CounterBZ counBz = new CounterBZ();
        private int lineCount = 0;
        private long pageNo;
        private string m_title;
        private string m_subtitle;
        private string m_rptcolhead;
        private StreamWriter writer;
        StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Width of every dash rule in the report.
        /// </summary>
        int lineLength = 100;
        /// <summary>
        /// File-name prefix shared by the Go and download handlers.
        /// </summary>
        private string fname = "EScroll ";
        #endregion
        protected HtmlForm form1;
        protected StripHeader StripHeader1;
        protected Label lblFormTitle;
        protected TextBox txtfromdate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txttodate;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected Label lblBank;
        protected DropDownList DDLBank;
        protected Button btngo;
        protected Button cmdImport;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        #region event Handlers
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                LoadBank();
            }


        }
        public void LoadBank()
        {

            DataTable dt = new DataTable();
            SqlDataReader rdr = counBz.getbankname();
            dt.Load(rdr);
            DDLBank.DataSource = dt;
            DDLBank.DataTextField = "BankName";
            DDLBank.DataValueField = "BanKCode";
            DDLBank.DataBind();
            // "ALL" is inserted as both text and value at the top of the list, so it is the first
            // choice and can be passed to the query as the bank value.
            DDLBank.Items.Insert(0, "ALL");

        }
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder stb = new StringBuilder();

            stb.Append("<script language='JavaScript'>\n");
            stb.Append("alert('");
            stb.Append(errMessage);
            stb.Append("');");
            stb.Append("\n </script>");
            Page.ClientScript.RegisterStartupScript(GetType(), "change", stb.ToString());

        }
        /// <summary>
        /// Builds the column-heading block (a rule, the Date and Gross(Rs) captions, another rule)
        /// into m_rptcolhead and adds 3 to lineCount. The block is reused wherever a bank or page
        /// starts.
        /// </summary>
        private void EScrollReportColumnHeading()
        {
            m_rptcolhead = "";
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n\t{0,-10}{1,10}{2,15}", "Date", "", "Gross(Rs)");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            lineCount += 3;
        }
        #endregion
        protected void btngo_Click(object sender, EventArgs e)
        {
            try
            {
                string localpath = null;
                EScrollReportColumnHeading();
                // Dates are reordered to MM/dd/yyyy for the query, and the selected bank value,
                // possibly "ALL", and the session office narrow the rows.
                drdata = counBz.GetEcrollData(FormateGivenDate(txtfromdate.Text), FormateGivenDate(txttodate.Text), DDLBank.SelectedItem.Value, Session["TOCode"].ToString());
                dtdata.Load(drdata);
                GenerateEScrollReport(txtfromdate.Text, txttodate.Text, DDLBank.SelectedItem.Value, Session["TOCode"].ToString());
                // The name is built from the prefix, bank value, office code and both raw date
                // texts with '/' turned into '-'. It is checked to stay inside TextReports before
                // any file is deleted or written.
                localpath = Server.MapPath("../TextReports/") + fname + DDLBank.SelectedItem.Value + " " + Session["TOCode"].ToString() + " " + txtfromdate.Text.Replace("/", "-") + " to " + txttodate.Text.Replace("/", "-") + ".txt";
                if (!IsInFolder(Server.MapPath("../TextReports/"), localpath))
                {
                    throw new ArgumentException("Invalid date");
                }
                if (File.Exists(localpath))
                {
                    File.Delete(localpath);
                }
                // The file holds exactly the text GenerateEScrollReport left in m_rptText.
                StreamWriter sw = File.CreateText(localpath);
                sw.Write(m_rptText.ToString());
                sw.Close();
                ErrorAlert("EScroll Report is Generated");
            }
            catch (Exception ex)
            {

                // Any failure, including the folder check, shows its message in the error label
                // rather than as an alert.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Appends title, subtitle and page number and adds 5 to lineCount. pageNo starts at 0, so
        /// the first head shows page 1.
        /// </summary>
        private void NewPageHead()
        {
            pageNo++;
            strrpttext.Append(String.Format("\r\n\t{0,-70}", this.m_title));
            strrpttext.Append(String.Format("\r\n\t{0,-50}", this.m_subtitle));
            strrpttext.Append(String.Format("\r" + "\t{0,50}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            lineCount += 5;
        }
        /// <summary>
        /// Running gross for the current bank, reset whenever the bank name changes.
        /// </summary>
        long gross;
        private void GenerateEScrollReport(string fromdate, string todate, string Bank, string TOCode)
        {
            // isNewpage makes the first row print the full page head, rechead holds the bank being
            // totalled, and cnt counts rows seen.
            bool isNewpage = true;
            string rechead = null;
            int cnt = 0;


            EScrollReportColumnHeading(); // call every header wiil print without else and print footer
            try
            {
                if (dtdata.Rows.Count > 0)
                {
                    // Example: bank A rows of 100 and 200, then one bank B row of 50, print TOTAL
                    // 300 before bank B's heading and TOTAL 50 after the last row.
                    foreach (DataRow dr in dtdata.Rows)
                    {
                        // print header find out new bank record
                        if (cnt != 0)
                        {
                            // From the second row on, a new bank name closes the previous bank
                            // with its TOTAL line and opens the new one. gross resets before this
                            // row's amount is added, so the row counts toward the new bank.
                            if (rechead != dr["BankName"].ToString())
                            {
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(String.Format("\r\n\t{0,-10}{1,10}{2,15}", "", "TOTAL", gross, ""));
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(String.Format("\r\n\t{0,-20}{1,-10}", "Bank Name ", dr["BankName"]));
                                strrpttext.Append(m_rptcolhead);
                                gross = 0;
                                rechead = dr["BankName"].ToString();
                            }
                        }
                        cnt++;
                        // print record

                        gross = gross + Convert.ToInt64(dr["Gpay"]);
                        // A page head is printed for the first row and whenever lineCount equals
                        // exactly 60; the count restarts before the head adds to it.
                        if (isNewpage == true || lineCount == 60)
                        {
                            if (lineCount == 60) lineCount = 0;
                            NewPageHead();
                            strrpttext.Append(String.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", DateTime.Now.ToString("dd/MM/yyyy")));
                            strrpttext.Append(String.Format("\r\n\t{0,-20}{1,-10}{2,-20},{3,-10}", "Report Generate From ", fromdate, "   To  ", todate));
                            strrpttext.Append(String.Format("\r\n\t{0,-20}{1,-10}", "Bank Name ", dr["BankName"]));
                            strrpttext.Append(m_rptcolhead);
                            // The row that triggered the head is written after it. String.Format
                            // ignores arguments beyond {2}.
                            strrpttext.Append(String.Format("\r\n\t{0,-10}{1,10}{2,15}", dr["Date"], "", dr["GPay"], ""));
                            lineCount++;
                            rechead = dr["BankName"].ToString();
                            isNewpage = false;
                            // If the page head fell on the final row, the closing TOTAL is written
                            // here instead of in the else branch.
                            if (dtdata.Rows.Count == cnt)
                            {
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(String.Format("\r\n\t{0,-10}{1,10}{2,15}", "", "TOTAL", gross, ""));
                            }
                        }
                        else
                        {
                            // print record 
                            strrpttext.Append(String.Format("\r\n\t{0,-10}{1,10}{2,15}", dr["Date"], "", dr["GPay"], ""));
                            lineCount++;
                            // print footer line
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                            }
                            // print last record
                            if (dtdata.Rows.Count == cnt)
                            {
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(String.Format("\r\n\t{0,-10}{1,10}{2,15}", "", "TOTAL", gross, ""));
                            }
                        }
                    }//outer loop end
                }
            }
            catch (Exception ex)
            {
                // Any error is rethrown as an ApplicationException carrying only the message,
                // which btngo_Click shows in the error label.
                throw new ApplicationException(ex.Message);
            }
            // With no rows the builder is still empty, so an empty file is saved.
            this.m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Swaps day and month by position, from dd/MM/yyyy to MM/dd/yyyy; blank input gives an
        /// empty string.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else return "";
        }
        #region Public Propirties
        /// <summary>
        /// m_title and m_subtitle feed NewPageHead; a null value prints as padding only.
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        public string SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }
        #endregion

        protected void cmdImport_Click(object sender, EventArgs e)
        {
            string localpath = "";
            // Must build the same name as btngo_Click, so the download only finds a file made for
            // the same bank, office and two date texts.
            localpath = Server.MapPath("../TextReports/") + fname + DDLBank.SelectedItem.Value + " " + Convert.ToString(Session["TOCode"]) + " " + txtfromdate.Text.Replace("/", "-") + " to " + txttodate.Text.Replace("/", "-") + ".txt";
            if (File.Exists(localpath) && IsInFolder(Server.MapPath("../TextReports/"), localpath))
            {
                Response.Redirect("../TextReports/" + fname + DDLBank.SelectedItem.Value + " " + Convert.ToString(Session["TOCode"]) + " " + txtfromdate.Text.Replace("/", "-") + " to " + txttodate.Text.Replace("/", "-") + ".txt");
            }
            else
                ErrorAlert("Please Generate the Report");

        }
        /// <summary>
        /// True only when the resolved file directory equals the resolved folder without its
        /// trailing separator, compared ignoring case.
        /// </summary>
        private static bool IsInFolder(string strFolder, string strFileName)
        {
            string folder = Path.GetFullPath(strFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string dir = Path.GetDirectoryName(Path.GetFullPath(strFileName));
            return string.Equals(folder, dir, StringComparison.OrdinalIgnoreCase);
        }
    }
}
