/*
 * Produces the deposits-payments text report for one transaction date and the session's office
 * code, and lets the user download it afterwards. Generating opens a StreamWriter field on a file
 * named after the date, then writes the fixed heading and the record lines. The records carry
 * DP-code subtotals, MH totals and a grand total, and a page break is written before the writer
 * closes. These steps share the writer and must run in that order. The download button rebuilds
 * the same file name and redirects to it only if the file exists.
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
using System.Text;
using System.IO;
using System.Data.SqlClient;


namespace bravoDor.WebUI.Reports
{
    public class Deposit : System.Web.UI.Page
    {
        protected Label lblBillDate;
        protected TextBox TextBox1;
        protected ErrorLabel ErrorLabel1;
        protected HtmlForm PayFund;
        protected TopHeader TopHeader1;
        protected ReportMenuItems ReportMenuItems1;
        protected Label lblFormTitle;
        protected Label Label1;
        protected TextBox txtDatTr;
        protected Button btnGo;
        protected Button cmdImport;
        protected Footer Footer1;
        private char space = ' ';
        rptGroup1BZ rptGrp1 = new rptGroup1BZ();
        /// <summary>
        /// Instance counter used by writeBody's page check and its closing writes. It starts at
        /// zero on every request, because a new page object is created each time.
        /// </summary>
        private int lineCount = 0;
        /// <summary>
        /// Set by openWriter and used by every write method until closeWriter closes it. A write
        /// method called before openWriter finds it null.
        /// </summary>
        System.IO.StreamWriter writer;
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
            try
            {
                if (!this.Page.IsPostBack)
                {
                    // A first visit fills the date box with the session transaction date, or else
                    // today as dd/MM/yyyy, which is the shape FormateGivenDate and the file name
                    // rely on.
                    txtDatTr.Text = Session["TransacitonDate"] != null ? Session["TransacitonDate"].ToString() : string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now));

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        protected void btnGo_Click(object sender, EventArgs e)
        {
            // The writer must be open before the heading and body are written, and closeWriter
            // appends the page break last.
            openWriter();
            writePageHead();
            writeBody();
            closeWriter();
            ErrorAlert("Pay Deposit Report is generated Successfully...");
        }
        private void openWriter()
        {
            string strFolder = "";
            string strFileName = "";
            strFolder = Server.MapPath("../TextReports/");
            // The date text becomes part of the file name with '/' turned into '-', so each date
            // gets its own file and regenerating overwrites it.
            strFileName = "PDeposit" + txtDatTr.Text.Replace("/", "-") + ".txt";

            strFileName = strFolder + strFileName;

            // Rejects a name that resolves outside TextReports, such as one built from a date text
            // containing '..' segments.
            if (!IsInFolder(strFolder, strFileName))
            {
                throw new ArgumentException("Invalid date");
            }
            if (System.IO.File.Exists(strFileName))
            {
                System.IO.File.Delete(strFileName);
            }
            writer = new StreamWriter(strFileName, false);

        }
        /// <summary>
        /// Compares the resolved folder, minus any trailing separator, with the resolved file's
        /// directory, ignoring case. A file in a subfolder also fails.
        /// </summary>
        private static bool IsInFolder(string strFolder, string strFileName)
        {
            string folder = Path.GetFullPath(strFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string dir = Path.GetDirectoryName(Path.GetFullPath(strFileName));
            return string.Equals(folder, dir, StringComparison.OrdinalIgnoreCase);
        }
        private void closeWriter()
        {
            writer.WriteLine(clsReportUtil.PageBreak());
            writer.Close();
        }
        private void ErrorAlert(string errMessage)
        {
            // A single quote would end the JavaScript string literal early, so each one becomes a
            // double quote.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder stb = new StringBuilder();

            stb.Append("<script language='JavaScript'>\n");
            stb.Append("alert('");
            stb.Append(errMessage);
            stb.Append("');");
            stb.Append("\n </script>");
            // Registered under the fixed key "change" for this page type, so only the first alert
            // registered in a request is emitted.
            Page.ClientScript.RegisterStartupScript(GetType(), "change", stb.ToString());

        }
        private void writeDashLine()
        {
            string strline = "-";
            // PadLeft on a one-character string gives 132 dashes, the full width of the report
            // rows.
            writer.WriteLine(strline.PadLeft(132, '-'));
        }
        /// <summary>
        /// Writes the office heading, the transaction date and two column-caption lines framed by
        /// dash lines. The captions are spaced to sit over the fields that writeBody pads.
        /// </summary>
        private void writePageHead()
        {
            string strheadline1 = "Name of  P.A.O";
            string strheadline2 = "SAMPLETOWN - 9";
            string strheadline3 = "DEPOSITS - PAYMENTS";
            string strheadline4 = "Date of Transaction : ";
            string strheadline5 = txtDatTr.Text;
            string strheadline6 = "  sl.  vcr.                                                ";
            strheadline6 += "                                                       ";
            strheadline6 += "      MH.  No.";
            string strheadline7 = "  no.  no.    Drawing officer   D.O.CODE  ";
            strheadline7 += "  DP Code          Cheque No            GROSS     Transfers        Cash       Total Vrs.";

            writer.Write(strheadline1.PadRight(10, space));
            writer.WriteLine(strheadline2.PadRight(35, space));
            writer.WriteLine(strheadline3.PadLeft(70, space));
            writer.Write(strheadline4.PadRight(22, space));
            writer.WriteLine(strheadline5.PadRight(35, space));
            writeDashLine();
            writer.WriteLine(strheadline6.PadRight(35, space));
            writer.WriteLine(strheadline7.PadRight(35, space));
            writeDashLine();

        }
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else return "";
        }

        private void writeBody()
        {
            // Grouping compares each row only with the row before it, so rows of one DP code must
            // arrive together. The MH key is the first four characters of the DP code, which must
            // therefore be at least four long.
            DataTable dt = rptGrp1.rptDeposit(FormateGivenDate(txtDatTr.Text.Trim()), Session["TOCode"].ToString());
            string strdpcode = "";
            string olddpcode = "";
            string strdpcode1 = "";
            string olddpcode1 = "";
            // Totamnt is the running DP-code subtotal, Totamnt1 the MH total and Totamnt2 the
            // grand total. reccount1, reccount2 and reccount3 count rows for the same three
            // levels.
            Int64 Totamnt = 0;
            Int64 Totamnt1 = 0;
            Int64 Totamnt2 = 0;
            int s = 0;
            string strline = "";
            string strline1 = "";
            string strline2 = "";
            string totalline = "";
            string totalline1 = "";
            string blank = "";
            long tolreccount = dt.Rows.Count;
            long reccount = 0;
            long reccount1 = 0;
            long reccount2 = 0;
            long reccount3 = 0;
            string resline = "";
            bool skiplinechk = false;
            bool swtotalbreak = false;

            //dpcode head
            if (tolreccount > 0)
            {
                // The first row's DP code and subject head the report and seed the previous-code
                // variables, so the first row never counts as a change.
                strdpcode = dt.Rows[0]["dpcode"].ToString();
                olddpcode = strdpcode.Substring(0, 4);
                writer.WriteLine(blank.PadLeft(40, space) + dt.Rows[0]["dpcode"].ToString().PadRight(15, space) + "  " + dt.Rows[0]["subject"].ToString().PadRight(20, space));
            }

            bool mhhead = false;
            // Example with DP codes 8001aa, 8001bb, 8002cc and amounts 100, 200, 50. Row 2 writes
            // the 8001aa subtotal 100 with count 1, then its own line. Row 3 is last: it writes
            // the 8001bb subtotal 200, MH total 300 with count 2 and the 8002cc head, then queues
            // its line, subtotal 50 and MH total 50 for after the loop. The grand total is 350
            // with count 3.
            foreach (DataRow dr in dt.Rows)
            {
                reccount++;
                strdpcode1 = dr["DPcode"].ToString();
                olddpcode1 = strdpcode1.Substring(0, 4);

                // A change of DP code marks an MH head check.
                if (strdpcode != strdpcode1)
                {
                    // mhhead stays set until an MH total has been written, so a DP change within
                    // the same MH carries forward to the next row whose first four characters
                    // change.
                    mhhead = true;
                }
                //mh total
                if (mhhead == true)
                {
                    totalline1 = "*** MH. Total ***";
                    // An MH total closes only when the first four characters differ from the
                    // previous row's. It holds the amount and count gathered before this row, and
                    // both then reset.
                    if (olddpcode != strdpcode1.Substring(0, 4))
                    {
                        resline = totalline1.PadLeft(112, space) + Totamnt1.ToString().PadLeft(10, space);
                        resline += reccount2.ToString().PadLeft(5, space);
                        Totamnt1 = 0;
                        reccount2 = 0;
                        swtotalbreak = true;
                    }
                }
                //records
                s++;
                Int64 t = Convert.ToInt64(dr["Amount"]);

                strline = s.ToString().PadLeft(5, space) + " ";
                // Takes characters 8 to 14 of the token number, so a token shorter than fifteen
                // characters throws here.
                strline += dr["TokenNo"].ToString().Substring(8, 7).PadRight(9, space);
                strline += dr["Dodesc"].ToString().PadRight(20, space);
                strline += '[' + dr["DoCode"].ToString().PadRight(5, space) + ']';
                strline += dr["Remarks"].ToString().PadRight(6, space);
                strline += "               ";
                strline += dr["Cvno"].ToString().PadRight(7, space);
                strline += "       ";
                strline += t.ToString().PadLeft(10, space);
                // PaymentType "D" puts the amount under Transfers and anything else under Cash.
                // Either way the amount also fills Gross and Total, with different gaps so the
                // columns line up.
                if (dr["PaymentType"].ToString() == "D")
                {
                    strline += t.ToString().PadLeft(10, space);
                    strline += "               ";
                    strline += t.ToString().PadLeft(10, space);
                }
                else
                {
                    strline += "              ";
                    strline += t.ToString().PadLeft(10, space);
                    strline += " ";
                    strline += t.ToString().PadLeft(10, space);
                }
                //Already Chaged the Mh(total line)
                if (strdpcode != strdpcode1)
                {
                    // The previous code's subtotal is built and reset before this row's amount is
                    // added below, so the current row starts the new group.
                    totalline = blank.PadLeft(112, space) + Totamnt.ToString().PadLeft(10, space);
                    totalline += reccount1.ToString().PadLeft(5, space);
                    Totamnt = 0;
                    reccount1 = 0;
                    skiplinechk = true;
                }
                if (skiplinechk == true)
                {
                    writer.WriteLine(space);
                    writer.Write(totalline);
                    skiplinechk = false;
                }
                if (swtotalbreak == true)
                {
                    writer.WriteLine(space);
                    writer.Write(resline);
                    swtotalbreak = false;
                    writer.WriteLine();
                    // A DP head line is written inside the loop only when the MH changes.
                    writer.WriteLine(blank.PadLeft(40, space) + dr["DPCode"].ToString().PadRight(15, space) + "  " + dr["Subject"].ToString().PadRight(20, space));
                    mhhead = false;
                }

                // The last row is not written here; it is rebuilt as strline1 and written after
                // the loop with the closing totals.
                if (reccount != tolreccount)
                {
                    writer.WriteLine(space);
                    writer.Write(strline);
                }
                Totamnt += t;
                Totamnt1 += t;
                Totamnt2 += t;
                reccount2++;
                reccount1++;
                reccount3++;
                if (reccount == tolreccount)
                {
                    // When the last row opens a new DP code within the same MH, its head line has
                    // not been printed yet, so it is queued in strline2.
                    if (strdpcode != strdpcode1 && olddpcode == olddpcode1)
                    {
                        strline2 = blank.PadLeft(40, space) + dr["DPCode"].ToString().PadRight(15, space) + "  " + dr["Subject"].ToString().PadRight(20, space);
                    }
                    else { strline2 = " "; }
                    strline1 = "";
                    strdpcode1 = dr["DPcode"].ToString();
                    olddpcode1 = strdpcode1.Substring(0, 4);

                    Int64 t1 = Convert.ToInt64(dr["Amount"]);

                    strline1 = s.ToString().PadLeft(5, space) + " ";
                    strline1 += dr["TokenNo"].ToString().Substring(8, 7).PadRight(9, space);
                    strline1 += dr["Dodesc"].ToString().PadRight(20, space);
                    strline1 += '[' + dr["DoCode"].ToString().PadRight(5, space) + ']';
                    strline1 += dr["Remarks"].ToString().PadRight(6, space);
                    strline1 += "               ";
                    strline1 += dr["Cvno"].ToString().PadRight(7, space);
                    strline1 += "       ";
                    strline1 += t1.ToString().PadLeft(10, space);
                    if (dr["PaymentType"].ToString() == "D")
                    {
                        strline1 += t1.ToString().PadLeft(10, space);
                        strline1 += "               ";
                        strline1 += t1.ToString().PadLeft(10, space);
                    }
                    else
                    {
                        strline1 += "              ";
                        strline1 += t1.ToString().PadLeft(10, space);
                        strline1 += " ";
                        strline1 += t1.ToString().PadLeft(10, space);
                    }
                    //Already Chaged the Mh(total line)
                    if (strdpcode != strdpcode1)
                    {
                        // Totamnt was reset earlier in this pass and then given the current
                        // amount, so this queued subtotal covers the last row only.
                        totalline = blank.PadLeft(112, space) + Totamnt.ToString().PadLeft(10, space);
                        totalline += reccount1.ToString().PadLeft(5, space);
                        Totamnt = 0;
                        skiplinechk = true;
                    }
                    totalline1 = "*** MH. Total ***";
                    // The closing MH total is always queued, holding whatever MH amount has built
                    // up, including the last row.
                    resline = totalline1.PadLeft(112, space) + Totamnt1.ToString().PadLeft(10, space);
                    resline += reccount2.ToString().PadLeft(5, space);
                    Totamnt1 = 0;
                    swtotalbreak = true;
                }
                // The previous-row values move forward for the next comparison.
                strdpcode = strdpcode1;   //(outer loop)
                olddpcode = olddpcode1;
                strline = "";
                if (lineCount > 65)
                {
                    writeDashLine();
                    lineCount = 0;
                }
            }
            writer.WriteLine();
            writer.WriteLine(strline2);
            writer.WriteLine(strline1);
            if (skiplinechk == true)
            {
                writer.WriteLine(space);
                writer.Write(totalline);
                skiplinechk = false;
                lineCount++;
            }
            if (swtotalbreak == true)
            {
                writer.WriteLine(space);
                writer.Write(resline);
                swtotalbreak = false;
                lineCount++;
            }
            writer.WriteLine();
            writeDashLine();
            // Grand amount and count over every row, padded to end in the same columns as the
            // group totals.
            writer.WriteLine("Grand Total :" + Totamnt2.ToString().PadLeft(109, space) + reccount3.ToString().PadLeft(5, space));
            writeDashLine();
        }
        protected void cmdImport_Click(object sender, EventArgs e)
        {
            string strFolder = "";
            string strFileName = "";
            strFolder = Server.MapPath("../TextReports/");
            strFileName = "PDeposit" + txtDatTr.Text.Replace("/", "-") + ".txt";

            strFileName = strFolder + strFileName;

            // Only a file that exists and resolves inside TextReports is offered; otherwise the
            // user is told to generate the report first.
            if (System.IO.File.Exists(strFileName) && IsInFolder(strFolder, strFileName))
            {
                // Sends the browser to the file's relative URL, so the text file is fetched
                // directly.
                Response.Redirect("../TextReports/PDeposit" + txtDatTr.Text.Replace("/", "-") + ".txt");
            }
            else
                ErrorAlert("Please Generate the Report");
        }
    }
}
