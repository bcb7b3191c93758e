/*
 * Builds a set of fixed-width and pipe-delimited text reports for one ECS batch, writes them into
 * the AGReports folder beside the page, and then links to them. btnRBI_Click screens the inputs
 * and looks up the batch's settlement date into txtFromDate. It then calls the generators in a
 * fixed order. Each Generate* method starts a fresh shared strrpt builder, reads rows through
 * CommonBZ, decrypts or masks sensitive columns, lays out headings, page breaks and totals, and
 * replaces its output file. The heading helpers, ECSNSDReport and the page counters pgno and
 * Lcount all work on whichever builder is current. btnDownload_Click only builds link URLs from
 * the session TOCode, the static mon, the batch text and Session["fname"], so it expects a
 * generate run to have set those first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using bravoDor.BusinessRules;
using System.Collections;
using bravoDor.SystemFrameworks;
using static bravoDor.SystemFrameworks.Security;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Admin
{
    public partial class EcsHome : System.Web.UI.Page
    {

        /// <summary>
        /// Used only to screen the typed inputs in btnRBI_Click; decryption of report columns goes
        /// through the separate sec instance below.
        /// </summary>
        private Security ObjSec = new Security();

        /// <summary>
        /// Source of every report query on this page: each generator asks it for a reader or
        /// DataTable keyed by batch, settlement date and the session TOCode.
        /// </summary>
        private CommonBZ clsRBI = new CommonBZ();
        private MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Shared output buffer for the current report. Every Generate* method assigns a new
        /// StringBuilder before appending, and the heading, total and footer helpers append to
        /// whatever builder is assigned at the time. A helper called before its generator has reset
        /// the builder would write into the previous report's text.
        /// </summary>
        StringBuilder strrpt;
        /// <summary>
        /// Width of the dash rules in the check register; the payment register rules use this width
        /// plus 6, giving 126 dashes.
        /// </summary>
        const int lineLength = 120;
        /// <summary>
        /// Page number printed in headings. DispHeader1, DispHeader and ECSPageHead add one before
        /// printing. EDispHeader1 and AbsHeader1 print it unchanged, so their callers set or
        /// advance it themselves.
        /// </summary>
        private int pgno ;
        const int lineLength1 = 120;
        /// <summary>
        /// Grand totals for the payment register, summed across all DO groups. They start at zero
        /// with each page instance and only GeneratePaymentRegister adds to them.
        /// </summary>
        long Gecsnet = 0;
        long Gbillnet = 0;
        long Gnsd = 0;
        long Gnsdchq = 0;
        long Gptax = 0;
        /// <summary>
        /// Running totals for one group. DispDOtotal prints them for a DO, and the check register
        /// prints them, together with Deval, on its closing total line.
        /// </summary>
        long Decsnet = 0, Dbillnet = 0, Dnsd = 0, Deval = 0, Dptax = 0, Dnsdchq = 0;
        /// <summary>
        /// SalMaxAmount and SalTotal are taken from the RBI header row after UpdateRBIHeaderData
        /// fills it in. btnRBI_Click copies them back into the max-amount and total boxes.
        /// </summary>
        long SalMaxAmount = 0;
        long SalTotal = 0;
        long NSDMaxAmount = 0;
        long Total = 0;
        long NSDTotal = 0;
        /// <summary>
        /// Line counter for the DO-wise report page. ECSNSDReport also adds to it and resets it,
        /// because its NSD block is appended onto the same page.
        /// </summary>
        int Lcount = 0;
        /// <summary>
        /// Day-and-month key used in three report file names and in their download links. It is
        /// taken from the dd/MM/yyyy date text. Because it is static it keeps its value across
        /// requests and page instances.
        /// </summary>
        private static string mon = "";
        /// <summary>
        /// Last character of the batch number, padded to two digits when it becomes part of the RBI
        /// file name.
        /// </summary>
        private string ecsbatch = "";
        private Security sec = new Security();
        private CounterBZ counter = new CounterBZ();
        /// <summary>
        /// Static prefix for the RBI file name. The full generated name is kept in
        /// Session["fname"], which the download link reads.
        /// </summary>
        static string fname="";
        /// <summary>
        /// Number of rows in the RBI data, set by UpdateRBIHeaderData and printed as the nine-digit
        /// item count in the RBI header record.
        /// </summary>
        private int Itemcount;
        private int ecsbatchcount;

        /// <summary>
        /// Runs on every request before the button handlers. The error label and the links panel
        /// therefore start hidden each time, and the links appear only when btnDownload_Click makes
        /// the panel visible in that same postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
            PanelUpload.Visible = false;
            txtbatch.AutoPostBack = false;


        }
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
        /// <summary>
        /// Main entry for generating reports. The order matters: the date lookup fills txtFromDate
        /// before anything else runs. The check register, payment register and duplicate lists run
        /// for any batch. The date-keyed reports run only when a date was found. Any exception
        /// stops the remaining steps and shows its message, and files already written are left in
        /// place.
        /// </summary>
        protected void btnRBI_Click(object sender, EventArgs e)
        {
            try
            {
                // Screens all six boxes as one concatenated string, so a value rejected in any box
                // rejects the whole request. The four amount boxes hold the outputs of the
                // previous run.
                if(!ObjSec.PreventSqlInjection(txtFromDate.Text+txtbatch.Text+txtmaxamt.Text+txttotal.Text+txtnsd1.Text+txtnsd2.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                } 

                 // Replaces whatever date was typed with the batch's stored settlement date. For
                 // an unknown batch, or one that is not eleven characters long, the date is left
                 // empty.
                 getCreditDateforBatch();
                 SalMaxAmount = 0;
                 SalTotal = 0;
                 NSDMaxAmount = 0;
                 NSDTotal = 0;

                GenerateEcsCheckRegister();
                GeneratePaymentRegister();
                // "N" writes the duplicate-name list and "A" the duplicate account-number list.
                // Month and year are passed as zero, and the batch text goes to the query as well.
                GetDuplicateNameACNo(0, 0, "N",Session["TOCode"].ToString());
                GetDuplicateNameACNo(0, 0, "A",Session["TOCode"].ToString());

                // An empty date means no settlement date was found for the batch, so the RBI,
                // upload, bank-wise and DO-wise reports are skipped.
                if (txtFromDate.Text.Trim() != "")
                {
                    // Takes characters 0-1 and 3-4 of the dd/MM/yyyy text, giving the day followed
                    // by the month. A date shorter than five characters would throw here.
                    mon = txtFromDate.Text.Substring(0, 2) + txtFromDate.Text.Substring(3, 2);
                    fname = "ACH-CR";
                    // Must run before the boxes below are filled, because it sets SalMaxAmount and
                    // SalTotal from the header row. It also stores the generated file name in
                    // Session["fname"] for the download link.
                    GenerateRBIRep("S", fname);
                    GenerateEcsUploadfiles1();
                    GenerateEcsUploadfiles2();
                    GenerateBankwiseRep();
                    GenerateBankAbsRep();
                    GenerateDOwiseRep();
                    GenerateEcsUploadfiles1();
                    GenerateEcsUploadfiles2();
                    MessageAlert("ECS Reports are Created");
                }

                // Shows the RBI header figures to the user. The NSD fields keep the zero set
                // above, because the methods here that use the name NSDTotal declare their own
                // locals.
                txtmaxamt.Text = SalMaxAmount.ToString();
                txttotal.Text = SalTotal.ToString();
                txtnsd1.Text = NSDMaxAmount.ToString();
                txtnsd2.Text = NSDTotal.ToString();
                    
            
            }
            catch (Exception ex)
            {
                // Every failure in the steps above ends here, including the ArgumentException from
                // GetReportFilePath when the batch text produces a name outside the report folder.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message; 
             
            }  
        }
        /// <summary>
        /// Column headings for the bank/branch report, between two 120-dash rules. The widths
        /// 5+36+30+10+15 match the detail and total lines in GenerateBankwiseRep.
        /// </summary>
        private void EColumnheading1()
        {
            // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
            strrpt.Append(string.Format("\r\n\t{0,-5}{1,-36}{2,-30}{3,10}{4,15}", "S.No", " AcctNo", "  Name "
                , "  Amount ", " Account Type "));
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
        }
        /// <summary>
        /// Title and page line for the bank/branch report. It prints pgno without changing it, so
        /// GenerateBankwiseRep manages the number.
        /// </summary>
        private void EDispHeader1()
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append(string.Format("\r\n{0,45}{1,15}", "Bank  / Branchwise Report  ", "Page No. :" + pgno));
            strrpt.Append(string.Format("\r\n{0,35}{1,12}", "For the Date of ", txtFromDate.Text));
        }
        /// <summary>
        /// Opens a DO-wise page. It advances pgno and writes seven lines: title, date, DO code and
        /// description, rule, two heading rows and a closing rule. That is why callers set Lcount
        /// to 7 afterwards.
        /// </summary>
        private void ECSPageHead(string docode, string dodesc)
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            pgno++;
            strrpt.Append(string.Format("\r\n\t{0,55}{1,10}{2,5}", "Details of Pay Bills Passed under ECS Scheme for the  ", "PageNo:" , pgno));
            strrpt.Append(string.Format("\r\n\t{0,10}{1,-55}", "", "date  of  " + txtFromDate.Text));
            strrpt.Append(string.Format("\r\n\t{0,20}{1,-55}", "D.O Code & Desc :", docode.ToUpper() + "-" + dodesc.ToString()));
            strrpt.Append(Getline());
            strrpt.Append(string.Format("\r\n{0,-5}{1,-5}{2,-11}{3,-8}{4,-11}{5,10}{6,6}{7,6}{8,7}{9,10}"
                                        , "SNo.", "Bill", "Presented", "Tokenno", "Passed"
                                        , " Bill Net", " P.Tax", " NSDChq", " NSDECS", "ECS-Net"));
            strrpt.Append(string.Format("\r\n{0,-5}{1,-5}{2,-11}{3,-9}{4,-11}", "", "No.", "  Date"
                , "", "  Date"));
            strrpt.Append(Getline());
        }
        /// <summary>
        /// Eighty-dash rule preceded by a line break, used inside ECSPageHead.
        /// </summary>
        private string Getline()
        {
            return "\r\n" + "-".PadLeft(80, '-');
        }
        /// <summary>
        /// Same eighty-dash rule, used by the NSD block and its total.
        /// </summary>
        private string Getline1()
        {
            return "\r\n" + "-".PadLeft(80, '-');
        }
        /// <summary>
        /// Resolves a report name inside the AGReports folder and returns the full path. It throws
        /// ArgumentException when the result leaves that folder or lands in a subfolder. For
        /// example, a batch text containing "..\" or a folder separator is rejected. The check and
        /// payment registers, both upload files and the duplicate lists get their paths here.
        /// </summary>
        private string GetReportFilePath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("../AGReports/"));
            // Adds a trailing separator so the prefix test compares a whole folder name. Without
            // it, a sibling folder whose name merely starts with "AGReports" would also pass.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            // Searching for a separator from the end of the base path onward catches names that
            // point into a subfolder, which the prefix test alone would accept.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)
                || fullPath.IndexOf(Path.DirectorySeparatorChar, baseDir.Length) >= 0)
            {
                throw new ArgumentException("Enter valid Input");
            }
            return fullPath;
        }
        /// <summary>
        /// Column headings for the bank-wise abstract, between 120-dash rules. The widths
        /// 5+50+12+15 match the branch lines printed in GenerateBankAbsRep.
        /// </summary>
        private void AbsColumnheading1()
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
            strrpt.Append(string.Format("\r\n\t{0,-5}{1,-50}{2,12}{3,15}", "SNo", " Bank / Branch "
                , "Branchcode", "   Amount "));
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
        }
        /// <summary>
        /// Title and page line for the abstract. It has no leading line break, so at the top of the
        /// report it starts on the first line. It prints pgno without advancing it.
        /// </summary>
        private void AbsHeader1()
        {
            // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append(string.Format("{0,45}{1,15}", "Bankwise Abstract Report  "
                , "Page No. :" + pgno));
            strrpt.Append(string.Format("\r\n{0,35}{1,12}", "For the Date of ", txtFromDate.Text));
        }

        /// <summary>
        /// Two-row column headings for the ECS check register. The second row only labels the
        /// "Ecsnet+NSD for RBI" column, which holds the per-token sum of decrypted amounts.
        /// </summary>
        private void Columnheading1()
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpt.Append(string.Format("\r\n\t{0,-7}{1,-10}{2,6}{3,10}{4,10}{5,10}{6,10}{7,15}{8,15}{9,15}",
                "Sl.No", "TokenNo", "BillCode ", "Billnet", " NSD ", "P.Tax", "Ecsnet","Ecsnet+NSD","Bill.Pre.date","Bill Pas.Date"));
            strrpt.Append(string.Format("\r\n\t{0,-7}{1,-10}{2,6}{3,10}{4,10}{5,10}{6,10}{7,15}{8,15}{9,15}",
             "", "", " ", "",  "  ", "", "","for RBI","",""));

            strrpt.ToString();

            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            
        }

        /// <summary>
        /// Check register title. It advances pgno and includes the batch number in the title line.
        /// </summary>
        private void DispHeader1()
        {

            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            pgno++;
            strrpt.Append(string.Format("{0,80}{1,10}{2,20}", "LIST OF PASSED BILLS FOR THE BATCH OF",txtbatch.Text, "Page No. :" + pgno));
            strrpt.Append(string.Format("\r\n{0,50}{1,12}", "For the Date of ", txtFromDate.Text));
        }
        /// <summary>
        /// Payment register column headings, using 126-dash rules to match the wider detail and
        /// total lines.
        /// </summary>
        private void Columnheading()
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength + 6, '-'));
            strrpt.Append(string.Format("\r\n\t{0,-5}{1,-10}{2,12}{3,9}{4,-13}{5,-20}{6,-10}{7,-10}{8,-10}{9,-10}{10,-10}{11,-10}",
                "Sl.No", "", "To Whom Paid", "", "Token No", "Name of Messenger","Voucher","Bill Net","P.Tax", "NSD-ECS", "NSD-CHQ","ECS Net"));
            strrpt.Append(string.Format("\r\n\t{0,15}{1,-20}", "", "Drawing Officer"));

            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength + 6, '-'));
        }
        /// <summary>
        /// Payment register title. It advances pgno, so GeneratePaymentRegister starts it at 0 to
        /// print page 1.
        /// </summary>
        private void DispHeader()
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            pgno++;
            strrpt.Append(string.Format("\r\n{0,80}{1,12}{2,20}", "Register of Cheque Deliverd - Payment Date",txtFromDate.Text, "Page No. :" + pgno));
            strrpt.Append(string.Format("\r\n{0,50}{1,12}", "For the Date of ", txtFromDate.Text));
        }


        /// <summary>
        /// Prints the D* running totals for one DO under a 126-dash rule. Callers clear the totals
        /// afterwards so the next DO starts from zero.
        /// </summary>
        private void DispDOtotal(string docode)
        {
            //// 012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength + 6, '-'));
            strrpt.Append(string.Format("\r\n\t{0,-10}-{1,-23}{2,9}{3,-23}{4,10}{5,10}{6,10}{7,10}{8,10}{9,10}", 
                  docode.ToString(), "Total", "", "", "", Dbillnet.ToString(), Dptax.ToString(), 
                Dnsd.ToString(), Dnsdchq.ToString(), Decsnet.ToString()));
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength + 6, '-'));
        }
        /// <summary>
        /// Swaps the first two parts of a ten-character date. For example, "ab/cd/efgh" becomes
        /// "cd/ab/efgh", turning dd/MM/yyyy into MM/dd/yyyy for the queries. An empty or blank
        /// value returns "". A non-empty value shorter than ten characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" 
                    + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Shows a browser alert after the page loads. Single quotes become double quotes so the
        /// text cannot end the JavaScript string early. Every call registers under the key
        /// "change", and RegisterStartupScript ignores later registrations with the same type and
        /// key, so only the first alert in a request is sent.
        /// </summary>
        private void MessageAlert(string Message)
        {
            Message = Message.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(Message);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        /// <summary>
        /// Heading for the NSD listing that follows a DO's totals. Callers count it as five lines
        /// of the page.
        /// </summary>
        private void PageNSDHead()
        {
            strrpt.Append(string.Format("\r\n\n\n{0,25}{1,-30}", "", "NSD Details"));
            strrpt.Append(Getline1());
            strrpt.Append(string.Format("\r\n{0,-3}{1,-20}{2,-16}{3,-20}{4,-12}{5,8}", 
                "S.No", "Bank Name", "Acct_No", " NSD Detail", "Bankcode", "NSD Amt"));
            strrpt.Append(Getline1());


        }
        /// <summary>
        /// Certification text printed after each DO's totals and NSD listing in the DO-wise report.
        /// </summary>
        private void DispFooter()
        {
            //                                  1         2         3         4         5         6         7         8         9
            //                        0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            strrpt.Append(string.Format("\r\n\t{0,-3}{1,-60}", "", "Certified that the ECS net amount was sent to RBI/NCC"));
            strrpt.Append(string.Format("\r\n\t{0,-3}{1,-60}", "", "for credit into the individual Accounts and NSD to "));
            strrpt.Append(string.Format("\r\n\t{0,-3}{1,-60}", "", "respective agencies."));
            strrpt.Append(string.Format("\r\n\n\n\t{0,-40}{1,-40}", "", "Senior Supdt(Cash Section)/APAO"));
        }
        /// <summary>
        /// Only builds download URLs; it does not check that the files exist. A missing
        /// Session["fname"] or a batch text shorter than eleven characters throws, and the message
        /// is shown in the error label. The names must match those the generators wrote, including
        /// the static mon value from the last generate run.
        /// </summary>
        protected void btnDownload_Click(object sender, System.EventArgs e)
        {
            try {

                // Makes the link panel visible for this response only, because Page_Load hides it
                // again on the next request.
                PanelUpload.Visible = true;
                lnkBankWiseAbsReport.NavigateUrl = "../AGReports/BankBrAbs"+Session["TOCode"].ToString()+ mon.ToString() + ".txt";
                lnkBankWiseReport.NavigateUrl = "../AGReports/BankBr" + Session["TOCode"].ToString() + mon.ToString() + ".txt";
                lnkDOWiseReport.NavigateUrl = "../AGReports/Dodebit" + Session["TOCode"].ToString() + mon.ToString() + ".txt";
                lnkECSCheckRegister.NavigateUrl = "../AGReports/ECSCHK-" + txtbatch.Text + ".txt";
                // Takes batch characters 6-7, then 4-5, then 10. For a batch "ABCDEFGHIJK" this
                // gives "GHEFK", so the link becomes "mm" + TOCode + "GHEFK.txt", the same name
                // GenerateEcsUploadfiles1 writes.
                lnkECSUploadFile1.NavigateUrl = "../AGReports/mm" + Session["TOCode"].ToString() + txtbatch.Text.Substring(6, 2) + txtbatch.Text.Substring(4, 2) + txtbatch.Text.Substring(10, 1) + ".txt";
                lnkECSUploadFile2.NavigateUrl = "../AGReports/mb" + Session["TOCode"].ToString() + txtbatch.Text.Substring(6, 2) + txtbatch.Text.Substring(4, 2) + txtbatch.Text.Substring(10, 1) + ".txt";
                lnkRBIReport.NavigateUrl = "../AGReports/" + (Session["fname"].ToString()) + ".txt";
                lnkPaymentRegister.NavigateUrl = "../AGReports/Payreg-" + txtbatch.Text + ".txt";
                lnkEmployeeReport.NavigateUrl = "../AGReports/DuplicateEmployee-" + txtbatch.Text + ".txt";
                lnkAccountNoDetails.NavigateUrl = "../AGReports/DuplicateAccountNo-" + txtbatch.Text + ".txt";

            }
            catch (Exception ex)
            {
                 ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message; 
            }
        }
        /// <summary>
        /// Fills AMOUNT, PEN_ACCNO and DES_CODE from the encrypted evalue on rows whose Flag is
        /// "1", then adds an Int64 ECSNet column for every row. UpdateRBIHeaderData and
        /// GenerateRBIRep both read that column. Exceptions are caught and only their message is
        /// stored, so the caller goes on with the rows already updated.
        /// </summary>
        private void DecryptEmployeeDataforRBI(DataTable EcsData)
        {
            try
            {
                foreach (DataRow dr1 in EcsData.Rows)
                {
                    if (dr1["Flag"].ToString()=="1")
                    {
                        // The decrypted text is hyphen-joined: amount first, code last, and the
                        // account number in between, which may itself contain hyphens.
                        string ss = sec.DecryptString(dr1["evalue"].ToString());

                        string[] ecsdata = ss.Split('-');

                        int length = ecsdata.Length;
                        string acctno="";
                        dr1["DES_CODE"] = ecsdata[length - 1].ToString();
                        dr1["AMOUNT"] = ecsdata[0].ToString();
                        // Rejoins the middle parts with hyphens and drops the trailing one. For
                        // example, "1500-12-34-X" gives AMOUNT 1500, PEN_ACCNO "12-34" and
                        // DES_CODE "X". With only two parts the account is empty and Remove
                        // throws.
                        for (int i = 1; i < length - 1; i++)
                        {
                            acctno +=(ecsdata[i].ToString())+"-";

                        }
                        acctno = acctno.Remove(acctno.Length - 1, 1);
                        dr1["PEN_ACCNO"] = acctno;

                    }
                }



                EcsData.Columns.Add("ECSNet", typeof(Int64));
                foreach (DataRow dr in EcsData.Rows)
                {
                    // Parses with the invariant culture so a decimal point is read the same on any
                    // server. The double is rounded to the nearest integer, with ties going to the
                    // even value, so "1500.00" becomes 1500 and "10.5" becomes 10.
                    dr["ECSNet"] = Convert.ToInt64(double.Parse(dr["AMOUNT"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Decrypts the bank code, account number and ecsnet columns in place. The columns must be
        /// string-typed to hold the decrypted text.
        /// </summary>
        private void DecryptEmployeeDataforEcsUpload2(DataTable EcsData)
        {

            foreach (DataRow dr in EcsData.Rows)
            {
                dr["BANKCODE"] = sec.DecryptString(dr["BANKCODE"].ToString());
                dr["ACCTNO"] = sec.DecryptString(dr["ACCTNO"].ToString());

                dr["ecsnet"] = sec.DecryptString(dr["ecsnet"].ToString());

            }
        }
        /// <summary>
        /// Decrypts the branch code, account and amount in place, then inner-joins the rows to the
        /// bank table and the branch table and returns the flattened result. Rows whose codes match
        /// no bank or no branch are dropped. A branch code or RBICODE shorter than six characters
        /// throws in Substring.
        /// </summary>
        private DataTable DecryptEmployeeDataforBankWise(DataTable EcsData, DataTable BankDT, DataTable BranchDT)
        {


            foreach (DataRow dr in EcsData.Rows)
            {
                dr["brcode"] = sec.DecryptString(dr["brcode"].ToString());
                dr["ACCTNO"] = sec.DecryptString(dr["ACCTNO"].ToString());
                dr["ECSNET"] = sec.DecryptString(dr["ECSNET"].ToString());
            }

            // The bank match uses only the first six characters of the branch code, while the
            // branch match uses the whole code.
            var query = from ED in EcsData.AsEnumerable()
                        join BK in BankDT.AsEnumerable() on ED.Field<string>("brcode").ToString().Substring(0, 6) equals BK.Field<string>("RBICODE").ToString().Substring(0, 6)

                        join BR in BranchDT.AsEnumerable() on ED.Field<string>("brcode") equals BR.Field<string>("RBI_CODE")

                        select new
                        {
                            // The derived bank code is the same six-character prefix used in the
                            // join above.
                            bankcode = ED.Field<string>("brcode").ToString().Substring(0, 6),
                            brcode = ED.Field<string>("brcode"),
                            acctno = ED.Field<string>("ACCTNO"),
                            name = ED.Field<string>("NAME"),
                            ecsnet = ED.Field<string>("ECSNET"),
                            accttype = ED.Field<Int32>("accttype"),
                            ban_name = BK.Field<string>("BAN_NAME"),
                            br_name = BR.Field<string>("BR_NAME")

                        };
            return ToDataTable(query.ToList());
        }

        /// <summary>
        /// Writes the batch totals into the RBI header rows. Itemcount becomes the row count. Total
        /// is the sum of ECSNet, and the maximum starts at 0, so amounts 100, 250 and 50 give a
        /// total of 400 and a maximum of 250, while an empty table gives 0 for both. Total and
        /// SalMaxAmount here are locals; GenerateRBIRep later copies the header values into the
        /// fields.
        /// </summary>
        private void UpdateRBIHeaderData(DataTable EcsData, DataTable HeaderData)
        {
            Itemcount = EcsData.Rows.Count;
            EcsData.Compute("Sum(ECSNet)", "1 = 1");


            long Total = 0;
            for (int i = 0; i < EcsData.Rows.Count; i++)
            {
                Total += Convert.ToInt64(EcsData.Rows[i]["ECSNet"]);
            }
            long SalMaxAmount = 0;


         
            for (int i = 0; i < EcsData.Rows.Count; i++)
            {
                if (Convert.ToInt64(EcsData.Rows[i]["ECSNet"]) > SalMaxAmount)
                {
                    SalMaxAmount = Convert.ToInt64(EcsData.Rows[i]["ECSNet"]);
                }

            }


            // Parses the date text explicitly as dd/MM/yyyy, so the result does not depend on the
            // server's culture.
            System.Globalization.DateTimeFormatInfo dateInfo = new System.Globalization.DateTimeFormatInfo();
            dateInfo.ShortDatePattern = "dd/MM/yyyy";
            DateTime date = Convert.ToDateTime(txtFromDate.Text.Trim(), dateInfo);
            // Makes setdate writable before assigning it, since assigning a read-only column
            // throws ReadOnlyException.
            HeaderData.Columns["setdate"].ReadOnly = false;
            foreach (DataRow dr in HeaderData.Rows)
            {
               dr["maxamount"] = SalMaxAmount;
                 dr["total"] = Total;

                // Stored as ddMMyyyy, which is the form printed in the eight-character date field
                // of the RBI header record.
                dr["setdate"] = date.ToString("ddMMyyyy");

            }
        }

        /// <summary>
        /// Decrypts the bank code, account and NSD amount, joins the rows to the bank and branch
        /// names, and sums NSD per branch, account, bank, branch, DO and name. For example, two
        /// rows with the same key and NSD values 200 and 300 become one row with 500. The decrypted
        /// NSD goes into a new Int64 column so the sum can read it as Int64.
        /// </summary>
        private DataTable DecryptDataforDOWiseNsdEcs(DataTable EcsData, DataTable BankDT, DataTable BranchDT)
        {


            EcsData.Columns.Add("NsdDecrypt", typeof(Int64));
            foreach (DataRow dr in EcsData.Rows)
            {
                dr["bankcode"] = sec.DecryptString(dr["bankcode"].ToString());
                dr["acctno"] = sec.DecryptString(dr["acctno"].ToString());
                dr["NsdDecrypt"] = sec.DecryptString(dr["nsd"].ToString());

            }

            var query = from ED in EcsData.AsEnumerable()
                        join BK in BankDT.AsEnumerable() on ED.Field<string>("bankcode").ToString().Substring(0, 6) equals BK.Field<string>("RBICODE").ToString().Substring(0, 6)

                        join BR in BranchDT.AsEnumerable() on ED.Field<string>("bankcode") equals BR.Field<string>("RBI_CODE")

                        group ED by new
                        {
                            brcode = ED.Field<string>("bankcode"),
                            acctno = ED.Field<string>("acctno"),
                            bankname = BK.Field<string>("BAN_NAME"),
                            branch = BR.Field<string>("BR_NAME"),
                            docode = ED.Field<string>("docode"),
                            name = ED.Field<string>("name")
                       }
                      into g
                     
                        select new
                           {
                               bankcode = g.Key.brcode,
                               acctno=g.Key.acctno,
                               nsd = g.Sum(ED => ED.Field<Int64>("NsdDecrypt")),
                               bankname=g.Key.bankname,
                               branch=g.Key.branch,
                               docode=g.Key.docode,
                               name=g.Key.name
                           } ;

              // Reprojects the grouped rows into a flat anonymous type so ToDataTable can build
              // columns from its properties.
              var query1 = from x in query.ToList()
                        select new 
                        {
                          bankcode= x.bankcode,
                          acctno =x.acctno,
                          nsd = x.nsd,
                          bankname = x.bankname,
                          branch = x.branch,
                          docode = x.docode,
                          name = x.name
                        };
            return ToDataTable(query1.ToList());
          }

        /// <summary>
        /// Turns a list of objects into a DataTable with one column per public property, in the
        /// order TypeDescriptor returns them, which is declaration order for the anonymous types
        /// used here. Property types must be ones DataColumn accepts; a Nullable&lt;T&gt; property
        /// makes Columns.Add throw. An empty list gives a table with columns and no rows.
        /// </summary>
        public DataTable ToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection props =TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                table.Columns.Add(prop.Name, prop.PropertyType);
            }
            // One buffer is reused for every row; Rows.Add copies the values into the new row, so
            // the next item does not overwrite earlier rows.
            object[] values = new object[props.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }

//report creator


        private void GenerateRBIRep(string accttype,string fname)
        {
            // Writes the RBI text file: one header record built from the RBI header query, then
            // one detail record per ECS row. LastBrcode holds the previous row's column-9 value,
            // so consecutive rows with the same value can be told apart by a suffix.
            string LastBrcode = "";
            string Brcode;
            int EmpCount = 0;
            // This local counts only rows with acct_type "10" and is shown in lblTotEmp. The
            // header record uses the field this.Itemcount, which counts all rows.
            int Itemcount = 0;

            strrpt = new StringBuilder();

         

            // Passes the date in MM/dd/yyyy form and the fixed type "S".
            DataTable EcsData = clsRBI.GetEcsDataforRBI(txtbatch.Text,FormateGivenDate(txtFromDate.Text), "S", Session["TOCode"].ToString());
            DecryptEmployeeDataforRBI(EcsData);


            // The header query is keyed only by TOCode. Its reader is loaded into a table so
            // UpdateRBIHeaderData can modify the rows.
            SqlDataReader HeaderReader = clsRBI.GenerateRBIHeader(Session["TOCode"].ToString());
            DataTable HeaderData = new DataTable();
            HeaderData.Load(HeaderReader);
            char DefValue='0';

            // The batch's last character is padded with '0' to two digits, so a batch ending in
            // "3" contributes "03" to the file name.
            ecsbatchcount = txtbatch.Text.ToString().Count();

            ecsbatch = txtbatch.Text.ToString().Substring(ecsbatchcount - 1, 1);
		   
	   // Builds prefix-IFSC-user_no-today's date as ddMMyyyy-TOCode followed by the two-digit
	   // batch suffix-INP. The date is the server's current date, not the settlement date. Rows[0]
	   // is read here, so the header query must return a row for the method to get any further.
	   fname = fname + "-"+HeaderData.Rows[0]["IFSC"].ToString()+"-"+ HeaderData.Rows[0]["user_no"].ToString()+"-"
                    + System.DateTime.Now.ToString("ddMMyyyy") + "-" + Session["TOCode"].ToString() + ecsbatch.PadLeft(2, DefValue).ToString() + "-INP";
            // Saved per session because the static fname field only keeps the prefix, and the
            // download link needs the full name.
            Session["fname"] = fname;
            // Must run before the header record is formatted, because that record reads maxamount,
            // total and setdate from the row this call fills in.
            UpdateRBIHeaderData(EcsData, HeaderData);

            if (HeaderData.Rows.Count >= 1)
            {
               


                // The header record: amounts are multiplied by 100 and zero-padded to 13 digits,
                // so a maximum of 250 prints as "0000000025000". The item count is zero-padded to
                // nine digits. Fields are positional, so any width change shifts every later
                // field.
                strrpt.Append(string.Format("{0,2}{1,7}{2,-40}{3,-14}{4,9}{5,9}{6,15}{7,3}{8,13}{9,13}{10,8}{11,10}{12,10}{13,3}{14,18}{15,-18}{16,11}{17,-35}{18,9}{19,2}{20,57}"
                    , "12", " ", HeaderData.Rows[0]["user_name"].ToString(), " "
                    , HeaderData.Rows[0]["tapeno"].ToString().PadLeft(9, DefValue), " "," "
                    , HeaderData.Rows[0]["ledgerno"].ToString()
                    , (Convert.ToInt64(HeaderData.Rows[0]["maxamount"]) * 100).ToString().PadLeft(13, DefValue), 
                    (Convert.ToInt64(HeaderData.Rows[0]["total"]) * 100).ToString().PadLeft(13, DefValue), HeaderData.Rows[0]["setdate"].ToString(), " ", " ", " ",
                    HeaderData.Rows[0]["user_no"].ToString(),
                   txtbatch.Text.ToString(), HeaderData.Rows[0]["spon_bbcod"].ToString(), HeaderData.Rows[0]["useractno"].ToString(), this.Itemcount.ToString().PadLeft(9, DefValue), 
                    " ", " "));
                strrpt.Append("\r\n");

                // Keeps the header figures in the fields that btnRBI_Click shows after all reports
                // are done.
                if (HeaderData.Rows[0]["maxamount"].ToString().Length != 0)
                {
                    SalMaxAmount = Convert.ToInt64(HeaderData.Rows[0]["maxamount"].ToString());
                    SalTotal = Convert.ToInt64(HeaderData.Rows[0]["total"].ToString());
                
                }
            }
            foreach (DataRow dr in EcsData.Rows)
            {
                EmpCount++;
                if (dr["acct_type"].ToString() == "10")
                {
                    Itemcount++;
                }
                // When a row repeats the previous row's column-9 value, the code gets "-" and the
                // current SB count appended, cut to seven characters first when longer than eight.
                // For example, "ABCDEFGHIJ" with a count of 4 becomes "ABCDEFG-4". A first
                // occurrence is printed unchanged.
                if (LastBrcode == dr[9].ToString())
                {

                    if (dr[9].ToString().Length > 8)
                    {
                        Brcode = dr[9].ToString().Substring(0, 7) + "-" + Itemcount.ToString();
                    }
                    else
                    {
                        Brcode = dr[9].ToString() + "-" + Itemcount.ToString();
                    }
                }
                else
                {
                    Brcode = dr[9].ToString();
                }
                // Caps the code at 13 characters, the width of its fixed field.
                if (Brcode.ToString().Length > 13)
                {
                    Brcode = Brcode.Substring(0, 13);
                }
                                                     
                // The detail record: column 10 is multiplied by 100 and zero-padded to 13 digits.
                // The reference field joins the running row number with the raw column-9 value.
                // Columns are read by position, so the query's column order is part of the format.
                strrpt.Append(string.Format("{0,2}{1,9}{2,2}{3,3}{4,-15}{5,-40}{6,9}{7,7}{8,-20}{9,-13}{10,13}{11,10}{12,10}{13,1}{14,2}{15,11}{16,-35}{17,-11}{18,18}{19,30}{20,3}{21,15}{22,20}{23,7}",
                     "23", " ", dr[2].ToString(), dr[3].ToString(), " ", dr[5].ToString(), " ", " ", dr[8].ToString(), " ",
                   (Convert.ToInt64(dr[10])*100).ToString().PadLeft(13,DefValue), " ", " ", " ", " ",
                   dr[1].ToString(),
                    dr[4].ToString(), dr[6].ToString(), dr[7].ToString(), EmpCount.ToString() + dr[9].ToString(), "ECS", " ", " ", " "));


                LastBrcode = dr[9].ToString();
                strrpt.Append("\r\n");
            }
            lblTotEmp.Text = Itemcount.ToString();
            // Built with MapPath directly from the header-derived name, unlike the reports that go
            // through GetReportFilePath.
            string filePath = Server.MapPath("../AGReports/") + fname + ".txt";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();

            MessageAlert("Data Exported to RBI text file");
            
             
        }
        private void GenerateEcsCheckRegister()
        {
            // Writes the ECS check register: one line per token that has both a header row and
            // decrypted ECS rows. The decrypted per-token sum is shown beside the stored ECS net
            // so the two can be compared.
            Decsnet = 0;
            Dbillnet = 0;
            Dptax = 0;
            Dnsd = 0;
            strrpt = new StringBuilder();

            // One header row per token, carrying the bill number, bill net, P.Tax, NSD, ECS net
            // and both dates.
            SqlDataReader HeaderReader = clsRBI.GenerateECSCheckRegister(txtbatch.Text, Session["userid"].ToString(),Session["TOCode"].ToString());
            DataTable Header = new DataTable();
            Header.Load(HeaderReader);


            DataTable ECSData = new DataTable();
             ECSData = clsRBI.GetECSDataCheckRegister(txtbatch.Text, Session["userid"].ToString(),Session["TOCode"].ToString());
            // Holds the amount decrypted from evalue. Only the first hyphen-separated part is
            // used, and it must be a plain integer for Convert.ToInt64.
            ECSData.Columns.Add("DecryptEvalue", typeof(Int64));
            foreach (DataRow dr in ECSData.Rows)
            {
                string ss = sec.DecryptString(dr["evalue"].ToString());

                string[] ecsdata = ss.Split('-');

                Int64 Bnet = Convert.ToInt64(ecsdata[0]);
                dr["DecryptEvalue"] = Bnet;
            }
            DataTable sumTable = new DataTable();
            sumTable.Columns.Add("Tokenno",typeof(Int64));
            sumTable.Columns.Add("DecryptEvalue", typeof(decimal));

            // Sums DecryptEvalue per token in one pass. This relies on rows arriving grouped by
            // Tokenno, since a group is closed whenever the token changes. For example, tokens 11,
            // 11, 12 with values 100, 200 and 50 give the rows (11, 300) and (12, 50). An empty
            // table gives no rows.
            decimal tokenSum = 0;
            int i = 0;
            long lastToken = 0;
            foreach (DataRow dr1 in ECSData.Rows)
            {
                long token = Convert.ToInt64(dr1["Tokenno"]);

                if (lastToken == Convert.ToInt64(dr1["Tokenno"]))
                {
                    tokenSum = tokenSum + Convert.ToDecimal(dr1["DecryptEvalue"].ToString());

                }
                else
                {
                    // On the first row there is no earlier group to store, so only later token
                    // changes add a row.
                    if (i != 0)
                    {                          
                        sumTable.Rows.Add(Convert.ToInt64(lastToken), Convert.ToDecimal(tokenSum));
                        tokenSum = 0;

                    }
                    lastToken = Convert.ToInt64(dr1["Tokenno"]);
                    tokenSum = tokenSum + Convert.ToDecimal(dr1["DecryptEvalue"]);

                }
                // The last group is never followed by a token change, so it is stored when the
                // final row has been added in.
                if (i == ECSData.Rows.Count - 1)
                {
                    sumTable.Rows.Add(Convert.ToInt64(lastToken), Convert.ToDecimal(tokenSum));
                }
                i++;
            }
            // Inner join, so tokens without decrypted rows drop out. The (long) casts unbox the
            // values and throw InvalidCastException unless both Tokenno columns hold Int64.
            var query = from table2 in Header.AsEnumerable()
                        join table3 in sumTable.AsEnumerable()
                        on (long)table2["Tokenno"] equals (long)table3["Tokenno"]

                        select new
                        {
                            bpsno =Convert.ToInt64(table2["bpsno"]),
                            Tokenno = Convert.ToInt64(table2["Tokenno"]),
                            Billno = Convert.ToString(table2["Billno"]),
                            bnet = Convert.ToDecimal(table2["bnet"]),
                            Ptax = Convert.ToDecimal(table2["Ptax"]),
                            nsdtotal = Convert.ToDecimal(table2["nsdtotal"]),
                            ECSNet = Convert.ToDecimal(table2["ECSNet"]),
                            bpdate = table2["bpdate"].ToString(),
                            setdate = table2["setdate"].ToString(),
                            Decryptvalue = Convert.ToDecimal(table3["DecryptEvalue"]),
                        };
            DataTable bdt = ToDataTable(query.ToList());


            // With no joined rows the file is still written, containing only the page break.
            if (bdt.Rows.Count != 0)
            {
                System.Globalization.DateTimeFormatInfo dateInfo = new System.Globalization.DateTimeFormatInfo();
                dateInfo.ShortDatePattern = "dd/MM/yyyy";
                int icount = 0;
                int ct = 1;
                DispHeader1();
                Columnheading1();
                
                // Counts the heading lines already on the page, so a page break comes once the
                // count passes 65.
                icount = 6;
                foreach (DataRow dr in bdt.Rows)
                {
                    // 012345678901234567890123456789012345678901234567890123456789012345678901234567890 
                     strrpt.Append(string.Format("\r\n\t{0,-7}{1,-10}{2,6}{3,10}{4,10}{5,10}{6,10}{7,15}{8,15}{9,15}",
                       ct, dr["tokenno"].ToString().Substring( 8 , 7), dr["billno"].ToString(), 
                         dr["bnet"].ToString(), dr["nsdtotal"].ToString(), dr["ptax"].ToString(), dr["ecsnet"].ToString(),dr["Decryptvalue"].ToString(),dr["bpdate"].ToString(),dr["setdate"].ToString()));

                     strrpt.ToString();

                    ct++;
                    // Empty cells count as zero. Non-empty values must be integer strings, so a
                    // value with a decimal point would throw here.
                    Decsnet = Decsnet + ((dr["ecsnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(dr["ecsnet"].ToString()));
                    Dbillnet = Dbillnet + ((dr["bnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(dr["bnet"].ToString()));
                    Dptax = Dptax + ((dr["ptax"].ToString().Length == 0) ? 0 : Convert.ToInt64(dr["ptax"].ToString()));
                    Dnsd = Dnsd + ((dr["nsdtotal"].ToString().Length == 0) ? 0 : Convert.ToInt64(dr["nsdtotal"].ToString()));
                    Deval = Deval + ((dr["Decryptvalue"].ToString().Length == 0) ? 0 : Convert.ToInt64(dr["Decryptvalue"].ToString()));

                    icount++;


                    // Past 65 lines a form feed (character 12) starts a new printed page. The
                    // column headings are repeated without the title, and the count restarts at 4.
                    if (icount > 65)   // 65 Last lines
                    {
                        strrpt.Append(Convert.ToChar(12));
                        Columnheading1();
                        icount = 4;
                    }

              }
                // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                strrpt.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                //012345678901234567890123456789012345678901234567890123456789012345678901234567890
                strrpt.Append(string.Format("\r\n\t{0,-7}{1,-10}{2,6}{3,10}{4,10}{5,10}{6,10}{7,10}{8,15}{9,15}",
                        "", "", "",Dbillnet.ToString(), Dnsd.ToString(), Dptax.ToString(), Decsnet.ToString(), Deval.ToString(), "", ""));
                            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            }
            string DataFile = GetReportFilePath("ECSCHK-" + txtbatch.Text + ".txt");

            if (System.IO.File.Exists(DataFile))
            {
                System.IO.File.Delete(DataFile);
            }

            System.IO.StreamWriter OutputData = System.IO.File.CreateText(DataFile);
            OutputData.Write(strrpt.ToString());
            // A page break is appended after the report body.
            OutputData.Write(clsReportUtil.PageBreak());
            OutputData.Close();

        }

        private void GeneratePaymentRegister()
        {
            // Writes the payment register: detail lines grouped by DO code, a total line after
            // each DO, and a grand total at the end. Rows must arrive ordered by DO code, since a
            // group ends whenever the code changes.
            strrpt = new StringBuilder();

            SqlDataReader EcsData = clsRBI.GeneratePaymentRegister(txtbatch.Text,Session["TOCode"].ToString());


            // Totals are reset only when there are rows; with no rows the file is written empty.
            if (EcsData.HasRows)
            {
                Decsnet = 0;
                Dbillnet = 0;
                Dptax = 0;
                Dnsd = 0;
                Dnsdchq = 0;

                string docode = "";
                int icount = 0;
                int ct = 1;
                // Starts at 0 because DispHeader advances it before printing, giving page 1.
                pgno = 0;
                bool start = true;
                while (EcsData.Read())
                {

                    // A new page is opened on the first row or once 65 lines are used. The title,
                    // headings and the current row's DO description take seven lines.
                    if (start || icount >= 65)
                    {
                        icount = 0;
                        DispHeader();
                        Columnheading();
                        start = false;
                        // On the first page the current row's DO code is taken, so the change
                        // check below does not fire for the first row. Later pages keep the code
                        // they already have.
                        docode = (docode == "") ? EcsData["docode"].ToString() : docode;
                        strrpt.Append(string.Format("\r\n\t{0,-10}{1,-23}", "", EcsData["dodesc"].ToString()));
                        icount += 7;

                    }
                    // A DO change closes the previous group: its totals are printed and cleared,
                    // then the new DO description is added. Four lines are counted for this block.
                    if (docode != EcsData["docode"].ToString())
                    {
                        // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                        DispDOtotal(docode);
                        Decsnet = 0;
                        Dbillnet = 0;
                        Dptax = 0;
                        Dnsd = 0;
                        Dnsdchq = 0;
                        strrpt.Append(string.Format("\r\n\t{0,-10}{1,-23}", "", EcsData["dodesc"].ToString()));
                        icount += 4;
                    }
                    // Token numbers show only characters 8-14, so they must be at least 15
                    // characters long.
                    strrpt.Append(string.Format("\r\n\t{0,-10}{1,-23}{2,9}{3,-24}{4,10}{5,10}{6,10}{7,10}{8,10}{9,10}",
                      ct, "", EcsData["tokenno"].ToString().Substring(8, 7), "", "", EcsData["bnet"].ToString(), EcsData["ptax"].ToString(), EcsData["nsdecs"].ToString(),
                      EcsData["nsdchq"].ToString(), EcsData["ecsnet"].ToString()));
                    icount++;
                    // Each amount goes into both the DO total and the grand total. An empty cell
                    // counts as zero.
                    Decsnet = Decsnet + ((EcsData["ecsnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ecsnet"].ToString()));
                    Dbillnet = Dbillnet + ((EcsData["bnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["bnet"].ToString()));
                    Dptax = Dptax + ((EcsData["ptax"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ptax"].ToString()));
                    Dnsd = Dnsd + ((EcsData["nsdecs"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["nsdecs"].ToString()));
                    Dnsdchq = Dnsdchq + ((EcsData["nsdchq"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["nsdchq"].ToString()));
                    Gecsnet = Gecsnet + ((EcsData["ecsnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ecsnet"].ToString()));
                    Gbillnet = Gbillnet + ((EcsData["bnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["bnet"].ToString()));
                    Gptax = Gptax + ((EcsData["ptax"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ptax"].ToString()));
                    Gnsd = Gnsd + ((EcsData["nsdecs"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["nsdecs"].ToString()));
                    Gnsdchq = Gnsdchq + ((EcsData["nsdchq"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["nsdchq"].ToString()));
                    docode = EcsData["docode"].ToString();
                    ct++;


                }

                // The loop closes a DO only when the next one starts, so the last DO's total is
                // printed here.
                DispDOtotal(docode);
                // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                strrpt.Append("\r\n\t" + "-".PadLeft(lineLength + 6, '-'));
                strrpt.Append(string.Format("\r\n\t{0,-10}{1,-27}{2,9}{3,-20}{4,10}{5,10}{6,10}{7,10}{8,10}{9,10}",
                        "", "", "", "", "",Gbillnet.ToString(), Gptax.ToString(), Gnsd.ToString(), Gnsdchq.ToString(), Gecsnet.ToString()));
                strrpt.Append("\r\n\t" + "-".PadLeft(lineLength + 6, '-'));
            }
            string filePath = GetReportFilePath("Payreg-" + txtbatch.Text + ".txt");
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();
        }

        private void GenerateEcsUploadfiles1()
        {

            strrpt = new StringBuilder();
            // Writes the first upload file: a blank first line, then one pipe-delimited line per
            // row. Each field is padded to a fixed width and followed by "|". The query takes the
            // date in MM/dd/yyyy form.
            DataTable EcsData = clsRBI.GenerateEcsUploadfiles1(txtbatch.Text, FormateGivenDate(txtFromDate.Text),Session["TOCode"].ToString());

            if (EcsData.Rows.Count > 0)
            {
                strrpt.Append("\r\n");

                foreach (DataRow dr in EcsData.Rows)
                {

                    strrpt.Append(string.Format("{0,-8}{1,1}{2,10}{3,1}{4,10}{5,1}{6,13}{7,1}{8,6}{9,1}{10,6}{11,1}{12,6}{13,1}{14,6}{15,1}{16,13}{17,1}{18,15}{19,1}{20,15}{21,1}{22,-3}{23,1}{24,1}{25,1}{26,2}{27,1}{28,1}{29,1}{30,-2}{31,1}{32,1}{33,1}{34,10}{35,1}{36,7}{37,1}"
                        , dr["dobill"].ToString(), "|", dr["bpdate"].ToString(), "|", dr["pre_date"].ToString(), "|", dr["bnet"].ToString(), "|",
                        dr["ptax"].ToString(), "|", dr["nsd"].ToString(), "|", dr["nsdecs"].ToString(), "|", dr["nsdchq"].ToString(), "|", dr["ecsnet"].ToString(), "|",
                        dr["tokenno"].ToString(), "|", dr["dpcode"].ToString(), "|", dr["ecsday"].ToString(), "|", dr["billflag"].ToString(), "|",
                        dr["billtype"].ToString(), "|", dr["nature"], "|", dr["userno"].ToString(), "|", dr["repflag"].ToString(), "|",
                        dr["settlementdate"].ToString(), "|", dr["bpsno"].ToString(),"|"
                        )); 
                   

                
                    strrpt.Append("\r\n");
                }
            }
           

         // The name uses batch characters 6-7, 4-5 and 10, so the batch must be at least eleven
         // characters long. It matches lnkECSUploadFile1 in btnDownload_Click.
         string  filePath = GetReportFilePath("mm"+Session["TOCode"].ToString()+txtbatch.Text.Substring(6,2)+txtbatch.Text.Substring(4,2)+txtbatch.Text.Substring(10,1)+".txt");
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();

            MessageAlert("Data Exported to mb text file");
        }
        /// <summary>
        /// Writes the second upload file in the same pipe-delimited layout, with account and bank
        /// code masked and one line per credit row.
        /// </summary>
        private void GenerateEcsUploadfiles2()
        {



            strrpt = new StringBuilder();

            DataTable EcsData = clsRBI.GenerateEcsUploadfiles2(txtbatch.Text, FormateGivenDate(txtFromDate.Text), Session["TOCode"].ToString());

            if (EcsData.Rows.Count > 0)
            {
                strrpt.Append("\r\n");

                foreach (DataRow dr in EcsData.Rows)
                {
                    // Keeps the first two and last two characters around "*****": "1234567890"
                    // becomes "12*****90". A value shorter than two characters throws, and a two-
                    // or three-character value repeats characters in the masked text.
                    string acctno = dr["acctno"].ToString().Substring(0, 2) + "*****" + dr["acctno"].ToString().Substring(dr["acctno"].ToString().Length - 2);
                    string Bankcode = dr["bankcode"].ToString().Substring(0, 2) + "*****" + dr["bankcode"].ToString().Substring(dr["bankcode"].ToString().Length - 2);
                    strrpt.Append(string.Format("{0,15}{1,1}{2,-8}{3,1}{4,9}{5,1}{6,-2}{7,1}{8,3}{9,1}{10,-15}{11,1}{12,-40}{13,1}{14,-20}{15,1}{16,-13}{17,1}{18,13}{19,1}"
                        , dr["tokenno"].ToString(), "|", dr["dobill"].ToString(), "|", Bankcode, "|",
                        dr["accttype"].ToString(), "|", dr["ledgerno"].ToString(), "|", acctno, "|",
                        dr["creditedto"].ToString(), "|", dr["creditedby"].ToString(), "|", dr["ecode"].ToString(),
                        "|", dr["ecsnet"].ToString(), "|"
                        ));


                    strrpt.Append("\r\n");
                }
            }
            // Same batch-derived name as the first upload file, with the "mb" prefix.
            string filePath = GetReportFilePath("mb" + Session["TOCode"].ToString() + txtbatch.Text.Substring(6, 2) + txtbatch.Text.Substring(4, 2) + txtbatch.Text.Substring(10, 1) + ".txt");
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();

            MessageAlert("Data Exported to mb text file");
        }

        private void GenerateBankwiseRep()
        {
            // Writes the bank/branch report: a page per branch listing each credited account with
            // a branch total. Rows must be ordered by branch code, since a new branch page starts
            // whenever the code changes.
            long Branchtot = 0;
            string empname = "";
            pgno = 1;
            strrpt = new StringBuilder();


            // The query runs twice. The first reader is streamed, and the second is loaded into a
            // table only to learn the row count, so the last row can print the final branch total.
            SqlDataReader EcsData = clsRBI.BankwiseECSReport(txtbatch.Text, FormateGivenDate(txtFromDate.Text),Session["TOCode"].ToString());

             SqlDataReader EcsData1 = clsRBI.BankwiseECSReport(txtbatch.Text, FormateGivenDate(txtFromDate.Text),Session["TOCode"].ToString());
            DataTable EcsData2 = new DataTable();
            EcsData2.Load(EcsData1);

            if (EcsData.HasRows)
            {
                int ct = 0;
                string brcode = "";
                int icount = 0;
                int EmpNo = 1;
                string empType = "";
                // The title goes out before the first row using the initial page number 1.
                EDispHeader1();
                bool start = true;


                while (EcsData.Read())
                {
                    ct++;

                    // Names longer than 30 characters are cut to 29 to stay inside the 30-wide
                    // name column.
                    if ((EcsData["name"].ToString()).Length > 30)
                    {
                        empname = (EcsData["name"].ToString()).Substring(0, 29);
                    }
                    else
                    {
                        empname = EcsData["name"].ToString();
                    }




                    // Account type "10" prints as an SB account, and any other value as a current
                    // account.
                    if (EcsData["accttype"].ToString() == "10")
                    {
                        empType = "SB Account";
                    }
                    else
                    {
                        empType = "Current Account";
                    }
                         
                    if (start)
                    {
                       // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                        strrpt.Append(string.Format("\r\n\t{0,20}{1,20}", EcsData["ban_name"].ToString(), EcsData["br_name"].ToString()));
                        EColumnheading1();
                        icount = 6;
                        start = false;
                    }
                    // On a branch change the previous branch's total is printed, a form feed
                    // starts a new page, and the title and headings are repeated. The page number
                    // and serial number go back to 1, so each branch's pages are numbered from 1.
                    if (brcode.ToString() != (EcsData["brcode"].ToString()) && brcode != "")
                    {
                        // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                        strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
                        strrpt.Append(String.Format("\r\n\t{0,-5}{1,-36}{2,-30}{3,10}{4,15}", 
                        "Total", "", "", Branchtot.ToString(), ""));

                        strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
                        strrpt.Append(Convert.ToChar(12));

                        EDispHeader1();
                         //012345678901234567890123456789012345678901234567890123456789012345678901234567890

                        strrpt.Append(string.Format("\r\n\t{0,20}{1,20}", EcsData["ban_name"].ToString(), EcsData["br_name"].ToString()));
                        EColumnheading1();
                        icount = 6;
                        Branchtot = 0;
                        pgno = 1;
                        EmpNo = 1;


                    }
                    //6+35+30
                  // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                    strrpt.Append(string.Format("\r\n\t{0,-5}{1,-36}{2,-30}{3,10}{4,15}",
                        EmpNo, EcsData["acctno"].ToString().Substring(1, 2) + "*****" + EcsData["acctno"].ToString().Substring(EcsData["acctno"].ToString().Length - 2), empname.ToString(),
                        EcsData["ecsnet"].ToString(), empType.ToString()));
                    EmpNo++;
                    Branchtot = Branchtot + ((EcsData["ecsnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ecsnet"].ToString()));
                    brcode = EcsData["brcode"].ToString();
                    // When the streamed row count reaches the count from the second query, this is
                    // the last row, and the final branch total follows it.
                    if (ct == EcsData2.Rows.Count)
                    {
                        strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
                        strrpt.Append(string.Format("\r\n\t{0,-5}{1,-36}{2,-30}{3,10}{4,15}",
                        "Total", "", "", Branchtot.ToString(), ""));
                        strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));
                    }

                     icount++;
                    // A page overflow within a branch advances the page number and repeats the
                    // title, the bank and branch names and the headings.
                    if (icount > 65)
                    {
                        strrpt.Append(Convert.ToChar(12));
                        pgno++;
                        EDispHeader1();
                        strrpt.Append(string.Format("\r\n\t{0,20}{1,20}", EcsData["ban_name"].ToString(), EcsData["br_name"].ToString()));
                        EColumnheading1();
                        icount = 6;
                    }

                }
                strrpt.Append("\n\t" + "-".PadLeft(lineLength1, '-'));


            }


            string filePath = Server.MapPath("../AGReports/BankBr")+Session["TOCode"].ToString()+mon.ToString()+".txt";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();


        }
        private void GenerateDOwiseRep()
        {

            // The plain names hold one row's values, and the names ending in 1 hold the running
            // totals for the current DO.
            long Total = 0, Total1 = 0, NSDTotal = 0, NSDTotal1 = 0, Bnettotal = 0, Bnettotal1 = 0;
            // ECSPageHead advances the counter before printing, so the first page is 1.
            pgno = 0;
            strrpt = new StringBuilder();


            SqlDataReader EcsData = clsRBI.DOwiseECSReport(txtbatch.Text, FormateGivenDate(txtFromDate.Text),Session["TOCode"].ToString());

            if (EcsData.HasRows)
            {
                string docode = "";
                int ct = 1;
                Lcount = 0;
                bool start = true;


                while (EcsData.Read())
                {
                    
                    //Report header
                    if (start)
                    {
                        ECSPageHead(EcsData["docode"].ToString(), EcsData["dodesc"].ToString());
                        Lcount = 7;
                        start = false;
                    }
                    // A DO change closes the previous DO: its totals line, then its NSD listing
                    // from ECSNSDReport, which appends to the same builder and raises Lcount, then
                    // the certification footer. After that a form feed starts the new DO on a
                    // fresh page with serial numbers from 1. The totals fill only the bill net,
                    // NSD-ECS and ECS net columns.
                    if (docode.ToString() != (EcsData["docode"].ToString()) && docode != "")
                    {
                        //012345678901234567890123456789012345678901234567890123456789012345678901234567890 
                        strrpt.Append("\r\n" + "-".PadLeft(lineLength1, '-'));
                        strrpt.Append(string.Format("\r\n{0,-5}{1,-5}{2,-11}{3,-8}{4,-11}{5,10}{6,6}{7,6}{8,7}{9,10}"
                        , "", "Total", "", "", "", Bnettotal1.ToString(), "", "", NSDTotal1.ToString(), Total1.ToString()));
                        strrpt.Append("\r\n" + "-".PadLeft(lineLength1, '-'));
                        ECSNSDReport(docode.ToString());
                        DispFooter();

                       Lcount = Lcount + 4;
                        strrpt.Append(Convert.ToChar(12));
                        ECSPageHead(EcsData["docode"].ToString(), EcsData["dodesc"].ToString());
                        Lcount = 7;
                        Total = 0;
                       
                        ct = 1;
                        Bnettotal1 = 0;
                        NSDTotal1 = 0;
                        Total1 = 0;
                       

                    }
                    //012345678901234567890123456789012345678901234567890123456789012345678901234567890
                    //              1         2         3         4         5         6
                    strrpt.Append(string.Format("\r\n{0,-5}{1,-5}{2,-11}{3,-8}{4,-11}{5,10}{6,6}{7,6}{8,7}{9,10}"
                        , "  " + ct++, EcsData["billno"].ToString(), EcsData["pre_date"].ToString(), EcsData["tokenno"].ToString(), EcsData["bp_date"].ToString(),
                        EcsData["billnet"].ToString(), EcsData["ptax"].ToString(), EcsData["nsdchq"].ToString(), EcsData["nsdecs"].ToString(), EcsData["ecsnet"].ToString()));
                    Lcount++;
                 
                    // Past 65 lines the page breaks and the current DO's heading is repeated.
                    if (Lcount > 65)
                    {
                        strrpt.Append(Convert.ToChar(12));
                        pgno++;
                        ECSPageHead(EcsData["docode"].ToString(), EcsData["dodesc"].ToString());
                        Lcount = 7;
                    }
                      
                    // The row's values are parsed after it is printed and added to the DO totals.
                    // Empty cells count as zero.
                    Bnettotal = ((EcsData["billnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["billnet"].ToString()));
                    Total = ((EcsData["ecsnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ecsnet"].ToString()));
                    NSDTotal = ((EcsData["nsdecs"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["nsdecs"].ToString()));

                    docode = EcsData["docode"].ToString();
                    Bnettotal1 += Bnettotal;
                    NSDTotal1 += NSDTotal;
                    Total1 += Total;
                   
                }

                //Last docode
                // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                strrpt.Append("\n\t" + "-".PadLeft(lineLength1, '-'));
                // The last DO is closed after the loop with the same totals, NSD listing and
                // footer as a DO change.
                strrpt.Append("\r\n" + "-".PadLeft(lineLength1, '-'));
                
                strrpt.Append(string.Format("\r\n{0,-5}{1,-5}{2,-11}{3,-8}{4,-11}{5,10}{6,6}{7,6}{8,7}{9,10}"
                        , "", "Total", "", "", "", Bnettotal1.ToString(), "", "", NSDTotal1.ToString(), Total1.ToString()));
                strrpt.Append("\r\n" + "-".PadLeft(lineLength1, '-'));
                

                ECSNSDReport(docode.ToString());
                DispFooter();                       
            }


            string filePath = Server.MapPath("../AGReports/Dodebit") + Session["TOCode"].ToString() + mon.ToString() + ".txt";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();


        }
        /// <summary>
        /// Appends the NSD listing for one DO to the current report. It runs its own query and
        /// continues the caller's page line count. Each entry takes two lines: the detail line,
        /// then the branch name.
        /// </summary>
        private void ECSNSDReport(string docode)
        {
            long nsdtotal = 0;
            long NSDTotal = 0;
            int ct = 0;
            string branch = "";
            string name = "";

            SqlDataReader EcsData = clsRBI.DOwiseNSDECSReport(txtbatch.Text, FormateGivenDate(txtFromDate.Text), docode.ToString(), Session["TOCode"].ToString());

            // The heading is written only when the DO has NSD rows, so a DO without them gets no
            // NSD section.
            if (EcsData.HasRows)
            {
                PageNSDHead();
                Lcount = Lcount + 5;
                string bankname = "";
                while (EcsData.Read())
                {

                    // Past 65 lines a rule and a form feed end the page, and the NSD heading is
                    // repeated on the next one.
                    if (Lcount > 65)
                    {
                        strrpt.Append(string.Format(Getline1()));
                        strrpt.Append(Convert.ToChar(12));
                        PageNSDHead();
                        Lcount = 5;
                    }

                 nsdtotal = (EcsData["nsd"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["nsd"].ToString());
            //012345678901234567890123456789012345678901234567890123456789012345678901234567890
                    //              1         2         3         4         5         6

                    bankname = EcsData["bankname"].ToString();
                    branch = EcsData["branch"].ToString();
                    name = EcsData["name"].ToString();
                    // Bank names and holder names longer than 20 characters are cut to 19 so they
                    // fit their 20-wide columns.
                    if (bankname.ToString().Length > 20)
                    {
                        bankname = bankname.Substring(0, 19);
                    }
                    if (name.ToString().Length > 20)
                    {
                        name = name.Substring(0, 19);
                    }

                    // Account numbers and bank codes keep only their first two and last two
                    // characters around "*****".
                    strrpt.Append(string.Format("\r\n{0,-3}{1,-20}{2,-16}{3,-20}{4,-12}{5,8}", ++ct, bankname.ToString(), EcsData["acctno"].ToString().Substring(0, 2) + "*****" + EcsData["acctno"].ToString().Substring(EcsData["acctno"].ToString().Length - 2), name.ToString(), EcsData["bankcode"].ToString().Substring(0,2) + "*****" + EcsData["bankcode"].ToString().Substring(EcsData["bankcode"].ToString().Length - 2), EcsData["nsd"].ToString()));
                    strrpt.Append(string.Format("\r\n{0,-3}{1,-30}", "", branch.ToString()));
                    Lcount = Lcount + 2;
                    NSDTotal = NSDTotal + nsdtotal;

               
                }
            }
            // The total line is printed only for a positive sum, so NSD rows that all sum to zero
            // get no total.
            if (NSDTotal > 0)
            {
                // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                strrpt.Append(string.Format(Getline1()));
                strrpt.Append(string.Format("\r\n{0,-6}{1,-17}{2,-16}{3,-20}{4,-12}{5,8}", "Total", "", "", "", "", NSDTotal.ToString()));

                strrpt.Append(string.Format(Getline1()));
            }
        }

        private void GenerateBankAbsRep()
        {
            // Writes the bank-wise abstract: one line per branch with its summed ECS net, then an
            // overall total held in nsdTot. Rows must be ordered by branch code. For example, rows
            // A:100, A:50 and B:70 give the lines "1 … 150" and "2 … 70" and a total of 220.
            long Branchtot = 0, nsdTot = 0;
            pgno = 1;
            strrpt = new StringBuilder();


            SqlDataReader EcsData = clsRBI.BankwiseECSReport(txtbatch.Text, FormateGivenDate(txtFromDate.Text),Session["TOCode"].ToString());

            if (EcsData.HasRows)
            {
                // rawBrcode holds the unmasked code for detecting a branch change. brcode holds
                // the masked code for printing, and while it is empty no branch has been seen yet.
                string brcode = "", rawBrcode = "";
                int icount = 0;
                int EmpNo = 1;
                string BrName = "";
                bool start = true;


                while (EcsData.Read())
                {
                    if (start)
                    {
                        AbsHeader1();
                        AbsColumnheading1();
                        icount = 3;
                        start = false;
                    }
                    // A change of branch prints the previous branch's line, adds its sum to the
                    // overall total, and starts the next branch's sum.
                    if (rawBrcode != EcsData["brcode"].ToString() && brcode != "")
                    {
                        // 012345678901234567890123456789012345678901234567890123456789012345678901234567890
                        strrpt.Append(string.Format("\r\n\t{0,-5}{1,-50}{2,12}{3,15}", EmpNo, BrName.ToString(), brcode.ToString(), Branchtot));
                        nsdTot = nsdTot + Branchtot;
                        Branchtot = 0;
                        EmpNo = EmpNo + 1;
                        icount++;

                    }
                    // The name comes from the current row, so it is already set when that branch's
                    // line is printed at the next change or after the loop. Names over 50
                    // characters are cut to 49.
                    BrName = EcsData["ban_name"].ToString() + " / " + EcsData["br_name"].ToString();
                    if (BrName.ToString().Length > 50)
                    {
                        BrName = BrName.ToString().Substring(0, 49);
                    }
                    Branchtot = Branchtot + ((EcsData["ecsnet"].ToString().Length == 0) ? 0 : Convert.ToInt64(EcsData["ecsnet"].ToString()));
                    brcode =  EcsData["brcode"].ToString().Substring(0, 2) + "*****" + EcsData["brcode"].ToString().Substring(EcsData["brcode"].ToString().Length - 2);
                    rawBrcode = EcsData["brcode"].ToString();

                    // The line count grows only when a branch line is printed, so a page holds up
                    // to 66 branch lines after its three heading lines.
                    if (icount > 65)
                    {
                        strrpt.Append(Convert.ToChar(12));
                        pgno++;
                        AbsHeader1();
                        AbsColumnheading1();
                        icount = 3;
                    }
                }
                // The last branch is printed after the loop because no later change triggers it.
                strrpt.Append(string.Format("\r\n\t{0,-5}{1,-50}{2,12}{3,15}", EmpNo, BrName.ToString(), brcode.ToString(), Branchtot));
                nsdTot = nsdTot + Branchtot;
                strrpt.Append("\n\t" + "-".PadLeft(lineLength1, '-'));
                strrpt.Append(string.Format("\r\n\t{0,-62}{1,20}", "Total", nsdTot));
                strrpt.Append("\n\t" + "-".PadLeft(lineLength1, '-'));
            }
            string filePath = Server.MapPath("../AGReports/BankBrAbs") + Session["TOCode"].ToString() + mon.ToString() + ".txt";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
            Dw.Write(strrpt.ToString());
            Dw.Close();


        }
        /// <summary>
        /// Writes one duplicate list: names when Type is "N" and account numbers for any other
        /// value. It uses its own StringBuilder, so strrpt is left untouched. The title and column
        /// headings are written even when the query returns no rows.
        /// </summary>
        private void GetDuplicateNameACNo(int Month,int Year,string Type,string TOCode)
        {
            StringBuilder strbudAS = new StringBuilder();



            DataTable dt = clsRBI.GetDuplicateNameACNo(Month,Year, Type, TOCode, txtbatch.Text.Trim());

            strbudAS.Append("\r\n");
            if (Type == "N")
            {
                strbudAS.Append(string.Format("{0,48}{1,-20}{2,20}", "Duplicate Name List in the ecsbatch ".PadLeft(12, ' '), (" " + txtbatch.Text), "Page No.   1 "));
            }
            else
            {
                strbudAS.Append(string.Format("{0,48}{1,-20}{2,20}", "Duplicate A/C No List in the ecsbatch ".PadLeft(12, ' '), (" " + txtbatch.Text), "Page No.   1 "));
            }

            // The 147-dash rule matches the total width of the pipe-separated columns.
            strbudAS.Append("\r\n" + "-".PadLeft(147, '-'));
            strbudAS.Append("\r\n");

            strbudAS.Append(string.Format("{0,5}{1,1}{2,-40}{3,1}{4,-15}{5,1}{6,13}{7,1}{8,11}{9,1}{10,-35}{11,1}{12,10}{13,1}{14,7}"
                        , "DoCod", "|", "NAME", "|", "Bill Desc.", "|", "Amount", "|", "Bank Code", "|", "Account No", "|", "Set-Date", "|", "Token No"));
            strbudAS.Append("\r\n" + "-".PadLeft(147,'-'));
            strbudAS.Append("\r\n");
            if (dt.Rows.Count >= 1)
            {
                string acno, bnno;




                // Account numbers and bank codes are masked to their first two and last two
                // characters. A value shorter than two characters throws.
                foreach (DataRow dr in dt.Rows)
                {
                        acno = dr["ACCTNO"].ToString().Substring(0, 2) + "*****" + dr["ACCTNO"].ToString().Substring(dr["ACCTNO"].ToString().Length - 2);
                        bnno = dr["BANKCODE"].ToString().Substring(0, 2) + "*****" + dr["BANKCODE"].ToString().Substring(dr["BANKCODE"].ToString().Length - 2);
                        strbudAS.Append(string.Format("{0,5}{1,1}{2,-40}{3,1}{4,-15}{5,1}{6,13}{7,1}{8,11}{9,1}{10,-35}{11,1}{12,10}{13,1}{14,7}"
                         , dr["docode"].ToString(), "|", dr["NAME"].ToString(), "|", dr["BillDesc"].ToString(), "|", dr["ECSNET"].ToString(), "|", bnno, "|", acno
                            , "|", dr["setdate"].ToString(), "|", dr["tokenno"].ToString()));

                        strbudAS.Append("\r\n");
                    }

            }
            // The output name follows Type, matching the two duplicate-list links in
            // btnDownload_Click.
            string filePath = "";

             if (Type == "N")
             {
                 filePath = GetReportFilePath("DuplicateEmployee-" + txtbatch.Text + ".txt");
             }
             else
             {
                 filePath = GetReportFilePath("DuplicateAccountNo-" + txtbatch.Text + ".txt");
             }
             if (System.IO.File.Exists(filePath))
             {
                 System.IO.File.Delete(filePath);
             }
             System.IO.StreamWriter Dw = System.IO.File.CreateText(filePath);
             Dw.Write(strbudAS.ToString());
             Dw.Close();
        }

        protected void txtbatch_TextChanged(object sender, EventArgs e)
        {
        }
 
       
        /// <summary>
        /// Fills txtFromDate with the batch's decrypted settlement date, clearing it first so a
        /// failed lookup leaves it empty. Only an eleven-character batch is looked up. With no row
        /// found, the error label is shown, but btnRBI_Click goes on and skips only the date-keyed
        /// reports.
        /// </summary>
        private void getCreditDateforBatch()
        {
            txtFromDate.Text = "";
            if (txtbatch.Text.Trim() != "" && txtbatch.Text.Trim().Length == 11)
            {
                DataTable dt = clsRBI.GetSetDateforEcsBatch(txtbatch.Text.Trim(), Session["TOCode"].ToString());

                if (dt.Rows.Count >= 1)
                {
                    // A Status of "N" selects EncryptionForCreditECS for decrypting the stored
                    // date, and any other status selects EncryptionHelper.
                    if(dt.Rows[0]["Status"].ToString()=="N")
                    txtFromDate.Text = EncryptionForCreditECS.Decrypt(dt.Rows[0]["SetDate"].ToString());
                    else
                        txtFromDate.Text = EncryptionHelper.Decrypt(dt.Rows[0]["SetDate"].ToString());
                }
                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "EcsBatch Yet to be Credited.....";

                }
            }
        }


    }
}
