/*
 * Writes a fixed-width text validation report for a date range and the session STO code to
 * TextReports as validate_<stocode>_<date>.txt. cmdImport_Click then sends the browser to that
 * file. btnPrint_Click opens the shared writer and runs four queries: validation errors, P1
 * against cheque, P1 against ECS, and 7610 codes missing in Refp4. Each query that returns rows
 * gets a heading from its own PrintColHead method, followed by one numbered line per row.
 * GetControlMas must fill paoSto and officeName before any heading is written. FormateGivenDate
 * turns the typed dates into month-first form for the queries.
 */
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace bravoDor.WebUI.Reports
{
    /// <summary>
    /// Summary description for Validate.
    /// </summary>
    public class validate : System.Web.UI.Page
    {
        #region Class Variables
        rptInput1BZ rptInput1 = new rptInput1BZ();
        rptInput2BZ rptInput2 = new rptInput2BZ();
        StreamWriter writer;
        private char spaceChar = ' ';
        /// <summary>
        /// A nine-space separator placed between columns in each report row.
        /// </summary>
        private String spaceChar1 = "         ";
        private long pageNo;
        /// <summary>
        /// lineCount starts at 54 and each heading adds to it. pageNo starts at 0 on every request,
        /// so the first section printed is page 1.
        /// </summary>
        private long lineCount = 54;
        /// <summary>
        /// Width of the dashed rule lines in every heading.
        /// </summary>
        private int lineLength = 132;
        private String txtdate;
        /// <summary>
        /// paoSto and officeName fill the "Name of" header line; they reset on each request and are
        /// reloaded by GetControlMas.
        /// </summary>
        private String paoSto = " ";
        private string officeName = "";
        #endregion
        string stocode;
        #region Form Elements
        protected Label lblHeading;
        protected Label Label1;
        protected ErrorLabel ErrorLabel1;
        protected HtmlForm Input1;
        protected TopHeader TopHeader1;
        protected ReportMenuItems ReportMenuItems1;
        protected Label lblFormTitle;
        protected Label Label2;
        protected Label Label3;
        protected TextBox txtdatTr;
        protected RequiredFieldValidator rfvtxtDatTr;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txttodate;
        protected RequiredFieldValidator Requiredfieldvalidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnPrint;
        protected Button cmdImport;
        protected Footer Footer1;
        #endregion

        #region Page Events

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Read on every request, outside the try, so a missing session value throws unhandled.
            // The report file name and queries use stocode, while GetControlMas uses
            // Session["TOCode"].
            stocode = Session["stocode"].ToString();
            ErrorLabel1.Visible = false;
            try
            {
                if (!this.Page.IsPostBack)
                {
                    GetControlMas();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        private void GetControlMas()
        {
            // Both values are looked up by TOCode and used only in the section headings.
            officeName = rptInput2.GetControlMasOfficeName(Session["TOCode"].ToString());
            paoSto = rptInput2.GetControlMasPaoSto(Session["TOCode"].ToString());
        }
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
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

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the single-quoted
            // JavaScript string early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder buf = new StringBuilder();
            buf.Append("<script language='JavaScript'>\n");
            buf.Append("alert('");
            buf.Append(errMessage);
            buf.Append("');");
            buf.Append("\n </script>");
            // Every call uses the key "change"; for one page type and key, only the first script
            // registered in a request is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "change", buf.ToString());
        }

        protected void btnPrint_Click(object sender, System.EventArgs e)
        {
            int slno = 0;
            string physicalPath = "";
            try
            {
                // The From date, with slashes turned into dashes, becomes part of the file name;
                // dd/mm/yyyy gives validate_<stocode>_dd-mm-yyyy.txt.
                txtdate = txtdatTr.Text.Replace("/", "-");
                // The value becomes part of a file path, so input holding characters not allowed
                // in file names, or "..", is rejected before any path is built.
                if (txtdate.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || txtdate.Contains(".."))
                {
                    ErrorAlert("Please enter a valid date");
                    return;
                }

                physicalPath = Server.MapPath("../TextReports/") + "validate_" + stocode + "_" + txtdate + ".txt";
                // Any earlier report for the same STO and From date is replaced.
                if (File.Exists(physicalPath))
                    File.Delete(physicalPath);

                writer = new StreamWriter(physicalPath, false);
                // paoSto and officeName are empty on this postback, so they are reloaded before
                // any heading uses them.
                GetControlMas();


                // All four queries take the dates converted by FormateGivenDate and the STO code.
                // A section is written only when its query returns rows, so the file holds between
                // zero and four sections.
                DataTable dt = rptInput1.Getvalidateerr1(FormateGivenDate(txtdatTr.Text), FormateGivenDate(txttodate.Text),
                                       stocode.ToString());
                if (dt.Rows.Count > 0)
                {

                    PrintColHead();

                    foreach (DataRow DR in dt.Rows)
                    {
                        // Rows are numbered from 1 within each section. Each row is 7 spaces, slno
                        // left-aligned in 6 columns, the token number right-aligned in 15, then
                        // nine spaces and the description.
                        slno = slno + 1;
                        writer.Write("       " + slno.ToString().PadRight(6, spaceChar) + DR["tokenno"].ToString().PadLeft(15, spaceChar) + spaceChar1+ DR["descr"].ToString());
                        writer.WriteLine("");
                    }
                }


                DataTable dt1 = rptInput1.Getp1amtchqamt(FormateGivenDate(txtdatTr.Text), FormateGivenDate(txttodate.Text),
                                       stocode.ToString());
                if (dt1.Rows.Count > 0)
                {

                    PrintColHead1();
                    // The numbering restarts for this section.
                    slno = 0;

                    foreach (DataRow DR in dt1.Rows)
                    {
                        slno = slno + 1;
                        // P1 pay is written unpadded between separators, and the cheque amount is
                        // padded right to 10.
                        writer.Write("       " + slno.ToString().PadRight(6, spaceChar) + DR["tokenno"].ToString().PadLeft(15, spaceChar) +
                                            spaceChar1 + DR["p1pay"].ToString() + spaceChar1 + DR["chqamount"].ToString().PadRight(10, spaceChar));
                        writer.WriteLine("");
                    }

                }

                DataTable dt2 = rptInput1.GetEcsamtwithp1amt(FormateGivenDate(txtdatTr.Text), FormateGivenDate(txttodate.Text),
                                      stocode.ToString());
                if (dt2.Rows.Count > 0)
                {

                    PrintColHead2();
                    slno = 0;

                    foreach (DataRow DR in dt2.Rows)
                    {
                        slno = slno + 1;
                        // Each row gives DP code, bill amount, net pay and their difference; net
                        // pay and difference are padded right to 10.
                        writer.Write("       " + slno.ToString().PadRight(6, spaceChar) + DR["tokenno"].ToString().PadLeft(15, spaceChar) +
                                            spaceChar1 + DR["dpcode"].ToString() + spaceChar1 + DR["billamount"].ToString() + spaceChar1 + DR["npay"].ToString().PadRight(10, spaceChar) +
                                            spaceChar1 + DR["differ"].ToString().PadRight(10, spaceChar));
                        writer.WriteLine("");
                    }

                }
                DataTable dt3 = rptInput1.Get7610Records(FormateGivenDate(txtdatTr.Text), FormateGivenDate(txttodate.Text),
                                            stocode.ToString());

                if (dt3.Rows.Count > 0)
                {

                    PrintColHead3();
                    slno = 0;

                    foreach (DataRow DR in dt3.Rows)
                    {
                        slno = slno + 1;
                        // Each row gives the P2 DP code, the counter DP code and the amount, with
                        // the amount padded right to 10.
                        writer.Write("       " + slno.ToString().PadRight(6, spaceChar) + DR["tokenno"].ToString().PadLeft(15, spaceChar) +
                                            spaceChar1 + DR["p2dpcode"].ToString() + spaceChar1 + DR["counterdpcode"].ToString() + spaceChar1 + DR["amt"].ToString().PadRight(10, spaceChar));
                        writer.WriteLine("");
                    }

                }
                // The success alert is registered, and the writer closed, only when every section
                // was written without an exception.
                ErrorAlert("Validate Report is Generated Successfully...");
                writer.Close();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                // On failure the message goes to ErrorLabel1, and whatever was already written
                // stays in the file.
                writer.Close();
            }

        }

        private void PrintColHead()
        {
            try
            {
                // Each section starts with the page-break text from AppGlobal. Then comes a header
                // line: "Name of ", paoSto padded to 12, ": ", officeName padded to 90, "Page No.
                // : " and the page number.
                writer.Write(AppGlobal.GetPageBreak());

                pageNo = pageNo + 1;
                writer.Write("Name of " + paoSto.PadRight(12, spaceChar) + ": ");
                writer.Write(officeName.PadRight(90, spaceChar) + "Page No. : ");
                writer.WriteLine(pageNo.ToString());
                lineCount = lineCount + 1;


                writer.Write("Date of Transaction : ");
                writer.WriteLine(txtdatTr.Text.Trim().PadRight(11, spaceChar));
                // PadLeft(80) right-aligns the title so it ends at column 80.
                writer.WriteLine("Validation-Error".PadLeft(80, spaceChar));
                lineCount = lineCount + 1;

                //Print a chracter for line length

                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount = lineCount + 1;
                lineCount = lineCount + 1;

                String strSlno = "    Sl. No";
                String strtokno = "    Token No.";
                String strdesc = "        Description";

                // Each label is already longer than its pad width, so the column spacing comes
                // from the literals themselves.
                writer.Write(strSlno.PadRight(5, spaceChar));
                writer.Write(strtokno.PadRight(10, spaceChar));
                writer.WriteLine(strdesc.PadRight(60, spaceChar));

                lineCount = lineCount + 1;
                // The label line was already ended by the WriteLine above, so this adds a blank
                // line before the rule. The other heading methods end their label line here
                // instead.
                writer.WriteLine("");
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                writer.WriteLine("");

                lineCount = lineCount + 1;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message + "PrintColHead";
                // This closes the shared writer, so the next write in btnPrint_Click throws and
                // lands in its catch.
                writer.Close();
            }

        }

        private void PrintColHead1()
        {
            try
            {
                writer.Write(AppGlobal.GetPageBreak());

                pageNo = pageNo + 1;
                writer.Write("Name of " + paoSto.PadRight(12, spaceChar) + ": ");
                writer.Write(officeName.PadRight(90, spaceChar) + "Page No. : ");
                writer.WriteLine(pageNo.ToString());
                lineCount = lineCount + 1;


                writer.Write("Date of Transaction : ");
                writer.WriteLine(txtdatTr.Text.Trim().PadRight(11, spaceChar));
                // Same layout as PrintColHead, with this title and labels for P1 pay and cheque
                // amount.
                writer.WriteLine("Difference Between P1 and Cheque -Errors".PadLeft(80, spaceChar));
                lineCount = lineCount + 1;

                //Print a chracter for line length

                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount = lineCount + 1;


                String strSlno = "    Sl. No";
                String strtokno = "    Token No.      ";
                String strdesc = "       P1Pay";
                String strdesc1 = "        ChequeAmount";
                writer.Write(strSlno.PadRight(5, spaceChar));
                writer.Write(strtokno.PadRight(10, spaceChar));
                writer.Write(strdesc.PadRight(15, spaceChar));
                writer.Write(strdesc1.PadRight(15, spaceChar));

                lineCount = lineCount + 1;
                // Ends the label line built from Write calls, so no blank line comes before the
                // rule here.
                writer.WriteLine("");
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                writer.WriteLine("");
                lineCount = lineCount + 1;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message + "PrintColHead";
                writer.Close();
            }
        }

        private void PrintColHead2()
        {
            try
            {
                writer.Write(AppGlobal.GetPageBreak());

                pageNo = pageNo + 1;
                writer.Write("Name of " + paoSto.PadRight(12, spaceChar) + ": ");
                writer.Write(officeName.PadRight(90, spaceChar) + "Page No. : ");
                writer.WriteLine(pageNo.ToString());
                lineCount = lineCount + 1;


                writer.Write("Date of Transaction : ");
                writer.WriteLine(txtdatTr.Text.Trim().PadRight(11, spaceChar));
                // Same layout as PrintColHead1, with labels for DP code, bill amount, net pay and
                // difference.
                writer.WriteLine("Difference Between P1 and ECS -Errors".PadLeft(80, spaceChar));
                lineCount = lineCount + 1;

                //Print a chracter for line length

                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount = lineCount + 1;


                String strSlno = "    Sl. No";
                String strtokno = "    Token No.      ";
                String strdesc = "       DPCode        ";
                String strdesc1 = "       BillAmount ";
                String strdesc2 = "       NetPayAmount ";
                String strdesc3 = "       Difference";

                writer.Write(strSlno.PadRight(5, spaceChar));
                writer.Write(strtokno.PadRight(10, spaceChar));
                writer.Write(strdesc.PadRight(15, spaceChar));
                writer.Write(strdesc1.PadRight(15, spaceChar));
                writer.Write(strdesc2.PadRight(15, spaceChar));
                writer.Write(strdesc3.PadRight(15, spaceChar));

                lineCount = lineCount + 1;
                writer.WriteLine("");
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                writer.WriteLine("");
                lineCount = lineCount + 1;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message + "PrintColHead";
                writer.Close();
            }
        }

        private void PrintColHead3()
        {
            try
            {
                writer.Write(AppGlobal.GetPageBreak());

                pageNo = pageNo + 1;
                writer.Write("Name of " + paoSto.PadRight(12, spaceChar) + ": ");
                writer.Write(officeName.PadRight(90, spaceChar) + "Page No. : ");
                writer.WriteLine(pageNo.ToString());
                lineCount = lineCount + 1;


                writer.Write("Date of Transaction : ");
                writer.WriteLine(txtdatTr.Text.Trim().PadRight(11, spaceChar));
                // Same layout again, with labels for P2 DP code, counter DP code and amount.
                writer.WriteLine("7610-codes not available in Refp4 - Errors".PadLeft(80, spaceChar));
                lineCount = lineCount + 1;

                //Print a chracter for line length

                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount = lineCount + 1;


                String strSlno = "    Sl. No";
                String strtokno = "    Token No.      ";
                String strdesc = "       P2DPCode        ";
                String strdesc1 = "         CounterDpcode";
                String strdesc2 = "          Amount";

                writer.Write(strSlno.PadRight(5, spaceChar));
                writer.Write(strtokno.PadRight(10, spaceChar));
                writer.Write(strdesc.PadRight(15, spaceChar));
                writer.Write(strdesc1.PadRight(15, spaceChar));
                writer.Write(strdesc2.PadRight(15, spaceChar));

                lineCount = lineCount + 1;
                writer.WriteLine("");
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                writer.WriteLine("");
                lineCount = lineCount + 1;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message + "PrintColHead";
                writer.Close();
            }
        }
        private String FormateGivenDate(String _strDate)
        {
            // Turns dd/mm/yyyy into mm/dd/yyyy by position: characters 3-4, then 0-1, then 6-9.
            // Blank input returns an empty string. Input shorter than 10 characters throws, which
            // btnPrint_Click catches and shows.
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }
        /// <summary>
        /// To open the generated report file
        /// </summary>

        protected void cmdImport_Click(object sender, System.EventArgs e)
        {
            string physicalPath = "";
            // Rebuilds the same name btnPrint_Click writes, so the From date must match the one
            // used to generate the report for this session's stocode.
            physicalPath = Server.MapPath("../TextReports/") + "validate_" + stocode + "_" + txtdatTr.Text.Replace("/", "-") + ".txt";
            if (File.Exists(physicalPath))
                Response.Redirect("../TextReports/" + "validate_" + stocode + "_" + txtdatTr.Text.Replace("/", "-") + ".txt");
            else
                ErrorAlert("Please Generate the Report");
        }

    }
    #endregion
}
