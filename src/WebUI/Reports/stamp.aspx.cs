/*
 * Builds a fixed-width text receipts report for one DP code and date range, saves it on the
 * server, and later sends the browser to that file. A DP code must first be looked up through the
 * text-changed handler, which stores its description in view state; the Go button requires that
 * value. The Go button then opens the shared writer, writes one page head, and writes the body,
 * which adds more page heads as pages fill, before the writer is closed. The import button
 * rebuilds the same file name from the dates and redirects to the file only if a report for those
 * dates already exists.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Reports
{
    public class stamp : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rules object used both for the DP description lookup and for fetching the
        /// report rows.
        /// </summary>
        rptGroup1BZ rptGrp1 = new rptGroup1BZ();
        #region Web Form Designer generated code
        /// <summary>
        /// Shared by openWriter, writePageHead, writeBody and closeWriter, so openWriter must run
        /// before any write.
        /// </summary>
        private StreamWriter writer;
        /// <summary>
        /// Page number printed in each head; writePageHead increments it before printing, so the
        /// first page is 1.
        /// </summary>
        long pno;
        char space = ' ';
        protected ErrorLabel ErrorLabel1;
        protected TopHeader TopHeader1;
        protected ReportMenuItems ReportMenuItems1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvfFromDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvToDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Label lbldpcode;
        protected System.Web.UI.WebControls.TextBox txtDpcode;
        protected System.Web.UI.WebControls.Label lbl_message;
        protected System.Web.UI.WebControls.Button btnGo;
        protected System.Web.UI.WebControls.Button cmdImport;
        protected Footer Footer1;

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        #region CONTROL HANDLERS

        protected void Page_Load(object sender, System.EventArgs e)
        {          
            ErrorLabel1.Visible = false;
        }

        protected void btnGo_Click(object sender, System.EventArgs e)
        {
            // The description is stored only after a successful DP code lookup, so a report cannot
            // be built before a valid code has been entered.
            if (ViewState["dpdesc"] == null)
            {
                lbl_message.Text = "Please enter a valid DP Code";
                return;
            }
            try
            {
                openWriter();
               
                writePageHead();
                
                writeBody();
            }
            catch (Exception err)
            {
                // Any failure, including a bad date range or a malformed row, ends up here instead
                // of escaping the page.
                ErrorLabel1.ErrorText = err.Message + Environment.NewLine + err.StackTrace;
            }
            finally
            {
                // Runs even when openWriter threw, which is why closeWriter checks for null.
                closeWriter();
          
            }
        }
        #endregion

        #region USER DEFINED METHODS

        private void openWriter()
        {
            string strPath = "";
            string fileName;
            // A name that fails the check stops the report before any file is touched.
            if (!TryGetReportFileName(out fileName))
            {
                throw new ArgumentException("Invalid date range for the report.");
            }
            // The file name is derived only from the two dates, so rerunning the same range
            // replaces the earlier file.
            strPath =Server.MapPath("../TextReports/") + fileName;
            if (System.IO.File.Exists(strPath))
            {
                System.IO.File.Delete(strPath);
            }
            this.writer = new StreamWriter(strPath, false);
        }

        private bool TryGetReportFileName(out string fileName)
        {
            // Slashes in the dates become hyphens, so a date typed as a/b/c contributes a-b-c to
            // the name.
            fileName = "stamp_" + txtFromDate.Text.Replace("/", "-") + " to " + txtToDate.Text.Replace("/", "-") + ".txt";
            // Accepts the name only if it has no invalid file-name characters and contains no
            // directory part, so it stays inside the reports folder.
            return fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && fileName == Path.GetFileName(fileName);
        }

        private void closeWriter()
        {
            if (writer != null)
            {
                writer.Close();
            }
        }


        private void writeDashLine()
        {
            string dash = "-";
            // Padding a one-character dash string to 132 gives a full 132-column rule.
            writer.WriteLine(dash.PadLeft(1 * 132, '-'));
        }
        private void writePageHead()
        {
            // 1.1. First we write first page head in the output file
            pno = pno + 1;
            string lstr = "Name of " + Session["gPasSto"] + " : " + Session["goffice"];
            lstr = lstr + txtDpcode.Text + "   " + ViewState["dpdesc"].ToString();
            string str1 = " ".PadLeft(35, space) + " R E C E I P T S    C H I T T A " + " ".PadLeft(35, space);
            str1 = str1 + "          Page No :" + Convert.ToString(pno);
            string str15 = "Date of Transaction from : " + txtFromDate.Text + "        To :" + txtToDate.Text;
            string str2 = " ".PadLeft(45, space) + "Date of Report : " + DateTime.Now.ToString("dd-MMM-yyyy");
            string str3 = "S.No|   Date   |Chal.No|Name of the Remitter|    Cash     |   Transfer  |    Gross    | Daily Total | Cumm. Total |   Remarks ";

            // The head is six output lines: title, office line, the date line (two writes, one
            // line), a rule, the column captions and another rule.
            writer.WriteLine(str1.PadLeft(35, space));
            writer.WriteLine(lstr.PadRight(10, space));
            writer.Write(str15.PadRight(22, space));
            writer.WriteLine(str2.PadRight(35, space));
            writeDashLine();
            writer.WriteLine(str3.PadRight(35, space));
            writeDashLine();
        }


        private void writeBody()
        {
            DataTable dt = rptGrp1.rptstamp(txtDpcode .Text, txtFromDate.Text, txtToDate.Text ); 
            long val=dt.Rows.Count;
            if (val < 1)
            {
                lbl_message.Text = " No Records found ! ";
                return;
            }
            // The first row's date seeds the daily-total grouping.
            DateTime dcomp = Convert.ToDateTime(dt.Rows[0]["date"]);
            long dtot = 0;
            long ctot = 0;
            long gtot=0;
            long coll=0;
            string body = "";
            string str1 = "";
            string nstr = "";
            string seperator="|";      
            // Counts lines on the current page and starts at 6 because the first page head has
            // already written six lines.
            long pho = 6;
            long ct = 0;
            long cr=0;
            DateTime datestr;
            long gross; 
            long dedu;
            long gro;
            foreach (DataRow dr in dt.Rows)
            {
                // A zero count means the previous row ended a page with a form feed, so a new head
                // is written before this row.
                if (pho == 0)
                {
                    writePageHead(); 
                }             
                    datestr=Convert.ToDateTime(dr["date"]);
                    // A row with a later date than the current group starts a new day and resets
                    // the daily total.
                    if (dcomp < datestr)
                    {
                        str1 = "****";
                        body = body + str1;
                        dtot = 0;
                        dcomp = datestr;
                    }
                    else
                    {    str1 = " ";
                    }
                    cr++;
                    body =  cr.ToString().PadLeft(4, space) + seperator;
                    
                    body = body+ datestr.ToString("dd/MM/yyyy") + seperator;
                    
                         // Takes seven characters from offset 7 of the token number; a token
                         // shorter than 14 characters throws, and the error is shown by the Go
                         // handler.
                         body = body+ dr["TokenNo"].ToString().Substring(7, 7).PadRight(7, space) + seperator;
            
                         body = body+dr["name"].ToString().PadRight(20, space) + seperator;
                         // The net amount goes in the Cash column; for example gross 500 and
                         // deduction 200 give 300 here, 200 under Transfer and 500 under Gross.
                         gross = (Convert.ToInt64(dr["gross"]) - Convert.ToInt64(dr["deduction"]));
                         dedu=Convert.ToInt64(dr["deduction"]);
                         gro=Convert.ToInt64(dr["gross"]);
                       
                         // dtot is the net for the current date, ctot the running net, and coll
                         // the running deductions.
                         dtot = dtot + gross;
                         coll = coll + dedu;
                         gtot = gtot + gro;
                         ctot=ctot+gross;
                         body = body + gross.ToString().PadLeft(13, space) + seperator;
                    
                    if (dedu > 0)
                    {
                        body = body + dedu.ToString().PadLeft(13, space) + seperator;
                    }
                    else
                    {
            
                        // A zero or negative deduction prints a centred dash, six spaces on each
                        // side, filling the 13-character column.
                        body = body + nstr.PadLeft(6, space) + '-'+ nstr.PadLeft(6, space) + seperator;

                    }

                    body = body + gro.ToString().PadLeft(13, space) + seperator;
                    pho = pho + 1;
                    ct = ct + 1;
                    // Only the final row prints the daily and cumulative totals; for three
                    // same-day rows netting 300, 200 and 100, that row shows 600 and 600.
                    if (ct == val)
                    {

                        body = body + dtot.ToString().PadLeft(13, space) + seperator;
                        body = body + ctot.ToString().PadLeft(13, space) + seperator;
                        writer.WriteLine(body);
                    }
                    else
                    {
                        body = body + nstr.PadLeft(6, space) + '-' + nstr.PadLeft(6, space) + seperator;
                        body = body + nstr.PadLeft(6, space) + '-' + nstr.PadLeft(6, space) + seperator;
                        writer.WriteLine(body);
                    }
                    // After more than 60 lines the page is closed with a rule and a form feed
                    // (character 12), and the counter restarts.
                    if (pho > 60)
                    {
                        writeDashLine();
                        writer.Write(Convert.ToChar(12));
                        pho = 0;
                    }               
            }
            writeDashLine();

            // Total deductions fall under the Transfer column and the cumulative net under the
            // Cumm. Total column, matching the caption widths.
            str1 = "    |          |       |        Total :     |             |" + coll.ToString().PadLeft(13, space) + seperator;
            str1 = str1 + "             |             |" + ctot.ToString().PadLeft(13, space) + seperator ;
            writer.WriteLine(str1);
            writeDashLine(); 

            string str4 = "";
            str4 = nstr.PadLeft(60, space) + Session["gofficer1"] + nstr.PadLeft(20, space) + Session["gofficer1"];
            writer.WriteLine("");
            writer.WriteLine("");
            writer.WriteLine("");
            writer.WriteLine("");
            writer.WriteLine("");           
            writer.WriteLine(str4);
            // Ends the last page with a form feed.
            if (pho < 61)
            {
                writer.Write(Convert.ToChar(12));
            }
        }

        protected void txtDpcode_TextChanged(object sender, EventArgs e)
        {
            lbl_message.Text = null;

            string strdesc; // Store the DP description

            // The lookup returns null for an unknown code; in that case the stored description is
            // left as it was.
            strdesc =rptGrp1.rptChittaRdesc(txtDpcode.Text);
            if (strdesc == null)
            {
                lbl_message.Text = " Invalid DP Code  ! ";
                return;
            }

            ViewState["dpdesc"] = strdesc;
        }

        protected void cmdImport_Click(object sender, EventArgs e)
        {
            string strPath = "";
            string fileName;
            bool validName = TryGetReportFileName(out fileName);
            strPath = Server.MapPath("../TextReports/") + fileName;
            // The redirect happens only when the dates form a valid name and that report has
            // already been generated.
            if (validName && System.IO.File.Exists(strPath))
            {
                Response.Redirect("../TextReports/" + fileName);
            }
            else
            {
                ErrorAlert("Please Generate the Report");
            }
          

        }
        private void ErrorAlert(string errMessage)
        {
            // Single quotes are swapped for double quotes so the message cannot end the JavaScript
            // string literal it is placed in.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder script = new StringBuilder();
            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n </script>");
            // Registered under the key "change"; the client script manager keeps only one startup
            // script per type and key, so only the first alert in a request is shown.
            ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString());
        }
        #endregion
    }
}
