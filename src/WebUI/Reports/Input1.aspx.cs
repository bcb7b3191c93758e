/*
 * Builds a fixed-width text report for the date typed into txtdatTr and the session's stocode,
 * saves it as a file under ../TextReports/, and lets the user open that file later through
 * cmdImport_Click. btnPrint_Click drives the whole run: it clears two stores through rptInput2,
 * prints the rows from rptInput1.GetInput1 grouped by major head code and mSaNo, then in its
 * finally block appends refunds, cash recovery, a certificate and a major head abstract. Every
 * print method writes through the shared writer field and reads and updates shared fields for
 * lineCount, page number, serial number and running totals, so the order of calls decides which
 * amounts reach which group, page and grand total. Amounts roll upward: each row feeds major head,
 * mSaNo and page accumulators, PrintPageTot folds page totals into the gp fields, and PrintGpTot
 * prints and clears those.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI;

namespace bravoDor.WebUI.Reports
{
    public partial class Input1 : System.Web.UI.Page
    {
        #region Variables
        /// <summary>
        /// Business objects that supply every query and lookup used by the report; rptInput2 also
        /// receives the major head rows inserted by PrintMHCodeTot.
        /// </summary>
        rptInput1BZ rptInput1 = new rptInput1BZ();
        rptInput2BZ rptInput2 = new rptInput2BZ();
        char spaceChar = ' ';
        /// <summary>
        /// Starts at 54, above the 53-line threshold tested in btnPrint_Click, so the first printed
        /// row forces a column heading before anything else is written.
        /// </summary>
        long lineCount = 54;
        bool sfirst;
        /// <summary>
        /// True until the first heading has been printed; while it is true the threshold check
        /// prints no page total, since there is no page yet to close.
        /// </summary>
        bool new1 = true;
        /// <summary>
        /// Width of the dash rules drawn by PrintColHead, PrintMHCodeTot, PrintPageTot and the
        /// abstract; PrintGpTot draws its own 132-character rules.
        /// </summary>
        int lineLength = 135;
        /// <summary>
        /// Opened only in btnPrint_Click and shared by every print method; each of them assumes it
        /// is open, so none may run before the file is created.
        /// </summary>
        StreamWriter writer;
        bool rtnVal = true;
        String dpCode4digit = "    ";
        /// <summary>
        /// Holds the current row's mDpCode; its first four characters become dpCode4digit, the
        /// major head code that groups the rows.
        /// </summary>
        public String dpCode15digit = "               ";
        String dpCode15thdigit = " ";
        String tDoCode = "     ";
        String tDoScr1 = "                              ";
        String descr1 = "                              ";
        String tdpscr11 = "                              ";
        bool printlast;
        String mhcode = "    ";
        String msano = "";
        String ptext = "         ";
        long pageNo;
        /// <summary>
        /// Stays true until the first row has been handled, which makes PrintMHCodeTot skip the
        /// total of the empty group before the first row and keeps the PAO page break from firing
        /// on the first group.
        /// </summary>
        bool first = true;
        bool pgtotfirst = true;
        String paoSto = "   ";
        String majh = "    ";
        String mhcod = "               ";
        String nmhcod = "               ";
        /// <summary>
        /// mSaNo group accumulators, printed and cleared by PrintSaNoTot.
        /// </summary>
        long saded;
        long sagross;
        long sanpay;
        /// <summary>
        /// Page accumulators, together with ptrans2, pcash2, pmhtot2 and pmhcou2; PrintPageTot
        /// prints them, adds them to the matching gp fields and clears them.
        /// </summary>
        long pgross2;
        long tgross;
        long sacash;
        long mhnpay;
        /// <summary>
        /// Major head accumulators; PrintMHCodeTot prints mhgross, mhded and mhnpay and passes
        /// tgross, ttrans, tcash and mhtot to rptInput2.MhAbstIns before clearing them.
        /// </summary>
        long mhgross;
        long mhded;
        long mhtot;
        long mhcou;
        long ptrans2;
        long ttrans;
        long tcash;
        long pcash2;
        /// <summary>
        /// Set to "F" when the cash recovery section starts; from then on PrintMHCodeTot no longer
        /// calls rptInput2.MhAbstIns, so cash recovery groups stay out of the stored major head
        /// rows.
        /// </summary>
        String CRFLAG = "";
        String stocode;

        // Point 2a
        String mnature = "";
        /// <summary>
        /// Major head code of the group most recently headed, used in the "Major Head Total(...)"
        /// label after dpCode4digit has already moved on to the next row's code.
        /// </summary>
        public String prevmhcode = "";

        public String tpcode = "";
        public String tnatr = "";
        /// <summary>
        /// Accumulates mhnpay each time a cash recovery group is closed; PrintCRTot prints it and
        /// subtracts it from the major head total carried into gpmhtot2.
        /// </summary>
        public long pcrtot = 0;

        // Point 4
        float orent = 0;
        /// <summary>
        /// Token number of the current row, parsed from column 0 and used to fetch orent, parttot
        /// and the detail lines of that token.
        /// </summary>
        long mTokenNo = 0;
        /// <summary>
        /// Serial number printed in the first column; it keeps counting through the refund and cash
        /// recovery sections and is reset to 0 only when the major head abstract starts.
        /// </summary>
        int slno = 0;
        float parttot = 0;

        /// <summary>
        /// Line limit tested once at the end of PrintRefund; every other page break uses 53.
        /// </summary>
        int pageLength = 57;
        /// <summary>
        /// Grand total accumulators, filled from page totals by PrintPageTot and PrintCRTot and
        /// directly by PrintRefund, printed and cleared by PrintGpTot; PrintMajhAbstract clears and
        /// reuses them for its own total.
        /// </summary>
        long gpmhtot2;
        long gpmhcou2;
        long gpcash2;
        long gptrans2;
        long gpgross2;
        long pmhtot2;
        long pmhcou2;
        bool firstA = true;
        String officeName = "";
        bool eof = false;
        bool nextRec = false;
        long mrefundamt;

        /// <summary>
        /// Row counters at major head, mSaNo, page and grand level, each printed in parentheses
        /// after the matching total, e.g. "5000 (3)" for a gross of 5000 over 3 rows; the first
        /// three are reset by the method that prints them.
        /// </summary>
        long mhreccount = 0; long sareccount = 0; long pgreccount = 0; long grantreccount = 0; long refundamt = 0;

        #endregion

        /// <summary>
        /// Runs on every request, postbacks included, because the page object and its fields are
        /// rebuilt each time; btnPrint_Click relies on stocode, officeName and paoSto being loaded
        /// here first.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
                ErrorLabel1.Visible = false;
            try
            {
                // A missing session value makes ToString throw; the catch below then shows the
                // message on the error label instead of failing the page.
                stocode = Session["stocode"].ToString();
                GetControlMas();
                if (!this.Page.IsPostBack)
                {
                    // Fills the date box only on the first load, so a date the user typed survives
                    // the postback from btnPrint; the fallback is today's date in dd/MM/yyyy, the
                    // layout FormateGivenDate expects.
                    this.txtdatTr.Text = Session["TransacitonDate"] == null ? string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now)) : Session["TransacitonDate"].ToString();
                }
            }
            catch (Exception thrownException)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = thrownException.Message;
            }          
        }

        /// <summary>
        /// Loads the office name and the paoSto label printed in every column heading, both keyed
        /// by the session's stocode.
        /// </summary>
        private void GetControlMas()
        {
            officeName = rptInput2.GetControlMasOfficeName(Session["stocode"].ToString());
            paoSto = rptInput2.GetControlMasPaoSto(Session["stocode"].ToString());
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Runs the empty designer initialisation before the base class raises Init.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
        #endregion

        /// <summary>
        /// Shows a browser alert once the page has loaded by registering a startup script under the
        /// fixed key "change".
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Single quotes become double quotes so the message cannot close the JavaScript string
            // literal it is placed in.
            errMessage = errMessage.Replace("'", "\"");

            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");

            // With a fixed type and key, only the first alert registered during a request is
            // emitted; later registrations in the same request are ignored by ClientScript.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

        /// <summary>
        /// Generates the report file in one pass. Order matters: the file is recreated and both
        /// stores cleared before any row is read, the main rows are printed and their totals
        /// closed, and the finally block then appends refunds, cash recovery, certificate and
        /// abstract even if the main section stopped part way.
        /// </summary>
        protected void btnPrint_Click(object sender, EventArgs e)
        {


            #region INPUT - I

            bool firstSection = true;
            String path = "";
            // The name is "I1", the stocode and the date with slashes turned into dashes, e.g.
            // stocode 0101 with "dd/MM/yyyy" text gives "I10101dd-MM-yyyy.txt"; cmdImport_Click
            // rebuilds the same name to find the file.
            String newFileName = "I1" + Session["stocode"].ToString() + txtdatTr.Text.Replace("/", "-") + ".txt";
            path = GetReportPath(newFileName);
            // GetReportPath returns null when the date text would resolve the name outside the
            // TextReports folder, and then nothing is written.
            if (path == null)
            {
                ErrorAlert("Invalid Transaction Date");
                return;
            }
            try
            {
                // The old file is removed and the writer opened with append set to false, so each
                // run replaces the previous report for the same stocode and date.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                writer = new StreamWriter(path, false);
                // Clears what rptInput2 holds from an earlier run before new major head rows are
                // inserted through MhAbstIns.
                Inp2DeleteOutput();
                TruncateMhAbst();
                // GetInput1 receives the date reordered by FormateGivenDate from dd/MM/yyyy to
                // MM/dd/yyyy.
                DataTable dt = rptInput1.GetInput1(FormateGivenDate(txtdatTr.Text), stocode.ToString());

                #region "Calculation"

                foreach (DataRow DR in dt.Rows)
                {
                    // Column 2 holds the row's nature code, compared here in upper case; tnatr
                    // later keeps the raw value.
                    mnature = DR[2].ToString().ToUpper();

                    // Rows whose nature is "C" or "U" are left out of this section entirely:
                    // nothing is printed and no counter or total moves.
                    if (mnature != "C" && mnature != "U")
                    {
                        // Page break before the row is printed; on the very first row lineCount is
                        // 54 and new1 is true, so only the heading is written.
                        if (lineCount >= 53)
                        {
                            if (new1 == false)
                            {
                                PrintPageTot();
                            }
                            lineCount = 1;
                            PrintColHead();
                            new1 = false;
                            // Resetting to 1 after PrintColHead means the heading lines do not
                            // count toward the 53-line limit of the page body.
                            lineCount = 1;
                        }
                        dpCode15digit = DR["mDpCode"].ToString();
                        // Substring throws if mDpCode is shorter than four characters; the outer
                        // catch then stops the main section while the finally block still writes
                        // the remaining sections.
                        dpCode4digit = dpCode15digit.Substring(0, 4);
                        printlast = false;
                        if (Session["gPaoSto"].ToString().ToLower().Trim() != "pao")
                        {
                            if (firstSection == true)
                            {
                                firstSection = false;
                            }
                        }
                        // A change of major head code or mSaNo from the previous row closes the
                        // previous group. mhcode and msano still hold the previous row's values at
                        // this point, so the totals printed below describe the group just
                        // finished.
                        if (mhcode != dpCode4digit || msano != DR["mSaNo"].ToString())
                        {
                            // In PAO mode, meaning session gPaoSto equal to "pao" ignoring case
                            // and spaces, a full page is closed before the group totals are
                            // printed.
                            if (Session["gPaoSto"].ToString().ToLower().Trim() == "pao")
                            {
                                if (lineCount >= 53)
                                {
                                    PrintPageTot();
                                    lineCount = 1;
                                    PrintColHead();
                                }
                            }

                            if (Convert.ToInt64(dpCode4digit) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                            {
                                // Prints and clears the previous major head's totals; on the first
                                // row it does nothing because first is still true.
                                PrintMHCodeTot();
                                // The mSaNo total is printed only when mSaNo itself changed and a
                                // previous mSaNo exists, so a change of major head inside the same
                                // mSaNo leaves the mSaNo totals running.
                                if (msano != DR["mSaNo"].ToString() && msano != "")
                                {
                                    printlast = true;
                                    PrintSaNoTot();
                                    firstSection = false;

                                }


                                // In PAO mode each new group after the first starts on a new page,
                                // with its own page total and heading.
                                if (first == false && Session["gPaoSto"].ToString().ToLower().Trim() == "pao")
                                {
                                    PrintPageTot();
                                    PrintColHead();
                                    first = false;
                                }
                            }

                        }
                        msano = DR["mSaNo"].ToString();

                        // msano was just set to this row's value, so this test passes only when
                        // the major head code changed, and the major head heading is printed once
                        // per head.
                        if (mhcode != dpCode4digit || msano != DR["mSaNo"].ToString())
                        {
                            msano = DR["mSaNo"].ToString();
                            if (Convert.ToInt64(dpCode4digit) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                            {
                                PrintMHCodeHead();
                            }
                        }
                        // From here on PrintMHCodeTot prints totals at every group change.
                        first = false;

                        msano = DR["mSaNo"].ToString();
                        // These become the previous values compared at the next row's group-change
                        // test.
                        mhcode = dpCode4digit;
                        dpCode15thdigit = dpCode15digit.Substring(0, 4);

                        tDoCode = DR["mDoCode"].ToString();
                        descr1 = rptInput1.fnGetDODescription(tDoCode, Session["stocode"].ToString());
                        tDoScr1 = descr1;

                        // Serial number and the four row counters advance once for each printed
                        // row.
                        if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                        {
                            slno++;
                        }

                        mhreccount++;
                        sareccount++;
                        pgreccount++;
                        grantreccount++;
                        if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                        {
                            writer.Write(slno.ToString().PadRight(4, spaceChar));
                        }

                        // Column 0 is the token number; Convert.ToInt64 throws if it is not
                        // numeric, which ends the main section through the catch.
                        mTokenNo = Convert.ToInt64(DR[0].ToString());
                        // orent is a sum fetched per token; when it is non-zero the deduction
                        // layout below changes into separate Other Receipts lines.
                        orent = rptInput1.rptSumAmt4P4(mTokenNo);
                        parttot = rptInput1.rptPart2Amt(mTokenNo, FormateGivenDate(txtdatTr.Text));
                        if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                        {
                            // Only the part of the token from index 8 onward is printed, e.g. a
                            // 15-character token prints its last 7 characters.
                            writer.Write(DR[0].ToString().Substring(8).PadRight(7, spaceChar) + spaceChar);
                        }
                        // A 15-character token gets the detailed layout with one line per detail
                        // row from GetP2Details; any other length gets the single-line layout in
                        // the else branch.
                        if (DR[0].ToString().Length == 15)
                        {
                            if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                            {
                                writer.Write(DR["dodesc"].ToString().PadRight(20, spaceChar) + spaceChar);
                            }

                            {
                                // ptext labels the drawing officer code: "G-" followed by mDoCode
                                // for type "G", otherwise the code in parentheses.
                                if (DR["mDoType"].ToString() == "G")
                                {
                                    ptext = "G-" + tDoCode + spaceChar;
                                }
                                else
                                {
                                    ptext = "(" + tDoCode + ")" + spaceChar;
                                }
                            }
                            tnatr = DR[2].ToString();

                            #region Parttoal
                            // Detail rows of this token for the date; each one adds a description,
                            // a minor DP code and a third column to the output.
                            DataTable dt1 = rptInput1.GetP2Details(mTokenNo, FormateGivenDate(txtdatTr.Text));
                            bool firstDetail = true;
                            bool firstPart = true;
                            long amt = 0;
                            foreach (DataRow DR1 in dt1.Rows)
                            {
                                amt += Convert.ToInt64(DR1["amt"].ToString());
                                // A part "2" detail replaces ptext with "(PART2)" and adds its
                                // amount to parttot; ptext is printed only with the first detail
                                // row, so the label appears only if that first row is part 2.
                                if (DR1["part"].ToString() == "2")
                                {
                                    ptext = "(PART2)";
                                    parttot += Convert.ToInt64(DR1["amt"].ToString());
                                }
                                if (firstPart == true)
                                {
                                    if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                                    {
                                        // PadRight never truncates, so a ptext longer than 6
                                        // characters widens the line.
                                        writer.Write(ptext.ToString().PadRight(6, spaceChar));
                                    }
                                    firstPart = false;
                                }

                                #region "GetRefp2Desc"
                                String mpan;
                                String mrefp2;
                                String mrefdppbala;
                                String tTpScr = null;
                                // DpCode must be at least 15 characters here: characters 11 to 13
                                // give tpcode, the first 14 form mrefdppbala, and characters 4 to
                                // 14 become the minor DP code printed below.
                                mpan = DR1["DpCode"].ToString();
                                tpcode = mpan.Substring(11, 3);
                                mrefdppbala = mpan.Substring(0, 14);
                                // A description is looked up only for natures P, G, W, O, S and Q;
                                // for any other nature tTpScr stays null and is printed as blanks.
                                if (tnatr == "P"
                                    || tnatr == "G"
                                    || tnatr == "W"
                                    || tnatr == "O"
                                    || tnatr == "S"
                                    || tnatr == "Q")
                                {
                                    // Nature "O" tries fnGetrefp4Desc on the full code, then
                                    // fnGetrefp2Desc on tpcode, and finally the detail's remarks,
                                    // each fallback taken when the previous lookup returned an
                                    // empty string.
                                    if (tnatr == "O")
                                    {
                                        tTpScr = rptInput1.fnGetrefp4Desc(mpan);
                                        if (tTpScr == "")
                                        {
                                            tTpScr = rptInput1.fnGetrefp2Desc(tpcode, tnatr);
                                            if (tTpScr == "")
                                            {
                                                tTpScr = DR1["remarks"] + "    ";
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // Nature "Q" under a major head above 7999 takes its
                                        // description from fnGetrefdeppDesc; every other listed
                                        // nature uses fnGetrefp2Desc. Here the remarks fallback is
                                        // taken on null, not on an empty string.
                                        if (tnatr == "Q" && Convert.ToInt64(mpan.Substring(0, 4)) > 7999)
                                        {
                                            tTpScr = rptInput1.fnGetrefdeppDesc(mpan);
                                        }
                                        else
                                        {
                                            tTpScr = rptInput1.fnGetrefp2Desc(tpcode, tnatr);
                                        }
                                        if (tTpScr == null)
                                        {
                                            tTpScr = DR1["remarks"] + "    ";
                                        }
                                    }
                                }
                                #endregion GetRefp2Desc

                                #region "GetDesc"

                                if (tnatr == "O" && Convert.ToInt64(DR1["DpCode"].ToString().Substring(0, 4)) > 6000 && Convert.ToInt64(DR1["DpCode"].ToString().Substring(0, 4)) <= 7614 && DR1["DpCode"].ToString().Substring(0, 4) != "7610")
                                {
                                    mrefp2 = rptInput1.fnGetLoanRef(mrefdppbala);
                                    if (mrefp2 == null)
                                    {
                                        mrefp2 = "          ";
                                    }
                                    else
                                    {
                                        mrefp2 = "Loan      ";
                                    }
                                }
                                else
                                {
                                    mrefp2 = DR1["remarks"].ToString();
                                }

                                // The first detail continues the row's own line; each later detail
                                // ends the previous line, counts it, and indents 41 spaces so its
                                // columns sit under the first detail's.
                                if (firstDetail == true)
                                {
                                    writer.Write("");
                                    firstDetail = false;
                                }
                                else
                                {
                                    writer.WriteLine(" ");
                                    lineCount = lineCount + 1;
                                    writer.Write(" ".PadLeft(41, ' '));
                                }


                                #endregion GetDesc
                                String tMinorDp = null;
                                // A null description becomes empty so PadRight below can pad it to
                                // blanks.
                                if (tTpScr == null)
                                {
                                    tTpScr = "";
                                }
                                if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                                {
                                    writer.Write(tTpScr.ToString().PadRight(11, spaceChar) + spaceChar);
                                }
                                // Characters 4 to 14 of DpCode, the 11 characters after the major
                                // head code.
                                tMinorDp = DR1["DpCode"].ToString();
                                tMinorDp = tMinorDp.ToString().Substring(4, 11);
                                if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                                {
                                    writer.Write(tMinorDp.ToString().PadRight(11, spaceChar) + spaceChar);
                                }

                                // The third detail column depends on nature: mGpfPPO for nature
                                // "O" under head 8009, mCvNo for nature "Q", and the detail amount
                                // otherwise.
                                if (tnatr == "O" && dpCode4digit == "8009")
                                {
                                    writer.Write(DR["mGpfPPO"].ToString().PadRight(11, spaceChar) + spaceChar);
                                }
                                else if (tnatr == "Q")
                                {
                                    if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                                    {
                                        writer.Write(DR["mCvNo"].ToString().PadRight(11, spaceChar) + spaceChar);
                                    }
                                }
                                else
                                {
                                    if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                                    {
                                        writer.Write("  " + DR1["amt"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                    }
                                }
                            }
                            #endregion
                            // Nature "S" adds a P.P.O.NUMBER line carrying mGpfPPO before the
                            // gross is written; the WriteLine first ends the detail line.
                            if (tnatr == "S")
                            {
                                writer.WriteLine(spaceChar);
                                writer.Write("P.P.O.NUMBER".PadRight(61, spaceChar) + spaceChar);
                                writer.Write(DR["mGpfPPO"].ToString().PadLeft(15, spaceChar) + spaceChar);
                                lineCount += 1;
                            }
                            // Gross for the row, right-aligned; the deduction and net pay columns
                            // that follow depend on mType.
                            if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U") // Point 2a
                            {
                                writer.Write(DR["mGpay"].ToString().PadLeft(14, spaceChar) + spaceChar);
                            }

                            // Rows of mType "D" count their whole net pay as a transfer: ptrans2
                            // and ttrans take deduction plus net pay and nothing goes to cash, so
                            // a deduction of 200 with net pay 800 raises transfers by 1000.
                            if (DR["mType"].ToString() == "D")
                            {
                                mhcou = mhcou - 1;

                                if (Convert.ToInt64(DR["mDeduction"].ToString()) != 0)
                                {
                                    if (orent != 0)
                                    {
                                        // With an orent value the deduction is split: dona is the
                                        // deduction less orent, e.g. 500 less 120 gives 380,
                                        // printed after the gross and again on an Other Receipts
                                        // line, with net pay on its own Dept. Trans. line.
                                        long dona = 0;
                                        dona = Convert.ToInt64(DR["mDeduction"].ToString()) - Convert.ToInt64(orent);
                                        writer.WriteLine(dona.ToString().PadLeft(22, spaceChar) + spaceChar);
                                        lineCount += 1;
                                        writer.Write("Dept. Trans.".PadRight(33, spaceChar) + spaceChar);
                                        writer.Write(spaceChar.ToString().PadRight(65, spaceChar));
                                        writer.WriteLine(DR["mNpay"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                        lineCount += 1;
                                        writer.Write("Other Receipts".PadRight(35, spaceChar));
                                        writer.Write(spaceChar.ToString().PadLeft(65, spaceChar));
                                        writer.WriteLine(dona.ToString().PadLeft(10, spaceChar) + spaceChar);
                                        lineCount += 1;
                                    }
                                    else
                                    {
                                        // Without orent the deduction ends the line and net pay
                                        // goes on a Dept. Trans line, left open for the WriteLine
                                        // after the totals.
                                        writer.WriteLine(DR["mDeduction"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                        lineCount += 1;
                                        writer.Write("Dept. Trans".PadRight(33, spaceChar) + spaceChar);
                                        writer.Write(spaceChar.ToString().PadLeft(65, spaceChar));
                                        writer.Write(DR["mNpay"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                    }
                                }
                                else
                                {
                                    // With no deduction only net pay is written, followed by
                                    // padding that keeps the line width.
                                    writer.Write(DR["mNpay"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                    writer.Write(spaceChar.ToString().PadLeft(13, spaceChar));
                                }

                                ptrans2 += Convert.ToInt64(DR["mDeduction"].ToString()) + Convert.ToInt64(DR["mNpay"].ToString());
                                ttrans += Convert.ToInt64(DR["mDeduction"].ToString()) + Convert.ToInt64(DR["mNpay"].ToString());
                            }
                            else
                            {
                                // Other mTypes split the row: deduction counts as transfer and net
                                // pay as cash. For a deduction of 200 and net pay 800, ptrans2 and
                                // ttrans rise by 200 while pcash2 and tcash rise by 800.
                                if (Convert.ToInt64(DR["mDeduction"].ToString()) != 0)
                                {
                                    if (orent != 0)
                                    {
                                        // dona1 is the deduction less orent, printed in the
                                        // deduction column, with orent itself on a following Other
                                        // Receipts line.
                                        long dona1 = 0;
                                        dona1 = Convert.ToInt64(DR["mDeduction"].ToString()) - Convert.ToInt64(orent);
                                        writer.Write(dona1.ToString().PadLeft(10, spaceChar) + spaceChar);
                                        writer.Write(DR["mNpay"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                        writer.WriteLine("");
                                        lineCount += 1;

                                        writer.Write("Other Receipts".PadRight(36, spaceChar) + spaceChar);
                                        writer.Write(spaceChar.ToString().PadLeft(50, spaceChar));
                                        writer.WriteLine(orent.ToString().PadLeft(16, spaceChar) + spaceChar);
                                        writer.Write(spaceChar.ToString().PadLeft(13, spaceChar));
                                    }
                                    else
                                    {
                                        if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                                        {
                                            writer.Write(DR["mDeduction"].ToString().PadLeft(10, spaceChar) + spaceChar);
                                        }
                                        if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                                        {
                                            writer.Write(DR["mNpay"].ToString().PadLeft(12, spaceChar) + spaceChar);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                                    {
                                        writer.Write(DR["mNpay"].ToString().PadLeft(23, spaceChar) + spaceChar);
                                    }
                                }

                                if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                                {
                                    // paybrkup is appended as stored, unpadded, at the end of the
                                    // line.
                                    writer.Write(DR["paybrkup"].ToString());
                                }

                                pcash2 += Convert.ToInt64(DR["mNpay"].ToString());
                                ptrans2 += Convert.ToInt64(DR["mDeduction"].ToString());
                                ttrans += Convert.ToInt64(DR["mDeduction"].ToString());
                                tcash += Convert.ToInt64(DR["mNpay"].ToString());
                            }
                        }
                        else
                        {
                            // Single-line layout: mr1DpCode, characters 4 to 13 of mDpCode, which
                            // must then be at least 14 long, and the gross twice; the whole gross
                            // counts as a transfer.
                            if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                            {
                                writer.Write(DR["mr1DpCode"].ToString().PadLeft(50, spaceChar) + spaceChar + spaceChar);
                            }
                            if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                            {
                                writer.Write(DR["mDpCode"].ToString().Substring(4, 10).PadLeft(7, spaceChar) + spaceChar);
                            }
                            if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                            {
                                writer.Write(DR["mGpay"].ToString().PadLeft(17, spaceChar) + spaceChar);
                            }
                            if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                            {
                                writer.Write(DR["mGpay"].ToString().PadLeft(10, spaceChar) + spaceChar);
                            }
                            ptrans2 += Convert.ToInt64(DR["mGpay"].ToString());
                            ttrans += Convert.ToInt64(DR["mGpay"].ToString());
                        }
                        // Every printed row adds its gross to the page total; the major head and
                        // mSaNo totals below take gross, deduction and net pay under the same
                        // head-code condition that controls printing.
                        pgross2 += Convert.ToInt64(DR["mGpay"].ToString());
                        if (Convert.ToInt64(mhcode) >= 2000 || DR[2].ToString().ToUpper() != "U")
                        {
                            tgross += Convert.ToInt64(DR["mGpay"].ToString());
                            mhtot += Convert.ToInt64(DR["mGpay"].ToString());
                            sagross += Convert.ToInt64(DR["mGpay"].ToString());
                            saded += Convert.ToInt64(DR["mDeduction"].ToString());
                            sanpay += Convert.ToInt64(DR["mNpay"].ToString());
                            sacash += Convert.ToInt64(DR["mNpay"].ToString());
                            mhgross += Convert.ToInt64(DR["mGpay"].ToString());
                            mhded += Convert.ToInt64(DR["mDeduction"].ToString());
                            mhnpay += Convert.ToInt64(DR["mNpay"].ToString());

                        }

                        // Ends the row's last line and breaks the page once the body reaches 53
                        // lines, so a page total is printed for every full page.
                        writer.WriteLine("");
                        lineCount += 1;
                        if (lineCount >= 53)
                        {
                            PrintPageTot();
                            lineCount = 1;
                            PrintColHead();
                        }

                        printlast = false;
                    }
                }
                #endregion "Calculation"

                // Closes the last major head, mSaNo and page. With no qualifying rows
                // PrintMHCodeTot prints nothing because first is still true, PrintSaNoTot finds
                // sagross at 0, and only a page total of zeros is written.
                if (printlast == false)
                {
                    PrintMHCodeTot();
                    PrintSaNoTot();

                    PrintPageTot();
                    // lineCount restarts at 0 for the sections appended in the finally block.
                    lineCount = 0;
                }
            }
            catch (Exception err)
            {
                // The message is shown on the page, while the finally block below still writes the
                // remaining sections and registers the completion alert.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message + "Generate Report";
            }

            finally
            {
                // The finally block runs even after an error in the bill section, so the refund,
                // cash recovery, certificate and abstract parts are still written and the file is
                // always closed. If the writer was never opened, nothing is written here.
                if (writer != null)
                {
                // Refunds and cash recovery start under a fresh column heading; PrintColHead adds
                // its own lines to lineCount, so they count toward the next page break.
                PrintColHead();

                #region Refunds
                PrintRefund();
                #endregion

                #region Cash Recovery From Bills
                PrintCashRecoveryBills();
                #endregion
                // The certificate is followed by a page break, so the major head abstract begins
                // on its own page.
                printcertificate();
                writer.WriteLine(AppGlobal.GetPageBreak());

                #region "Major Head Abstract"
                // PrintMajhAbstract closes the writer itself; closing a StreamWriter that is
                // already closed has no further effect, so the Close below does not throw.
                PrintMajhAbstract();
                #endregion "Major Head Abstract"


                writer.Close();
                ErrorAlert("Input1 is Generated Successfully...");
                }
            }

            #endregion INPUT - I

        }

        /// <summary>
        /// Writes the report title, the paoSto and officeName line with the page number, the date
        /// line and two column-heading lines between dash rules, adding 7 to lineCount. A write
        /// error is shown on the error label rather than thrown.
        /// </summary>
        private void PrintColHead()
        {
            #region Start page heading

            try
            {
                // pageNo is reset only when the abstract starts, so pages count on through refunds
                // and cash recovery.
                pageNo++;
                writer.WriteLine("INPUT - I (Input)".PadLeft(80, spaceChar));
                lineCount += 1;
                writer.Write("Name of " + paoSto.PadRight(12, spaceChar) + ": ");
                writer.Write(officeName.PadRight(90, spaceChar) + "Page No. : ");
                writer.WriteLine(pageNo.ToString());
                lineCount += 1;
                writer.Write("Date of Transaction : ");
                writer.WriteLine(txtdatTr.Text.Trim().PadRight(11, spaceChar));
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount += 1;
                lineCount += 1;
                String s11 = "Sl.";
                String s12 = "Token";
                String s13 = "        HEAD OF ACCOUNT";
                writer.Write(s11.PadRight(4, spaceChar));
                writer.Write(s12.PadRight(11, spaceChar));
                writer.WriteLine(s13.PadRight(40, spaceChar));
                lineCount += 1;
                String s21 = "No.";
                String s22 = "No. ";
                String s24 = "Drawing Officer";
                String s25 = "D.O.Code";
                String s26 = "DP Code";
                String s27 = "Details";
                String s28 = "Gross";
                String s29 = "Transfers";
                String s210 = "Cash";
                String s211 = "Total";
                writer.Write(s21.PadRight(4, spaceChar));
                writer.Write(s22.PadRight(8, spaceChar));
                writer.Write(s24.PadLeft(23, spaceChar));
                writer.Write(s25.PadLeft(15, spaceChar));
                writer.Write(s26.PadLeft(19, spaceChar));
                writer.Write(s27.PadLeft(13, spaceChar));
                writer.Write(s28.PadLeft(10, spaceChar));
                writer.Write(s29.PadLeft(12, spaceChar));
                writer.Write(s210.PadLeft(12, spaceChar));
                writer.WriteLine(s211.PadLeft(12, spaceChar));
                lineCount += 1;
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount += 1;
                sfirst = false;
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message + "PrintColHead";
            }
            #endregion Start page heading
        }

        /// <summary>
        /// Prints a blank line, the four-digit head indented 20 spaces and its description from
        /// GetRefdppMajhDesc, counting two lines, and remembers the code for the later total label.
        /// Convert.ToInt64 throws if the head code is not numeric.
        /// </summary>
        private void PrintMHCodeHead()
        {
            tdpscr11 = rptInput1.GetRefdppMajhDesc(dpCode4digit);
            if (Convert.ToInt64(dpCode4digit) >= 2000 || mnature != "U") // Point 2a
            {
                writer.WriteLine("");
            }
            if (Convert.ToInt64(dpCode4digit) >= 2000 || mnature != "U") // Point 2a
            {
                writer.Write("                    " + dpCode4digit.ToString().PadRight(5, spaceChar) + spaceChar);
            }
            if (Convert.ToInt64(dpCode4digit) >= 2000 || mnature != "U") // Point 2a
            {
                writer.WriteLine(tdpscr11.PadRight(30, spaceChar) + spaceChar);
            }
            if (Convert.ToInt64(dpCode4digit) >= 2000 || mnature != "U") // Point 2a
            {
                lineCount += 2;
            }
            prevmhcode = dpCode4digit.ToString();
        }

        /// <summary>
        /// Closes a major head: prints its total block, stores its totals through MhAbstIns, adds
        /// mhtot to the page's pmhtot2 and clears the group accumulators. It must run before msano
        /// and mhcode move on to the next group, since both are passed to MhAbstIns.
        /// </summary>
        private void PrintMHCodeTot()
        {
            // Nothing exists to close before the first row.
            if (first == true)
            {
                writer.Write("");
                return;
            }
            first = false;
            // A head with zero gross prints no block but still has its totals stored and cleared.
            if (mhgross != 0)
            {
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount += 1;
                String s1 = "Major Head Total(" + prevmhcode + ")"; ;
                writer.Write(s1.ToString().PadRight(56), spaceChar);
                writer.Write(mhgross.ToString().PadLeft(36, spaceChar) + spaceChar);
                writer.Write(" " + mhded.ToString().PadLeft(9, spaceChar) + spaceChar);
                writer.Write(mhnpay.ToString().PadLeft(12, spaceChar) + spaceChar);
                // The last column reads gross, then row count, e.g. "5000 (3)" for mhgross 5000
                // over 3 rows.
                String s2 = mhgross.ToString() + " (" + mhreccount + ")";
                writer.WriteLine(s2.ToString().PadLeft(15, spaceChar) + spaceChar);
                lineCount += 1;
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount += 1;
            }
            mhgross = 0;
            mhded = 0;
            mhnpay = 0;
            // One extra line is counted on every call, whether or not the block was printed.
            lineCount += 1;
            // An mhcode of two spaces or a CRFLAG of "F" skips the insert; rtnVal keeps the call's
            // result.
            if (mhcode != "  " && CRFLAG != "F")
            {
                rtnVal = rptInput2.MhAbstIns(msano, mhcode, tgross, ttrans, tcash, mhreccount, mhtot);
            }
            tgross = 0;
            ttrans = 0;
            tcash = 0;
            mhcou = 0;
            mhreccount = 0;
            // The major head total reaches the page total here, and through PrintPageTot the grand
            // total.
            pmhtot2 += mhtot;
            mhtot = 0;
        }

        /// <summary>
        /// Prints one mSaNo total line with gross, deduction, cash and net pay followed by the row
        /// count.
        /// </summary>
        private void PrintSaNoTot()
        {
            if (sfirst == true)
            {
                writer.Write("");
                sfirst = false;
                return;
            }
            // The accumulators are cleared only when a line is printed; if sagross is 0 they carry
            // on into the next mSaNo group.
            if (sagross != 0)
            {
                sfirst = false;
                writer.Write("SA No. ");
                writer.Write(msano.ToString().PadLeft(4));
                writer.Write(spaceChar.ToString().PadLeft(65, spaceChar));
                writer.Write(sagross.ToString().PadLeft(16, spaceChar) + spaceChar);
                writer.Write(saded.ToString().PadLeft(10, spaceChar) + spaceChar);
                // e.g. sanpay 4200 with sareccount 6 prints "4200 (6)".
                String s3 = sanpay.ToString() + " (" + sareccount + ")";
                writer.Write(sacash.ToString().PadLeft(12, spaceChar) + spaceChar);
                writer.WriteLine(s3.ToString().PadLeft(15, spaceChar) + spaceChar);
                lineCount += 1;
                sagross = 0;
                sacash = 0;
                saded = 0;
                sanpay = 0;
                sareccount = 0;
            }
        }

        #region Major Head Abstract

        /// <summary>
        /// Prints the major head abstract from rptInput1.GetMhAbst on fresh pages: one line per
        /// head with gross, transfers, cash, total and vouchers, then a grand total and a
        /// time-stamped end line. It ends the file, closing the writer on success and on error.
        /// </summary>
        private void PrintMajhAbstract()
        {
            try
            {
                // The gp fields, page number and serial number are reused here, so they are
                // cleared before the abstract starts counting.
                gpcash2 = 0;
                gptrans2 = 0;
                gpgross2 = 0;
                gpmhtot2 = 0;
                gpmhcou2 = 0;
                lineCount = 0;
                pageNo = 0;
                slno = 0;
                eof = false;
                String descr = " ";

                DataTable dt = rptInput1.GetMhAbst();
                PrintMhAbstHeading();

                foreach (DataRow DR in dt.Rows)
                {
                    // Page breaks here start a new abstract heading rather than the report's
                    // column heading.
                    if (lineCount >= 53)
                    {
                        writer.WriteLine(AppGlobal.GetPageBreak());
                        lineCount = 0;
                        PrintMhAbstHeading();
                    }

                    slno += 1;
                    majh = DR["mhcode"].ToString();
                    // Every head is printed and summed. Heads below 2000 take the receipt
                    // description in the branch below.
                    if (Convert.ToInt64(majh) >= 0)
                    {
                        writer.Write(slno.ToString().PadLeft(4, spaceChar) + spaceChar);
                        writer.Write(DR["sano"].ToString().PadLeft(4, spaceChar) + spaceChar);
                        writer.Write(majh.ToString().PadLeft(7, spaceChar) + spaceChar);
                        writer.Write(" ".PadLeft(3, spaceChar));
                        // Heads below 2000 are described through GetRefdprMajhDesc, all others
                        // through GetRefdppMajhDesc.
                        if (Convert.ToInt64(majh) < 2000)
                        {
                            descr = rptInput2.GetRefdprMajhDesc(majh);
                        }
                        else
                        {
                            descr = rptInput2.GetRefdppMajhDesc(majh);
                        }
                        writer.Write(descr.PadRight(31, spaceChar) + spaceChar);
                        writer.Write(DR["mtgross"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(DR["mttrans"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(DR["mtcash"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(DR["mttotal"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.WriteLine(DR["mtvoc"].ToString().PadLeft(8, spaceChar) + spaceChar);
                        lineCount += 1;

                        // Each head takes two lines, the data line and a blank one, and both are
                        // counted.
                        writer.WriteLine(" ");

                        lineCount += 1;

                        // The abstract's total is summed from the printed rows, not carried over
                        // from the earlier sections.
                        gpgross2 += Convert.ToInt64(DR["mtgross"].ToString());
                        gptrans2 += Convert.ToInt64(DR["mttrans"].ToString());
                        gpcash2 += Convert.ToInt64(DR["mtcash"].ToString());
                        gpmhtot2 += Convert.ToInt64(DR["mttotal"].ToString());
                        gpmhcou2 += Convert.ToInt64(DR["mtvoc"].ToString());
                    }
                }
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount += 1;
                writer.Write("Total".PadLeft(26, spaceChar));
                writer.Write(" ".PadLeft(27, spaceChar));
                writer.Write(gpgross2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(gptrans2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(gpcash2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(gpmhtot2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.WriteLine(gpmhcou2.ToString().PadLeft(8, spaceChar) + spaceChar);
                lineCount += 1;
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount += 1;
                writer.WriteLine("");
                lineCount += 1;
                // Date and time parts are written without zero padding, so a minute of 5 appears
                // as "5".
                writer.WriteLine("End of Report :: Date: " + DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "." + DateTime.Now.Millisecond);
                lineCount += 1;
                writer.WriteLine(AppGlobal.GetPageBreak());
                writer.Close();
            }
            catch (Exception err)
            {
                // The writer is closed here too, so the file is released even when a lookup or
                // conversion fails.
                writer.Close();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message + "PrintMajhAbstract";
            }
        }

        /// <summary>
        /// Abstract page heading: officeName under the Name of Treasury label with the page number,
        /// the transaction date, the title and column labels between dash rules. Because
        /// PrintMajhAbstract reset pageNo to 0, the abstract's pages start at 1.
        /// </summary>
        private void PrintMhAbstHeading()
        {
            pageNo++;
            writer.Write(" Name of Treasury    : " + officeName.PadLeft(60, spaceChar));
            writer.Write("PAGE NO : ".PadLeft(25, spaceChar));
            writer.WriteLine(pageNo.ToString());
            lineCount += 1;
            writer.WriteLine(" DATE OF TRANSACTION : " + txtdatTr.Text.ToString());
            lineCount += 1;
            writer.WriteLine(" ");
            lineCount += 1;
            writer.WriteLine("MAJOR HEAD ABSTRACT REPORT".PadLeft(72, spaceChar));
            lineCount += 1;
            writer.WriteLine(" ");
            lineCount += 1;
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount += 1;
            writer.Write("S.No SA.No Major Head ");
            writer.Write(" ".PadLeft(10, spaceChar));
            writer.Write("Description");
            writer.Write(" ".PadLeft(10, spaceChar) + spaceChar);
            writer.Write("Gross".PadLeft(12, spaceChar) + spaceChar);
            writer.Write(" Transfers".PadLeft(13, spaceChar) + spaceChar);
            writer.Write("Cash".PadLeft(13, spaceChar) + spaceChar);
            writer.Write(" ".PadLeft(7, spaceChar) + spaceChar);
            writer.WriteLine("MH.Total   Vouchers");
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount += 1;
        }

        #endregion "Major Head Abstract"

        /// <summary>
        /// Thin pass-throughs to rptInput2, called by btnPrint_Click before any row is read.
        /// </summary>
        private void TruncateMhAbst()
        {
           rptInput2.TruncateMhAbst();
        }

        private void Inp2DeleteOutput()
        {
            rptInput2.Inp2DeleteOutput();
        }

        #region "Cash Recovery from Bills"

        /// <summary>
        /// Appends the cash recovery section. For each summary row of GetSumCrOrAmt it prints the
        /// detail rows of GetInput1CRDetails grouped by four-digit head, the summary amounts, the
        /// PrintCRTot line and the grand total; with no summary row nothing here runs and
        /// PrintGpTot is not reached.
        /// </summary>
        private void PrintCashRecoveryBills()
        {
            try
            {
                String tDesc1, tDesc2;

                DataTable dtSum = rptInput1.GetSumCrOrAmt(FormateGivenDate(txtdatTr.Text), stocode.ToString());
                foreach (DataRow dr in dtSum.Rows)
                {
                    // From this point PrintMHCodeTot stops storing major head rows.
                    CRFLAG = "F";
                    writer.WriteLine(" ");
                    lineCount += 1;
                    writer.WriteLine(" CASH RECOVERY ");
                    lineCount += 1;
                    DataTable dt = rptInput1.GetInput1CRDetails(FormateGivenDate(txtdatTr.Text), stocode.ToString());

                    #region "Algorithm"
                    String ptumhcode1 = "  ";
                    String tBalfnum;

                    // mhnpay is cleared once before the details; each detail adds its negated
                    // amount to it.
                    mhnpay = 0;
                    foreach (DataRow DR1 in dt.Rows)
                    {
                        if (lineCount >= 53)
                        {
                            PrintPageTot();
                            writer.WriteLine(AppGlobal.GetPageBreak());
                            lineCount = 1;
                            PrintColHead();
                        }
                        // Column 2 supplies the head code; an empty code gives "", and a non-empty
                        // code shorter than four characters makes Substring throw.
                        dpCode4digit = DR1[2].ToString().Length > 0 ? DR1[2].ToString().Substring(0, 4) : "";
                        // A change of head code from the previous detail folds mhnpay into pcrtot
                        // and the major head totals and prints them through PrintMHCodeTot.
                        if (ptumhcode1 != dpCode4digit && ptumhcode1 != "    ")
                        {
                            pcrtot += mhnpay;
                            mhtot += mhnpay;
                            mhgross = mhnpay;
                            mhtot += mhgross;
                            PrintMHCodeTot();
                        }
                        {
                            // The printed token part starts at index 8: 7 characters of a
                            // 15-character token, 9 of a 17-character one, and otherwise 6
                            // followed by a space.
                            if (DR1[0].ToString().Length == 15)
                            {
                                tBalfnum = DR1[0].ToString().Substring(8, 7);
                            }
                            else if (DR1[0].ToString().Length == 17)
                            {
                                tBalfnum = DR1[0].ToString().Substring(8, 9) + " ";
                            }
                            else
                            {
                                tBalfnum = DR1[0].ToString().Substring(8, 6) + " ";
                            }
                        }
                        ptumhcode1 = dpCode4digit;
                        prevmhcode = dpCode4digit;
                        slno++;
                        writer.Write(slno.ToString().PadRight(4, spaceChar));
                        writer.Write(tBalfnum.PadRight(6, spaceChar) + spaceChar);
                        writer.Write(DR1[2].ToString().PadRight(2, spaceChar) + spaceChar);
                        // tpcode is characters 11 to 13 of the code when it has at least 14
                        // characters; otherwise it is empty and fnGetCnDesc is asked for "".
                        tpcode = DR1[2].ToString().Length >= 14 ? DR1[2].ToString().Substring(11, 3) : "";
                        tDesc1 = rptInput1.fnGetCnDesc(tpcode);
                        if (tDesc1 == "")
                        {
                            tDesc1 = "                    ";
                        }
                        long amount1 = 0;
                        // The amount in column 4 is printed and summed with its sign flipped, e.g.
                        // 250 becomes -250.
                        amount1 = -1 * Convert.ToInt64(DR1[4]);
                        writer.Write(tDesc1.ToString().PadRight(15, spaceChar) + spaceChar);
                        tDesc2 = DR1["remitter"].ToString();
                        writer.Write(tDesc2.ToString().PadRight(15, spaceChar) + spaceChar);
                        writer.Write(DR1[5].ToString().PadRight(15, spaceChar) + spaceChar);
                        writer.WriteLine(amount1.ToString().PadRight(15, spaceChar) + spaceChar);
                        lineCount += 1;
                        mhnpay += Convert.ToInt64(amount1);
                    }
                    // Closes the last head of the details the same way a head change does.
                    pcrtot += mhnpay;
                    mhtot += mhnpay;
                    mhgross = mhnpay;
                    mhtot += mhgross;
                    PrintMHCodeTot();

                    if (lineCount >= 53)
                    {
                        PrintPageTot();
                        writer.WriteLine(AppGlobal.GetPageBreak());
                        lineCount = 1;
                        PrintColHead();
                    }
                    // Page accumulators are cleared before the summary lines, so amounts added to
                    // them since the last page total do not reach the grand totals through
                    // PrintCRTot.
                    pcash2 = 0;
                    ptrans2 = 0;
                    pgross2 = 0;
                    pmhcou2 = 0;

                    #endregion "Algorithm1"

                    writer.Write(" Cash Recovery from Bills               :");
                    writer.WriteLine(dr["mCrAmt"].ToString().PadLeft(13, spaceChar));
                    lineCount += 1;
                    writer.Write(" Cash Recovery from Bills FA(-)         :");
                    writer.WriteLine(dr["mCrAmt2"].ToString().PadLeft(13, spaceChar));
                    lineCount += 1;
                    writer.Write(" Cash Recovery from Challans            :");
                    writer.WriteLine(dr["mCrAmt1"].ToString().PadLeft(13, spaceChar));
                    lineCount += 1;
                    writer.Write(" Cash Recovery from Challans FA(-)      :");
                    writer.WriteLine(dr["mCrAmt1a"].ToString().PadLeft(13, spaceChar));
                    lineCount += 1;
                    // Sum of the four recovery amounts, e.g. 1000, 50, 400 and 20 give 1470.
                    long CashRecoveryGrandtot = Convert.ToInt64(dr["mCrAmt"]) + Convert.ToInt64(dr["mCrAmt2"]) + Convert.ToInt64(dr["mCrAmt1"]) + Convert.ToInt64(dr["mCrAmt1a"]);
                    writer.Write(" Cash Recovery from Bills (Grand Total) :");
                    writer.WriteLine(CashRecoveryGrandtot.ToString().PadLeft(13, spaceChar));
                    lineCount += 1;

                    writer.Write(" Other Receipts from Bills ");
                    writer.WriteLine(dr["mporamt"].ToString().PadLeft(13, spaceChar));
                    writer.WriteLine(" Other Receipts from Challans ");
                    lineCount += 1;
                    lineCount += 1;

                    // PrintCRTot closes the cash recovery block and PrintGpTot prints the report's
                    // grand total, so the grand total appears once per summary row.
                    PrintCRTot();
                    PrintGpTot();
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message + "PrintCashRecoveryBills";
            }
        }

        #endregion

        #region "Print PageTot GpTot"

        /// <summary>
        /// Closes a page: prints the page totals between rules, adds them to the gp fields, clears
        /// them and writes a page break. It counts only its own lines, so callers reset lineCount
        /// before the next heading.
        /// </summary>
        private void PrintPageTot()
        {
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount += 1;
            writer.Write((" * Page Total :: ").PadRight(79, spaceChar));
            writer.Write(pgross2.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(ptrans2.ToString().PadLeft(10, spaceChar) + spaceChar);
            writer.Write(pcash2.ToString().PadLeft(12, spaceChar) + spaceChar);
            // e.g. pmhtot2 12000 over pgreccount 7 prints "12000 (7)".
            String s4 = pmhtot2.ToString() + " (" + pgreccount + ")";
            writer.Write(s4.ToString().PadLeft(15, spaceChar) + spaceChar);
            writer.Write("  ");
            writer.WriteLine("  ");
            lineCount += 1;
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount += 1;
            gpcash2 += pcash2;
            gptrans2 += ptrans2;
            gpgross2 += pgross2;
            gpmhtot2 += pmhtot2;
            gpmhcou2 += pmhcou2;
            pcash2 = 0;
            ptrans2 = 0;
            pgross2 = 0;
            pmhtot2 = 0;
            pmhcou2 = 0;
            pgreccount = 0;

            writer.Write(AppGlobal.GetPageBreak());
            pgtotfirst = false;
        }

        /// <summary>
        /// Prints the grand total, an optional *** R B D *** adjustment line and the amount in
        /// words, then clears the gp fields so the abstract can reuse them.
        /// </summary>
        private void PrintGpTot()
        {

            DataTable dt;
            long rbddpay = 0, rbdtc = 0, rbdrpay = 0, rbdrnet = 0, netdiff = 0;
            long gptcd = 0, gpaynet = 0;
            Boolean flag = false;

            #region "New Code"

            if (lineCount >= 53)
            {
                writer.WriteLine(AppGlobal.GetPageBreak());
                lineCount = 1;
                PrintColHead();
            }

            Amount2Words Amount = new Amount2Words();
            writer.WriteLine("-".PadLeft(132, '-'));
            lineCount += 1;
            writer.Write("*** TOTAL ***".PadLeft(49, spaceChar));
            writer.Write(spaceChar.ToString().PadLeft(30, spaceChar));
            writer.Write(gpgross2.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(gptrans2.ToString().PadLeft(10, spaceChar) + spaceChar);
            writer.Write(gpcash2.ToString().PadLeft(13, spaceChar) + spaceChar);
            // The total column shows gpmhtot2 less refundamt, followed by grantreccount in
            // parentheses.
            String s5 = (gpmhtot2 - refundamt) + " (" + grantreccount + ")";
            writer.Write(s5.ToString().PadLeft(17, spaceChar) + spaceChar);
            writer.Write(" ");
            writer.WriteLine(" ".PadLeft(5, spaceChar) + spaceChar);
            lineCount += 1;

            // Copies taken before the gp fields are cleared; the adjustment below works on these
            // copies.
            long finaltotal = gpgross2;
            long tgpTot = gpgross2;
            long tgptrans = gptrans2;
            long tgpcash = gpcash2;
            long tmhtot = (gpmhtot2 - refundamt);

            gpcash2 = 0;
            gptrans2 = 0;
            gpgross2 = 0;
            gpmhtot2 = 0;
            gpmhcou2 = 0;
            refundamt = 0;
            // Only the first row is read; with no rows every amount stays 0 and no adjustment line
            // is printed.
            dt = rptInput1.CalculateRBDTotalNew(FormateGivenDate(txtdatTr.Text), stocode.ToString());
            if (dt.Rows.Count > 0)
            {
                rbddpay = Convert.ToInt64(dt.Rows[0]["p1gpay"]);
                rbdtc = Convert.ToInt64(dt.Rows[0]["r1gpay"]);
                rbdrpay = Convert.ToInt64(dt.Rows[0]["p1net"]);
                rbdrnet = Convert.ToInt64(dt.Rows[0]["r1net"]);
                gptcd = gptcd - Convert.ToInt64(dt.Rows[0]["p1tc"]);
            }

            // When r1net exceeds p1net the difference is added to gross, cash and total, e.g.
            // p1net 9000 and r1net 9400 add 400, and a GRAND TOTAL line is then printed.
            netdiff = rbdrnet - rbdrpay;
            gpaynet = rbdrpay - rbddpay;
            if (rbdrpay < rbdrnet)
            {
                writer.Write("*** R B D ***".PadLeft(49, spaceChar));
                writer.Write(spaceChar.ToString().PadLeft(30, spaceChar));
                writer.Write(netdiff.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write("0".PadLeft(10, spaceChar) + spaceChar);
                writer.Write(netdiff.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(netdiff.ToString().PadLeft(12, spaceChar) + spaceChar);
                writer.Write(" ");
                writer.WriteLine("0".PadLeft(2, spaceChar) + spaceChar);
                lineCount += 1;
                finaltotal += netdiff;
                tgpTot += netdiff;
                tgpcash += netdiff;
                tmhtot += netdiff;
                flag = true;
            }
            writer.WriteLine("-".PadLeft(132, '-'));
            lineCount += 1;
            if (flag == true)
            {
                writer.Write("*** GRAND TOTAL ***".PadLeft(49, spaceChar));
                writer.Write(spaceChar.ToString().PadLeft(30, spaceChar));
                writer.Write(finaltotal.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(tgptrans.ToString().PadLeft(10, spaceChar) + spaceChar);
                writer.Write(tgpcash.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(tmhtot.ToString().PadLeft(12, spaceChar) + spaceChar);
                writer.Write(" ");
                writer.WriteLine();
                lineCount += 1;
                writer.WriteLine("=".PadLeft(132, '='));
                lineCount += 1;
                tgpTot = finaltotal;
            }

            // The amount in words uses the gross total, including the adjustment when there was
            // one.
            String mAm = Amount.amt2Word(tgpTot);
            mAm = mAm + " Only";
            writer.WriteLine("Rupees.: " + mAm.PadLeft(13, spaceChar));
            lineCount += 1;
            writer.WriteLine();
            lineCount += 1;

            #endregion
        }

        /// <summary>
        /// Prints pcrtot and pmhcou2 between rules and folds the page accumulators into the gp
        /// fields, taking pcrtot off the major head total: pmhtot2 of 5000 with pcrtot 300 adds
        /// 4700 to gpmhtot2. pcrtot itself is not cleared.
        /// </summary>
        public void PrintCRTot()
        {

            if (lineCount >= 53)
            {
                PrintPageTot();
                writer.WriteLine(AppGlobal.GetPageBreak());
                lineCount = 1;
                PrintColHead();
            }
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount += 1;
            writer.Write(("            ").PadRight(90, spaceChar));
            writer.Write(pcrtot.ToString().PadLeft(35, spaceChar) + spaceChar);
            writer.Write("  ");
            lineCount += 1;
            writer.WriteLine(pmhcou2.ToString().PadLeft(4, spaceChar) + spaceChar);
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount += 1;
            gpcash2 += pcash2;
            gptrans2 += ptrans2;
            gpgross2 += pgross2;
            gpmhtot2 += pmhtot2 - pcrtot;
            gpmhcou2 += pmhcou2;
            pcash2 = 0;
            ptrans2 = 0;
            pgross2 = 0;
            pmhtot2 = 0;
            pmhcou2 = 0;
        }
        #endregion "Print PageTot GpTot"

        #region "Format Date"
        /// <summary>
        /// Reorders dd/MM/yyyy text to MM/dd/yyyy by position, e.g. "ab/cd/efgh" becomes
        /// "cd/ab/efgh". Blank text gives "", while non-blank text shorter than 10 characters makes
        /// Substring throw.
        /// </summary>
        private String FormateGivenDate(String _strDate)
        {
            return (_strDate.Trim().Length > 0) ? _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4) : "";
        }
        #endregion "Format Date"

        #region "Print Refund"
        /// <summary>
        /// Prints the refunds section: a REFUNDS heading, the head code and its description, one
        /// line per refund row and a closing count line, adding mType C and D amounts to page and
        /// grand totals.
        /// </summary>
        private void PrintRefund()
        {
            try
            {
                // Group state is reset so the section does not inherit values from the main rows.
                firstA = true;
                nmhcod = "    ";
                mhcod = "    ";
                mhtot = 0;
                mhcou = 0;
                nextRec = false;
                eof = false;

                String descr = null;
                DataTable dt = rptInput2.GetRefund(FormateGivenDate(txtdatTr.Text), stocode.ToString());
                foreach (DataRow DR in dt.Rows)
                {
                    if (lineCount >= 53)
                    {
                        PrintPageTot();
                        writer.WriteLine(AppGlobal.GetPageBreak());
                        lineCount = 1;
                        PrintColHead();
                    }
                    if (firstA == true)
                    {
                        writer.WriteLine("  REFUNDS".PadLeft(60, spaceChar));
                        lineCount += 1;
                        // mhcod is taken from the first row's mDpcode only.
                        mhcod = DR["mDpcode"].ToString().Substring(0, 4);
                        firstA = false;
                    }

                    // From the second row on, the previous row's line is ended: by a head total
                    // when the head changed, otherwise by a plain line break.
                    if (nextRec == true)
                    {
                        if (mhcod != nmhcod)
                        {
                            PrintRefundCRmhcodTot();
                            mhtot = 0;
                        }
                        else
                        {
                            writer.WriteLine("");
                        }
                        lineCount += 1;
                    }
                    if (lineCount == 0)
                    {
                        PrintPageTot();
                    }
                    // Looked up on every row, but printed only when the head differs from the
                    // previous row's.
                    descr = rptInput2.GetRefdprMajhDesc(mhcod);
                    if (mhcod != nmhcod)
                    {
                        writer.Write(mhcod.PadLeft(34, spaceChar) + spaceChar);
                        writer.WriteLine(descr);
                        lineCount += 1;
                    }
                    writer.Write(slno.ToString().PadLeft(5, spaceChar) + spaceChar);
                    writer.Write(DR["mTokenNo"].ToString().Substring(8, 7).PadLeft(7, spaceChar) + spaceChar);
                    writer.Write("");
                    descr = rptInput2.fnGetDODescrption(DR["mDocode"].ToString(), Session["stocode"].ToString());
                    // A blank DO description falls back to the row's mName.
                    if (descr.Trim().Length == 0)
                    {
                        descr = DR["mName"].ToString();
                    }
                    writer.Write(descr.PadRight(20, spaceChar) + spaceChar);
                    if (DR["mDocode"].ToString().Trim().Length == 0)
                    {
                        writer.Write(" ".PadLeft(7, spaceChar));
                    }
                    else
                    {
                        writer.Write("(" + DR["mDocode"].ToString() + ")");
                    }

                    // Only mType C and D rows print amounts and add to mrefundamt, the page totals
                    // and the grand totals; other rows are padded blank. Convert.ToInt32 throws on
                    // amounts outside the int range, and the catch then ends the section.
                    if (DR["mType"].ToString() == "C" || DR["mType"].ToString() == "D")
                    {
                        writer.Write(DR["mR2dpcode"].ToString().PadRight(19, spaceChar) + spaceChar);
                        writer.Write(DR["mGpay"].ToString().PadLeft(30, spaceChar) + spaceChar);
                        writer.Write(DR["mnpay"].ToString().PadLeft(23, spaceChar) + spaceChar);
                        writer.Write("".PadLeft(1, spaceChar));
                        mrefundamt += Convert.ToInt32(DR["mnpay"]);
                        gpgross2 += Convert.ToInt32(DR["mGpay"]);
                        pgreccount++;
                        pgross2 += Convert.ToInt32(DR["mGpay"]);
                        pcash2 += Convert.ToInt32(DR["mnpay"]);
                        grantreccount++;
                    }
                    else
                    {
                        writer.Write(" ".PadLeft(65, spaceChar));
                    }
                    nmhcod = mhcod;
                    mhcou++;
                    slno++;
                    nextRec = true;
                }

                // eof is set true just before the test, so the closing count line is always
                // written, even with no refund rows, when it reads a right-aligned 0 followed by
                // "(0)".
                eof = true;
                if ((mhtot != 0 || mhcou != 0) || eof == true)
                {
                    PrintRefundCRmhcodTot();
                }

                // Tested against pageLength, 57, rather than 53.
                if (lineCount > pageLength)
                {
                    PrintPageTot();
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        /// <summary>
        /// Ends the open refund line with mrefundamt and the row count, and adds the count to
        /// pmhcou2. mrefundamt is not cleared, so each call prints the running sum.
        /// </summary>
        private void PrintRefundCRmhcodTot()
        {
            writer.Write(mrefundamt.ToString().PadLeft(10, spaceChar) + spaceChar);
            // Padding then trimming leaves only the digits, e.g. a count of 5 prints "(5)".
            writer.Write("(" + mhcou.ToString().PadLeft(3, spaceChar).Trim() + ")");
            writer.WriteLine("");
            pmhcou2 += mhcou;
            lineCount++;
        }
        #endregion

        #region

        /// <summary>
        /// Opens a report generated earlier by redirecting the browser to the text file, using the
        /// same name rule as btnPrint_Click; if the file is absent or the name resolves outside the
        /// folder, an alert asks for it to be generated.
        /// </summary>
        protected void cmdImport_Click(object sender, EventArgs e)
        {
            String path = "";
            String newFileName = "I1" + Session["stocode"].ToString() + txtdatTr.Text.Replace("/", "-") + ".txt";
            path = GetReportPath(newFileName);
            if (path != null && File.Exists(path))
            {
                Response.Redirect("../TextReports/" + newFileName);
            }
            else
            {
                ErrorAlert("Please Generate the Report");
            }
        }

        /// <summary>
        /// Maps a file name into the TextReports folder and returns null if the resolved path falls
        /// outside it.
        /// </summary>
        private String GetReportPath(String fileName)
        {
            String baseDir = Path.GetFullPath(Server.MapPath("../TextReports/"));
            // The prefix ends in exactly one separator, so a sibling folder whose name merely
            // starts with the same text does not pass the check.
            String basePrefix = baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves any ".." segments in the name before the comparison.
            String fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            // The comparison ignores case.
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }

        #endregion
        #region Certify
        /// <summary>
        /// Writes the voucher certificate from the first row of Input1Certify, then a signature
        /// block from session values; with no rows nothing is written.
        /// </summary>
        private void printcertificate()
        {
            DataTable dt = rptInput1.Input1Certify(FormateGivenDate(txtdatTr.Text), stocode.ToString());
            if (dt.Rows.Count > 0)
            {
                // An empty column value counts as 0.
                long cvr = (dt.Rows[0]["cvr"].ToString().Length == 0) ? 0 : Convert.ToInt64(dt.Rows[0]["cvr"].ToString());
                long cvr1 = (dt.Rows[0]["cvr1"].ToString().Length == 0) ? 0 : Convert.ToInt64(dt.Rows[0]["cvr1"].ToString());
                long dvr = (dt.Rows[0]["dvr"].ToString().Length == 0) ? 0 : Convert.ToInt64(dt.Rows[0]["dvr"].ToString());
                long qvr = (dt.Rows[0]["qvr"].ToString().Length == 0) ? 0 : Convert.ToInt64(dt.Rows[0]["qvr"].ToString());
                long qvr2 = (dt.Rows[0]["qvr2"].ToString().Length == 0) ? 0 : Convert.ToInt64(dt.Rows[0]["qvr2"].ToString());

                // e.g. cvr 3 and cvr1 2 give cash 5, and with dvr 4, qvr2 1 and qvr 5 the total is
                // 15.
                long cash = cvr + cvr1;
                long totvouch = cash + dvr + qvr2 + qvr;

                writer.WriteLine();
                writer.WriteLine();
                writer.Write("   Certified that(Cash = " + cash + " Dept. Trans. = " + dvr + " Cheque - Cash = " + qvr2 + " Dept Trans  = " + qvr + " ) = " + totvouch + "  vouchers have been properly checked");
                writer.WriteLine();
                writer.WriteLine("    and stiched along with INPUT - I");
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine();
                // The names in gOfficer2 and gOfficer1 sit side by side, each above gOffice on the
                // next line.
                writer.Write(" ".PadRight(50, spaceChar) + Session["gOfficer2"].ToString().PadRight(30, spaceChar) + " ".PadRight(30) + Session["gOfficer1"].ToString().PadRight(30));
                writer.WriteLine();
                writer.Write(" ".PadRight(50, spaceChar) + Session["gOffice"].ToString().PadRight(30, spaceChar) + " ".PadRight(30) + Session["gOffice"].ToString().PadRight(30));
            }
        }


        #endregion
    }
}
