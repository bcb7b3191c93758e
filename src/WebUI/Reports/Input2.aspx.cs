/*
 * Builds two fixed-width text reports for the transaction date typed in txtDatTr and the office in
 * Session["stocode"]: a receipts listing prefixed "I2" and a major head abstract prefixed "Ab",
 * both written under the TextReports folder and later fetched by redirect. btnPrint_Click streams
 * the rows of rptInput2.GetInput2 through a grouping loop keyed on slices of each row's DP code.
 * The loop prints rows plus nested head, major head, SA and page totals, and inserts one abstract
 * row per finished head through MhAbstIns. Refund, cash recovery, grand total and certificate
 * sections follow, and then PrintMajhAbstract reads the inserted rows back into the second file.
 * The Print methods share the writer field, the running totals and the group keys held in fields,
 * so their order of calls is part of the logic. Page_Load reloads the office settings and opening
 * balance on each request before any click handler runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.IO;
using System.Security.Cryptography;

namespace bravoDor.WebUI.Reports
{
    /// <summary>
    /// ASP.NET creates a new page instance for each request, so the report fields below start from
    /// their initializers on every click; only Session, the database and the files written carry
    /// anything between requests.
    /// </summary>
    public class Input2 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.RegularExpressionValidator revtxtDatTr;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.ReportMenuItems ReportMenuItems1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblHeading;
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// Holds the transaction date as dd/MM/yyyy text. FormateGivenDate, the report file names
        /// and the page headings all read this text directly, so its format is a precondition for
        /// most actions on the page.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtDatTr;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDatTr;
        protected System.Web.UI.WebControls.Button btnPrint;
        protected System.Web.UI.WebControls.Button Cmddload;
        protected System.Web.UI.WebControls.Button CmdloadAbst;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// ASP.NET runs this before a postback's click handler, so officeName, paoSto, subType and
        /// opBal are loaded again before btnPrint_Click uses them. If anything here throws, those
        /// fields keep their initial values for the rest of the request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden first on every request so that an error shown by an earlier request does not
            // stay on screen; the catch below shows it again only if this request fails.
            ErrorLabel1.Visible = false;
            try
            {
                // A missing session key makes ToString throw a NullReferenceException, which the
                // catch below turns into the error label text.
                stocode = Session["stocode"].ToString();
                // Only the first request fills the date box; on postbacks the text the user typed
                // is kept, so regeneration and downloads use the edited date.
                if (!Page.IsPostBack)
                {
                    // Transaction Date Settings - Display on Page
                    this.txtDatTr.Text = Session["TransacitonDate"] != null ? Session["TransacitonDate"].ToString() : string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(System.DateTime.Now));                    

                }
                //Get Control Master
                GetControlMas();
                //Get Reference Opening Balance
                GetRefOpBal();
            }
            catch (Exception err)
            {
                // The exception message is shown as is; the page still renders, with whichever
                // fields were set before the failure.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        // This Function is Used To Collect The Control Master Details.
        private void GetControlMas()
        {
            //office name
            officeName = rptInput2.GetControlMasOfficeName(Session["stocode"].ToString());
            //PAOSTO
            paoSto = rptInput2.GetControlMasPaoSto(Session["stocode"].ToString());
            //SUBTYPE
            subType = rptInput2.GetControlMasSubType(Session["stocode"].ToString());
        }

        /// <summary>
        /// btnPrint_Click calls this before the loop whose PrintMhCodTot calls insert rows through
        /// MhAbstIns. PrintMajhAbstract later reads the same table through GetMhAbst, so rows left
        /// from an earlier run would show up in that abstract.
        /// </summary>
        private void TruncateMhAbst()
        {
            rptInput2.TruncateMhAbst();
        }

        // Clears the table's content in Output tab
        private void Inp2DeleteOutput()
        {
            rptInput2.Inp2DeleteOutput();
        }

        // This Function is Used To Collect The Opening Balance From Ref Table
        private void GetRefOpBal()
        {
            if (txtDatTr.Text == null)
            {
                txtDatTr.Text = "12/08/2003".ToString();
            }
            // Non-empty text goes through FormateGivenDate, which reorders it to month/day/year.
            // An empty box falls back to today's date in the server's short date format, so the
            // two paths can hand GetRefOpBal differently shaped text. Text shorter than ten
            // characters throws inside FormateGivenDate, and Page_Load catches it.
            if (txtDatTr.Text != "")
            {
                opBal = rptInput2.GetRefOpBal(FormateGivenDate(txtDatTr.Text));
            }
            else
            {
                opBal = rptInput2.GetRefOpBal(System.DateTime.Today.ToShortDateString());
            }
        }

        // This Function is used to Alert a error message
        private void ErrorAlert(string errMessage)
        {
            // The message is placed inside a single-quoted JavaScript string below. A single quote
            // in it would end that literal, so each one is swapped for a double quote first.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            stb.Append("<script language='JavaScript'>\n");
            stb.Append("alert('");
            stb.Append(errMessage);
            stb.Append("');");
            stb.Append("\n </script>");

            // Every alert registers under the same type and the key "change". ClientScript ignores
            // a second registration with an existing type and key, so only the first alert raised
            // during a request reaches the browser.
            ClientScript.RegisterStartupScript(this.GetType(), "change", stb.ToString());
        }
        // Input2 Report Generation
        protected void btnPrint_Click(object sender, EventArgs e)
        {
            string URL_CombinedFilenames = "";
            try
            {
                // For example, stocode "X" and a date typed as dd/MM/yyyy give "I2X" +
                // "dd-MM-yyyy" + ".txt". Cmddload_Click builds the name the same way to find this
                // file later.
                string downLoadFileName = "I2" + Session["stocode"].ToString() + txtDatTr.Text.Replace("/", "-") + ".txt";
                // Rejects names holding characters that cannot appear in a file name, or any
                // directory part, so the write stays inside TextReports. The slashes of the date
                // are already turned into dashes, so a well-formed date passes.
                if (!IsValidReportFileName(downLoadFileName))
                {
                    ErrorAlert("Invalid Transaction Date");
                    return;
                }
                // MapPath resolves the folder relative to this page's own virtual directory, and
                // the same relative path is used by the download redirects.
                URL_CombinedFilenames = Server.MapPath("../TextReports/") + downLoadFileName;
                
                // An existing file for the same office and date is removed first, so regenerating
                // replaces the previous report instead of adding to it.
                if (File.Exists(URL_CombinedFilenames))           
                {
                    System.IO.File.Delete(URL_CombinedFilenames);
                }

                writer = new StreamWriter(URL_CombinedFilenames, false);//with AppendText, both Download and Print take previous month rtf file also. ie. for Dec we take Nov & Dec.

                //Delete the content in Output tab
                Inp2DeleteOutput();

                //Truncate Table Mh_Abst
                TruncateMhAbst();


                // The query runs once here to check for rows and again below to read them. With no
                // rows, the alert is registered but generation still continues, writing headers,
                // sections and totals only. Because the alerts share one key, the success alert at
                // the end does not appear on that request.
                if (rptInput2.GetInput2(FormateGivenDate(txtDatTr.Text), stocode.ToString()).Rows.Count <= 0)
                {
                    ErrorAlert("No records to generate reports- Download Report to check for RBD");
                }

                DataTable inp2Table = rptInput2.GetInput2(FormateGivenDate(txtDatTr.Text), stocode.ToString());

                // The date and time parts are concatenated without padding, so a time of
                // 9:05:07.040 prints as "9:5:7.40".
                writer.WriteLine("Date: " + DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "." + DateTime.Now.Millisecond);
                //PRINTNAMEOFADDRESSEE
                PrintInp2PageHead();
                bool tmp = true;
                foreach (DataRow inp2Row in inp2Table.Rows)
                {
                    // Runs only for the first row. It seeds the token, head and major head keys,
                    // prints the first major head line, records the SA number and prints the
                    // opening balance, so that the change checks below start with no false break.
                    if (firstA == true)
                    {
                        if (tmp == false)
                        {
                            PrintInp2PageHead();
                            tmp = false;
                        }
                        tTokenNo = inp2Row["mTokenNo"].ToString();
                        //dpcode               
                        dpCode = (inp2Row["mDpCode"].ToString().Trim()).PadRight(15, spaceChar);

                        // dpCode is padded to 15 characters, so short codes still slice without
                        // error. For a trimmed code "ABCDEFGHIJ", mhcod is "ABCDEFGHIJ" followed
                        // by four spaces and majh is "ABCD". A head break therefore means a change
                        // in the first 14 characters, and a major head break a change in the first
                        // 4.
                        mhcod = dpCode.Substring(0, 14);
                        majh = mhcod.Substring(0, 4);
                        nmhcod = mhcod;
                        PrintMajhDesc(majh);
                        nmajh = majh;
                        saNo = inp2Row["mSANo"].ToString();
                        msano = saNo;
                        // Prints only when subType is "N" and only on the first call of the
                        // request, because PrintOpBal clears the fi flag.
                        PrintOpBal();
                        firstA = false;
                    }
                    // nextRec is false on the first row and set true at the end of each row, so
                    // this block reloads the group keys from the current row from the second row
                    // onward.
                    if (nextRec == true)
                    {
                        dpCode = (inp2Row["mDpCode"].ToString().Trim()).PadRight(15, spaceChar);
                        mhcod = dpCode.Substring(0, 14);
                        majh = mhcod.Substring(0, 4);
                        saNo = inp2Row["mSANo"].ToString();
                        // A new serial number starts when the token is blank or differs from the
                        // previous row's. Tokens A, A, B therefore print serials 1, 1, 2. Only
                        // those new-serial rows whose nature field is non-blank add to the head's
                        // count mhcou.
                        if (inp2Row["mTokenNo"] == null || inp2Row["mTokenNo"].ToString().Trim().Length == 0 ||
                            tTokenNo != inp2Row["mTokenNo"].ToString())
                        {
                            tTokenNo = inp2Row["mTokenNo"].ToString();
                            slno = slno + 1;
                            if (inp2Row["mNatr"] != null && inp2Row["mNatr"].ToString().Trim().Length != 0)
                            {
                                mhcou = mhcou + 1;
                            }
                        }
                        nextRec = false;
                    }
                    // Closes the previous head before this row is written. PrintMhCodTot flushes
                    // its totals, and a change of major head also prints the new major head and
                    // head description lines. Rows are written with Write and no line end, so
                    // either the head total or the blank WriteLine below finishes the previous
                    // row's line.
                    if (mhcod != nmhcod)
                    {
                        PrintMhCodTot();
                        if (majh != nmajh)
                        {
                            PrintMajhDesc(majh);
                            nmajh = majh;
                            PrintMhCodDesc(mhcod);
                        }
                    }
                    else
                    {
                        writer.WriteLine("");
                    }
                    // The page check uses the count before this row is added. With pageLength 57,
                    // the page total and a new heading are written once the count reaches 58.
                    if (lineCount > pageLength)
                    {
                        PrintPageTot();
                    }
                    lineCount = lineCount + 1;
                    //slno
                    if (mslno != slno)
                    {
                        // The serial takes four right-aligned columns plus a space. When slno
                        // equals mslno, five blanks keep the columns aligned instead.
                        writer.Write(slno.ToString().PadLeft(4, spaceChar) + spaceChar);
                    }
                    else
                    {
                        writer.Write(" ".PadLeft(4, spaceChar) + spaceChar);
                    }
                    //TokenNo
                    //17 Length TokenNo Like R06 10 0101 34576
                    //It'll truncate the year code "06"
                    if (inp2Row["mTokenNo"].ToString().Length == 17)
                    {
                        writer.Write("R" + inp2Row["mTokenNo"].ToString().Substring(8, 9));
                    }
                    // Tokens of 14 and 15 characters keep the characters from position 8 on,
                    // padded to eight columns. Tokens of any other length besides 17 write nothing
                    // here, and the rest of the row shifts left.
                    if (inp2Row["mTokenNo"].ToString().Length == 14)
                    {
                        writer.Write(inp2Row["mTokenNo"].ToString().Substring(8, 6).PadRight(8, spaceChar));
                    }
                    
                    if (inp2Row["mTokenNo"].ToString().Length == 15)
                    {
                        writer.Write(inp2Row["mTokenNo"].ToString().Substring(8, 7).PadRight(8, spaceChar));
                    }

                    //name
                    if (inp2Row["mTokenNo"] == null || inp2Row["mTokenNo"].ToString().Trim().Length == 0)
                    {
                        // A blank token means no remitter name, so 20 blanks fill the column and
                        // tded keeps its earlier value. Such rows always take the transfer branch
                        // below, which does not read tded.
                        tdoscr1 = " ".PadLeft(20, spaceChar);
                    }
                    else
                    {
                        // Names longer than 20 characters are cut to 20, and shorter ones are
                        // padded to 20 on the next line.
                        string strTemp = (inp2Row["mName"].ToString().Length < 20) ? inp2Row["mName"].ToString() : inp2Row["mName"].ToString().Substring(0, 20);

                        tdoscr1 = strTemp.PadRight(20, spaceChar);

                        //Deduction field's value
                        if (inp2Row["mDeduction"].ToString() != null && inp2Row["mDeduction"].ToString().Trim().Length != 0)
                        {
                            // A deduction that is not a whole number makes Convert throw, and the
                            // catch at the end of the handler stops the whole report.
                            tded = Convert.ToInt64(inp2Row["mDeduction"].ToString());
                        }
                        else
                        {
                            tded = 0;
                        }
                    }
                    writer.Write(" " + tdoscr1 + " ");
                    //dpcode
                    if (inp2Row["mTokenNo"] == null || inp2Row["mTokenNo"].ToString().Trim().Length == 0)
                    {
                        // Blank-token rows print the mMHCode column right-aligned in 11 places
                        // instead of the split DP code.
                        writer.Write("   ");
                        writer.Write(inp2Row["mMHCode"].ToString().PadLeft(11, spaceChar) + spaceChar + spaceChar);
                    }
                    else
                    {
                        dpCode = (inp2Row["mDpCode"].ToString().Trim()).PadRight(15, spaceChar);

                        // strTemp here is the page field, not the local declared in the name
                        // branch. For a DP code "ABCDEFGHIJKLMNO", it becomes "EF GHI JK LMNO",
                        // which is exactly 14 characters.
                        strTemp = dpCode.Substring(4, 2) + " " + dpCode.Substring(6, 3) + " " + dpCode.Substring(9, 2) + " " + dpCode.Substring(11, 4);
                        writer.Write(strTemp.PadRight(14));
                    }

                    //Cheque No.
                    if (inp2Row["mMV_No"] == null || inp2Row["mMV_No"].ToString().Trim().Length == 0 || inp2Row["mTokenNo"] == null || inp2Row["mTokenNo"].ToString().Trim().Length == 0)
                    {
                        // The cheque column stays blank when either the cheque number or the token
                        // is blank.
                        writer.Write(" ".PadLeft(13, spaceChar));
                    }
                    else
                    {
                        writer.Write((inp2Row["mMV_No"]).ToString().PadLeft(13, spaceChar));
                    }

                    //cash transfer gross
                    if (inp2Row["mType"].ToString() == "D" || inp2Row["mTokenNo"] == null || inp2Row["mTokenNo"].ToString().Trim().Length == 0 || inp2Row["mNatr"] == null || inp2Row["mNatr"].ToString().Trim().Length == 0 || inp2Row["mTokenNo"].ToString().Length == 15)
                    {
                        // Rows reaching this branch count fully as transfer: a debit type "D", a
                        // blank token, a blank nature or a 15-character token. The cash column
                        // stays blank and the amount goes into the transfer and gross columns.
                        // Trimmed tokens of 15 or 17 characters get 14 leading blanks, others 12.
                        if (inp2Row["mTokenNo"].ToString().Trim().Length == 15 || inp2Row["mTokenNo"].ToString().Trim().Length == 17)
                        {
                            writer.Write(" ".PadLeft(14, spaceChar));
                            writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar) + spaceChar);
                            writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        }
                        else
                        {
                            writer.Write(" ".PadLeft(12, spaceChar));
                            writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar) + spaceChar);
                            writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        }
                        // The whole amount is added to the page transfer and gross totals and to
                        // the head's total, gross and transfer totals. A non-numeric amount throws
                        // and ends the report.
                        ptrans2 = ptrans2 + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        pgross2 = pgross2 + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhtot = mhtot + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhgross = mhgross + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhtrans = mhtrans + Convert.ToInt64(inp2Row["mAmt"].ToString());
                    }
                    else if (tded == 0)
                    {
                        // A row with no deduction counts fully as cash: the amount goes into the
                        // cash and gross columns, with the transfer column blank.
                        writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(" ".PadLeft(14, spaceChar));
                        writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        pcash2 = pcash2 + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        pgross2 = pgross2 + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhtot = mhtot + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhgross = mhgross + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhcash = mhcash + Convert.ToInt64(inp2Row["mAmt"].ToString());
                    }
                    else
                    {
                        // With a deduction, the amount is split. For mAmt 1000 and tded 150, cash
                        // shows 850, transfer 150 and gross 1000, and the page and head totals
                        // take the same split.
                        lngTemp = Convert.ToInt64(inp2Row["mAmt"].ToString()) - tded;
                        writer.Write(lngTemp.ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(tded.ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(inp2Row["mAmt"].ToString().PadLeft(13, spaceChar));
                        pcash2 = pcash2 + lngTemp;
                        ptrans2 = ptrans2 + tded;
                        pgross2 = pgross2 + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhgross = mhgross + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        mhtrans = mhtrans + tded;
                        mhtot = mhtot + Convert.ToInt64(inp2Row["mAmt"].ToString());
                        // Cleared so that the next row starts without a deduction unless it reads
                        // one of its own.
                        tded = 0;
                    }

                    nextRec = true;
                }
                // Setting eof before the final PrintMhCodTot makes that call insert the last
                // abstract row and print the last major head and SA totals, even though no key has
                // changed.
                eof = true;
                PrintMhCodTot();

                // The extra sections run in this order and all keep adding to the same page
                // totals, serial number and line count. PrintRefund must come before PrintPageTot
                // is reached through PrintCashRecoveryBills, because mrefundamt is set there.
                PrintRefund();
                PrintCashRecoveryFA();
                PrintCashRecoveryBills();
                printcertificate();

                writer.WriteLine("");
                writer.WriteLine("End of Report:: Date: " + System.DateTime.Now.Day + "/" + System.DateTime.Now.Month + "/" + System.DateTime.Now.Year + " " + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second + "." + System.DateTime.Now.Millisecond);
                writer.WriteLine(AppGlobal.GetPageBreak());
                // The receipts file is closed before PrintMajhAbstract points the writer field at
                // the abstract file.
                writer.Close();

                // Reads back the rows inserted through MhAbstIns during the pass above, so it only
                // gives a complete abstract after a full run of the loop.
                PrintMajhAbstract();
                ErrorAlert("Input2 is Generated Successfully...");
            }
            catch (Exception err)
            {
                // writer is still null when the failure comes before the file is opened, for
                // example from a missing session key.
                if (writer != null)
                {
                    writer.Close();
                }
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        /// <summary>
        /// Prints the first four characters of the head code at column 34, followed by the
        /// description from GetRefp3MhCodDesc padded to 31 characters. The line counts toward the
        /// page length.
        /// </summary>
        private void PrintMhCodDesc(string mhCode)
        {
            string strLTemp = null;

            strLTemp = rptInput2.GetRefp3MhCodDesc(mhCode);

            writer.Write(mhCode.Substring(0, 4).PadLeft(34, spaceChar) + spaceChar);
            writer.WriteLine(strLTemp.PadRight(31, spaceChar) + spaceChar);

            lineCount = lineCount + 1;
        }

        private void PrintMajhDesc(string majhCode)
        {
            string strLTemp = null;
            strLTemp = rptInput2.GetRefdprMajhDesc(majhCode);
            // Writes the field majh rather than the majhCode parameter. Both callers in
            // btnPrint_Click pass majh, so the code printed matches the one looked up.
            writer.Write(majh.PadLeft(34, spaceChar) + spaceChar);
            writer.WriteLine(strLTemp.PadRight(31, spaceChar) + spaceChar);

            lineCount = lineCount + 1;
        }

        /// <summary>
        /// Writes the opening balance line once per request for subType "N" offices and records it
        /// through OutputCashIns.
        /// </summary>
        private void PrintOpBal()
        {
            if (subType == "N" && fi == true)
            {
                string strvarTemp = "Opening Balance < 8999 > ";
                writer.Write(strvarTemp.ToString().PadRight(51, spaceChar) + spaceChar);
                string opBalResult = opBal.ToString();
                writer.WriteLine(opBalResult.ToString().PadRight(76, spaceChar) + spaceChar);
                lineCount = lineCount + 1;
                rtnVal = rptInput2.OutputCashIns(4, opBal);

                // The page's "total" column starts from the opening balance. With opBal 10000 and
                // 2500 of receipts on the first page, that page's total shows 12500, and
                // PrintPageTot carries it into gpmhtot2.
                pmhtot2 = opBal;
                fi = false;
            }
        }

        /// <summary>
        /// Closes one head: prints its bracketed total at the end of the last row's line and rolls
        /// its figures into the major head, page and SA totals. It inserts the abstract row and
        /// clears the head totals. At a major head or SA change, or at eof, it also prints those
        /// totals.
        /// </summary>
        private void PrintMhCodTot()
        {
            writer.Write("[");
            writer.Write(mhtot.ToString().PadLeft(12, spaceChar) + spaceChar);
            writer.Write("]");

            if (mhcou != 0)
            {
                // The row count is printed only when it is non-zero; otherwise the line just ends
                // after the bracket.
                writer.WriteLine(spaceChar + mhcou.ToString().PadLeft(4));
            }
            else
            {
                writer.WriteLine("");
            }
            // The majh* pair keeps totals across heads until the major head total prints. The
            // majhtot1 pair is cleared below on each call, so it only ever holds this one head's
            // figures.
            majhtot = majhtot + mhtot;
            majhcou = majhcou + mhcou;
            majhtot1 = majhtot1 + mhtot;
            majhcou1 = majhcou1 + mhcou;
            pmhtot2 = pmhtot2 + mhtot;
            pmhcou2 = pmhcou2 + mhcou;
            sacash = sacash + mhcash;
            satrans = satrans + mhtrans;
            sagross = sagross + mhgross;
            // Uses msano and nmajh, which still hold the finished head's SA and major head,
            // because callers update them only after this call. The cash figure is derived as
            // mhgross minus mhtrans, so a head with 1000 gross and 300 transfer inserts 700 cash.
            if (mhcod != nmhcod || saNo != msano || eof == true)
            {
                rtnVal = rptInput2.MhAbstIns(msano, nmajh, mhgross, mhtrans, mhgross - mhtrans, majhcou1, majhtot1);
            }
            mhtot = 0;
            mhcou = 0;
            // Marks the current row's head as the one now open, so the next change check in the
            // loop compares against it.
            nmhcod = mhcod;
            mhtrans = 0;
            mhcash = 0;
            mhgross = 0;
            majhtot1 = 0;
            majhcou1 = 0;
            // majh still holds the new row's major head and nmajh the old one, so a difference
            // here means the old major head just ended.
            if (majh != nmajh || eof == true)
            {
                PrintMajhTot();
                majhtot = 0;
                majhcou = 0;
            }
            // msano is updated inside PrintSaTot, so the SA total prints once per SA change and
            // once more at eof.
            if (saNo != msano || eof == true)
            {
                PrintSaTot();
                if (lineCount > pageLength)
                {
                    PrintPageTot();
                }
            }
        }

        /// <summary>
        /// The major head total is right-aligned after 113 blank columns, and it rolls into the SA
        /// total and count.
        /// </summary>
        private void PrintMajhTot()
        {
            writer.Write(" ".PadLeft(112, spaceChar) + spaceChar);
            writer.Write(majhtot.ToString().PadLeft(12, spaceChar) + spaceChar);
            writer.Write("  ");
            writer.WriteLine(majhcou.ToString().PadLeft(4, spaceChar) + spaceChar);
            lineCount = lineCount + 1;
            satot = satot + majhtot;
            sacou = sacou + majhcou;
        }

        /// <summary>
        /// Prints one SA's cash, transfer, gross, total and count, then clears them and makes the
        /// current SA the open one.
        /// </summary>
        private void PrintSaTot()
        {
            writer.Write("SA No. ");
            writer.Write(msano.ToString().PadRight(3, spaceChar) + spaceChar);
            writer.Write(spaceChar.ToString().PadLeft(59, spaceChar));
            // Cash is not summed directly; it is derived from gross minus transfer. For 5000 gross
            // and 1200 transfer, the cash column shows 3800.
            writer.Write((sagross - satrans).ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(satrans.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(sagross.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(satot.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write("  ");
            writer.WriteLine(sacou.ToString().PadLeft(4, spaceChar) + spaceChar);
            lineCount = lineCount + 1;

            msano = saNo;
            sacash = 0;
            satrans = 0;
            sagross = 0;
            satot = 0;
            sacou = 0;

            // For offices whose session value is "PAO", each SA ends its page by pushing lineCount
            // past pageLength, which triggers the page total below. The last SA at eof only adds a
            // line.
            if (Session["gPaoSto"].ToString() == "PAO")
            {
                if (eof == true)
                {
                    lineCount = lineCount + 1;
                }
                else
                {
                    lineCount = pageLength + 1;
                }
            }
            if (lineCount > pageLength)
            {
                PrintPageTot();
            }
        }

        /// <summary>
        /// Closes a page: prints its cash, transfer, gross, total and count between dashed rules
        /// and adds them to the grand totals. It then resets the page figures and the line count,
        /// writes the page break and, unless eof is set, starts a new page heading.
        /// </summary>
        private void PrintPageTot()
        {
            writer.WriteLine("".PadLeft(lineLength, '-'));
            writer.Write(" * Page Total :: ".PadRight(55, spaceChar));
            writer.Write(pcash2.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(ptrans2.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(pgross2.ToString().PadLeft(13, spaceChar) + spaceChar);
            // mrefundamt is only non-zero after PrintRefund has summed refunds, so only pages
            // closed from then on show a reduced total. For pmhtot2 5000 and refunds 300, the
            // total column shows 4700. Clearing tmp touches only this local copy, so mrefundamt
            // keeps its value.
            decimal tmp = mrefundamt;
            if (tmp != 0)
            {
                writer.Write((pmhtot2 + (-1 * tmp)).ToString().PadLeft(13, spaceChar) + spaceChar);
                tmp = 0;
            }
            else
            {
                writer.Write(pmhtot2.ToString().PadLeft(13, spaceChar) + spaceChar);
            }
            writer.Write("  ");
            writer.WriteLine(pmhcou2.ToString().PadLeft(4, spaceChar) + spaceChar);
            writer.WriteLine("".PadLeft(lineLength, '-'));
            // The grand totals take the page figures before the refund reduction; PrintGpTot
            // subtracts mrefundamt once at the end.
            gpcash2 = gpcash2 + pcash2;
            gptrans2 = gptrans2 + ptrans2;
            gpgross2 = gpgross2 + pgross2;
            gpmhtot2 = gpmhtot2 + pmhtot2;
            gpmhcou2 = gpmhcou2 + pmhcou2;

            pcash2 = 0;
            ptrans2 = 0;
            pgross2 = 0;
            pmhtot2 = 0;
            pmhcou2 = 0;
            // Reset to zero here; PrintInp2PageHead then sets it to 8 when a new page starts.
            lineCount = 0;
            writer.WriteLine(AppGlobal.GetPageBreak());
            // The sections after the receipts reset eof to false while they run, so page breaks
            // inside them still start a new heading. Only breaks taken while eof is true end
            // without one.
            if (eof != true)
            {
                PrintInp2PageHead();
            }
        }

        /// <summary>
        /// Prints the day's total line and, when the previous-day figures from CalculateRBDTotalNew
        /// call for it, an RBD line and a grand total line. It ends with the amount in words, then
        /// clears all grand totals.
        /// </summary>
        private void PrintGpTot()
        {
            DataTable tempCr;
            Int64 gpayp = 0, gpayr = 0, netp = 0, netr = 0;
            Int64 inc5p, inc5r;
            Int64 grosstot, transtot, casrectot, totaltot, int6 = 0, totalctot = 0, grosscctot = 0;
            bool currentrbd = false;
            bravoDor.SystemFrameworks.Amount2Words objAmt = new bravoDor.SystemFrameworks.Amount2Words();
            // Called right after PrintPageTot, so pmhtot2 is zero and this reduces the grand total
            // by the refunds only. Both values are cleared so that later totals do not subtract
            // them again.
            gpmhtot2 = gpmhtot2 - pmhtot2 - mrefundamt;
            pmhtot2 = 0;
            mrefundamt = 0;
            writer.WriteLine("".PadLeft(132, '-'));
            writer.Write("*** TOTAL ***".PadLeft(49, spaceChar) + spaceChar.ToString().PadLeft(21, spaceChar) + gpcash2.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(gptrans2.ToString().PadLeft(13, spaceChar) + spaceChar + gpgross2.ToString().PadLeft(13, spaceChar) + spaceChar + gpmhtot2.ToString().PadLeft(13, spaceChar) + spaceChar);
            writer.Write(" ");
            writer.WriteLine(gpmhcou2.ToString().PadLeft(5, spaceChar) + spaceChar);
            // The grand totals are cleared a few lines down, so their values are copied here for
            // the RBD and grand total arithmetic.
            grosstot = gpgross2;
            grosscctot = gpgross2;
            transtot = gptrans2;
            casrectot = gpcash2;
            totaltot = gpmhtot2;
            int6 = gptrans2;
            RBD = transtot;
            totalctot = gpmhtot2;
            gpcash2 = 0;
            gptrans2 = 0;
            gpgross2 = 0;
            gpmhtot2 = 0;
            gpmhcou2 = 0;
            tempCr = rptInput1.CalculateRBDTotalNew(FormateGivenDate(txtDatTr.Text), stocode.ToString());
           

           	//Data of Previous Day RBD
            if (tempCr.Rows.Count > 0)
            {
                // Only the first returned row is read. Convert.ToInt64 on a database null throws,
                // which reaches the catch of PrintCashRecoveryBills.
                gpayp = Convert.ToInt64(tempCr.Rows[0]["P1GPay"]);
                gpayr = Convert.ToInt64(tempCr.Rows[0]["R1GPay"]);

                netp = Convert.ToInt64(tempCr.Rows[0]["P1Net"]);
                netr = Convert.ToInt64(tempCr.Rows[0]["R1Net"]);

                // int6 starts as the day's transfer total and here loses the P1TC column, to be
                // negated below.
                int6 = int6 - Convert.ToInt64(tempCr.Rows[0]["P1TC"]);
            }

            inc5p = gpayp - gpayr;  														//CASH diff
            inc5r = netp - netr;														//Transfer diff

            // For a transfer total of 300 and a P1TC of 50, int6 becomes 250 and then -250.
            int6 = int6 * -1;

            
            // With no rows returned, netp and netr both stay zero, so no RBD or grand total line
            // is printed and the amount in words uses the day's gross.
            if (netp > netr)
            {
                writer.Write("*** R B D ***".PadLeft(49, spaceChar) + spaceChar.ToString().PadLeft(21, spaceChar));
                writer.Write(inc5r.ToString().PadLeft(13, spaceChar) + spaceChar + "0".PadLeft(13, spaceChar) + spaceChar);
                writer.Write(inc5r.ToString().PadLeft(13, spaceChar) + spaceChar + inc5r.ToString().PadLeft(13, spaceChar) + spaceChar + " ");
                writer.WriteLine("0".PadLeft(5, spaceChar) + spaceChar);
                grosscctot = grosscctot + inc5p;                                                     
                
                // Continuing the example with 700 cash and netp 500 against netr 400: inc5r is
                // 100, casrectot becomes 800 and transtot becomes 300 - 250 = 50.
                transtot = transtot + int6;                                                         
                
				casrectot = casrectot + inc5r;                                                      
                                
                totaltot = totaltot + inc5p;                                                        
                currentrbd = true;                                                                  
            }


            writer.WriteLine("".PadLeft(132, '-'));
            if (currentrbd)
            {
                writer.Write("*** GRAND TOTAL ***".PadLeft(49, spaceChar) + spaceChar.ToString().PadLeft(21, spaceChar));
                // The transfer column prints RBD, which still holds the unadjusted transfer total,
                // so the example prints 800 cash, 300 transfers and 1100 gross. The total column
                // adds inc5r to the day's total.
                writer.Write(casrectot.ToString().PadLeft(13, spaceChar) + spaceChar + RBD.ToString().PadLeft(13, spaceChar) + spaceChar + (casrectot + RBD).ToString().PadLeft(13, spaceChar) + spaceChar + (totalctot + inc5r).ToString().PadLeft(13, spaceChar) + spaceChar + " ");
                writer.WriteLine();
                writer.WriteLine("".PadLeft(132, '='));
                // In the example grosstot becomes 800 + 50 = 850, and that figure is passed to
                // amt2Word below. Without the RBD line it stays at the day's gross total.
                grosstot = casrectot + transtot;
            }

            // Three lines are added whether or not the RBD lines were printed.
            lineCount = lineCount + 3;
            // The result of amt2Word for grosstot is printed after "Rupees.:" with " Only"
            // appended.
            string strTemp = objAmt.amt2Word(grosstot);
            strTemp = strTemp + " Only";
            writer.WriteLine("Rupees.: " + strTemp.PadLeft(13, spaceChar));
            writer.WriteLine();
        }

        /// <summary>
        /// Lists refunds grouped by the first four characters of each row's DP code, printing a
        /// negative subtotal per group. It adds each refund amount to mrefundamt, which later
        /// reduces the page and grand totals.
        /// </summary>
        private void PrintRefund()
        {
            try
            {
                // The group state left by the receipts loop is reset so that the first refund row
                // is not taken as a head change. The serial number slno is not reset and carries
                // on from the receipts.
                firstA = true;
                nmhcod = "    ";
                mhcod = "    ";
                mhtot = 0;
                mhcou = 0;
                nextRec = false;
                eof = false;
                DataTable refund = rptInput2.GetRefund(FormateGivenDate(txtDatTr.Text), stocode.ToString());

                foreach (DataRow refundRow in refund.Rows)
                {
                    if (firstA == true)
                    {
                        // The section heading prints once, before the first row; with no refund
                        // rows only the closing subtotal below appears.
                        writer.WriteLine("  REFUNDS".PadLeft(20, spaceChar));
                        lineCount = lineCount + 1;
                        mhcod = refundRow["mDpcode"].ToString().Substring(0, 4);

                        firstA = false;
                    }
                    mhcod = refundRow["mDpcode"].ToString().Substring(0, 4);
                    // From the second row on, a change of group prints the finished group's
                    // subtotal; otherwise a blank WriteLine ends the previous row's amount line.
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
                        lineCount = lineCount + 1;
                    }
                    if (lineCount > pageLength)
                    {
                        PrintPageTot();
                    }

                    //'find maj head
                    tdoscr1 = rptInput2.GetRefdprMajhDesc(mhcod);
                    // A new group prints its code and major head description; the count adds two,
                    // which includes the line the subtotal or blank WriteLine used.
                    if (mhcod != nmhcod)
                    {
                        writer.Write(mhcod.PadLeft(34, spaceChar) + spaceChar);
                        writer.WriteLine(tdoscr1);
                        lineCount = lineCount + 2;
                    }
                    writer.Write(slno.ToString().PadLeft(5, spaceChar) + spaceChar);
                    // Same token slicing as the receipts rows, but with no padding, so the name
                    // column starts at different places for different token lengths.
                    if (refundRow["mTokenNo"].ToString().Length == 17)
                    {
                        writer.Write(refundRow["mTokenNo"].ToString().Substring(8, 9));
                    }
                    if (refundRow["mTokenNo"].ToString().Length == 14)
                    {
                        writer.Write(refundRow["mTokenNo"].ToString().Substring(8, 6));
                    }
                    if (refundRow["mTokenNo"].ToString().Length == 15)
                    {
                        writer.Write(refundRow["mTokenNo"].ToString().Substring(8, 7));
                    }

                    // The DO description is preferred; a blank result falls back to the remitter
                    // name.
                    tdoscr1 = rptInput2.fnGetDODescrption(refundRow["mDocode"].ToString(), Session["stocode"].ToString());
                    if (tdoscr1.Trim().Length == 0)
                    {
                        tdoscr1 = refundRow["mName"].ToString();
                    }
                    writer.Write(tdoscr1.PadRight(20, spaceChar) + spaceChar);
                    // This WriteLine ends the row's first line, so each refund takes two lines,
                    // with the amounts on the second.
                    if (refundRow["mDocode"].ToString().Trim().Length == 0)
                    {
                        writer.WriteLine(" ".PadLeft(7, spaceChar));
                    }
                    else
                    {
                        writer.WriteLine("(" + refundRow["mDocode"].ToString() + ")");
                    }
                    // Only types "C" and "D" print amounts. A refund of 300 adds 300 to mrefundamt
                    // and -300 to the group's mhtot, so the subtotal prints as a negative number.
                    if (refundRow["mType"].ToString() == "C" || refundRow["mType"].ToString() == "D")
                    {
                        writer.Write(refundRow["mRem"].ToString().PadRight(6, spaceChar) + spaceChar);
                        writer.Write(refundRow["mR2dpcode"].ToString().PadRight(15, spaceChar) + spaceChar);
                        writer.Write(refundRow["mGpay"].ToString().PadLeft(60, spaceChar) + spaceChar);
                        writer.Write(refundRow["mGpay"].ToString().PadLeft(13, spaceChar) + spaceChar);
                        writer.Write(" ".PadLeft(14, spaceChar));
                        mrefundamt = mrefundamt + Convert.ToInt64(refundRow["mGpay"]);
                        mhtot = mhtot + (-1 * Convert.ToInt64(refundRow["mGpay"]));
                    }
                    else
                    {
                        writer.Write(" ".PadLeft(65, spaceChar));
                    }
                    nmhcod = mhcod;
                    mhcou = mhcou + 1;
                    slno = slno + 1;
                    nextRec = true;
                }
                // eof is set just before the test, so the closing subtotal always prints, showing
                // "0" and "(0)" when there were no refunds.
                eof = true;
                if (mhtot != 0 || mhcou != 0 || eof == true)
                {
                    PrintRefundCRmhcodTot();
                }
                if (lineCount > pageLength)
                {
                    PrintPageTot();
                }
            }

            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
                // The error label is set and the exception rethrown, so btnPrint_Click's catch
                // closes the file and the generation stops.
                throw;
            }
        }

        private void PrintRefundCRmhcodTot()
        {
            // This prints the per-head refund total, which mhtot holds as a negative amount.
            writer.Write(mhtot.ToString().PadLeft(10, spaceChar) + spaceChar);
            writer.Write("(" + mhcou.ToString().PadLeft(3, spaceChar).Trim() + ")");
            writer.WriteLine("");
            // Adds the current mhcou to the page's count each time a refund subtotal is printed.
            pmhcou2 = pmhcou2 + mhcou;
            lineCount = lineCount + 1;
        }

        /// <summary>
        /// Lists cash recoveries grouped by the first four characters of the DP code, with a
        /// subtotal per group. Unlike the other sections, it swallows its exceptions, so the report
        /// still goes on to the bill recoveries and certificate when this part fails.
        /// </summary>
        private void PrintCashRecoveryFA()
        {
            try
            {
                firstA = true;
                bool tmphead = true;
                nmhcod = "    ";
                mhcod = "    ";
                mhtot = 0;
                mhcou = 0;
                nextRec = false;
                eof = false;
                // tmpcol is the width the amount is padded to. Rows that open a group use 39,
                // because the code and description have already filled 42 columns; other rows use
                // 82.
                int tmpcol = 82;
                DataTable crfa = rptInput2.GetCashRecoveryFA(FormateGivenDate(txtDatTr.Text), stocode.ToString());
                foreach (DataRow crfaRow in crfa.Rows)
                {
                    if (firstA == true)
                    {
                        writer.WriteLine(" CASH RECOVERY THRU' FA (-)".PadLeft(20, spaceChar));
                        lineCount = lineCount + 1;
                        firstA = false;
                    }
                    mhcod = crfaRow["mDpcode"].ToString().Substring(0, 4);
                    if (nextRec == true)
                    {
                        // Writes the finished group's subtotal at the end of the previous row's
                        // line and starts a new line.
                        if (mhcod != nmhcod)
                        {
                            writer.Write(mhtot.ToString().PadLeft(26, spaceChar) + spaceChar);
                            writer.Write("(" + mhcou.ToString().PadLeft(3, spaceChar).Trim() + ")");
                            writer.WriteLine("");
                            mhtot = 0;
                            lineCount = lineCount + 1;
                        }
                        else
                        {
                            writer.WriteLine("");
                            lineCount = lineCount + 1;
                        }
                    }
                    if (lineCount > pageLength)
                    {
                        PrintPageTot();
                    }

                    //'find maj head p
                    tdoscr1 = rptInput2.GetRefdppMajhDescription(mhcod);
                    // Short descriptions are filled with asterisks up to 26 characters. For "ABC",
                    // the loop runs from 3 to 25 and appends 23 asterisks; a description of
                    // exactly 25 characters is left as is.
                    if (tdoscr1.Length < 25)
                    {
                        for (int i = tdoscr1.Length; i <= 25; i++)
                        {
                            tdoscr1 = tdoscr1 + "*";
                        }
                    }
                    if (mhcod != nmhcod)
                    {
                        writer.Write(mhcod.PadLeft(10, spaceChar) + spaceChar);
                        writer.Write(tdoscr1.PadRight(30, spaceChar) + spaceChar);
                        tmpcol = 39;
                        lineCount = lineCount + 1;
                        nmhcod = mhcod;
                    }

                    

                    // The result is not kept, but a token that is not a whole number throws here.
                    // The catch then ends the section and the rows after it are left out.
                    Convert.ToInt64(crfaRow["mTokenNo"].ToString());
                    // Only natures P, W, G and S print an amount and add to the page transfer and
                    // gross totals; other rows write 65 blanks.
                    if (crfaRow["mNatr"].ToString() == "P" ||
                      crfaRow["mNatr"].ToString() == "W" ||
                      crfaRow["mNatr"].ToString() == "G" ||
                      crfaRow["mNatr"].ToString() == "S")
                    {
                        writer.Write(Convert.ToInt64(crfaRow["mAmt"]).ToString().PadLeft(tmpcol, spaceChar) + spaceChar);
                        ptrans2 = ptrans2 + Convert.ToInt64(crfaRow["mAmt"].ToString());
                        pgross2 = pgross2 + Convert.ToInt64(crfaRow["mAmt"].ToString());
                    }
                    else
                    {
                        writer.Write(" ".PadLeft(65, spaceChar));
                    }
                    // The group subtotal includes every row's amount, including rows whose amount
                    // was not printed or added to the page totals.
                    mhtot = mhtot + Convert.ToInt64(crfaRow["mAmt"].ToString());
                    // tmphead is set once per call, so mhcou becomes 1 on the first row and never
                    // grows past that.
                    if (tmphead == true)
                    {
                        mhcou = mhcou + 1;
                        tmphead = false;
                    }
                    nextRec = true;
                    tmpcol = 82;
                }
                eof = true;
                if (mhtot != 0 || mhcou != 0 || eof == true)
                {
                    writer.Write(mhtot.ToString().PadLeft(30, spaceChar) + spaceChar);
                }

                // The count in brackets is written even when there were no rows, after the
                // subtotal that the eof test lets through.
                writer.Write("(" + mhcou.ToString().PadLeft(3, spaceChar).Trim() + ")");
                writer.WriteLine("");
                mhtot = 0;
                lineCount = lineCount + 1;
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
        /// Prints the bill and challan recovery lines from GetSumCrOrAmt, closes the last page and
        /// prints the day's grand totals. It then adds either a rupee total line for subType "N"
        /// or, for subType "B", the RBD, grand total and certificate lines.
        /// </summary>
        private void PrintCashRecoveryBills()
        {
            Int64 cch, dch;
            Int64 templngEm, pnetamt, tnetamt, xdepo, xtnetamt;
            Int64 cch1, dch1, depch, ddepch, noch;

            try
            {
                DataTable inp2CrbTable = rptInput2.GetSumCrOrAmt(FormateGivenDate(txtDatTr.Text), stocode.ToString());

                foreach (DataRow crbRow in inp2CrbTable.Rows)
                {
                    writer.Write(" Cash Recovery from Bills ");
                    // These calls use the Write(format, arg) overload, so the padded amount acts
                    // as a format string and spaceChar is never written. Text containing braces
                    // would make them throw a FormatException.
                    writer.Write(crbRow["mp4BillsAmt"].ToString().PadLeft(71, spaceChar), spaceChar);
                    writer.WriteLine(crbRow["mp4BillsAmt"].ToString().PadLeft(14, spaceChar), spaceChar);
                    writer.Write(" Cash Recovery from Challans ");
                    writer.Write(crbRow["mp4ChallansAmt"].ToString().PadLeft(54, spaceChar), spaceChar);

                    writer.Write(crbRow["mp4ChallansAmt"].ToString().PadLeft(28, spaceChar), spaceChar);
                    writer.WriteLine(crbRow["mp1NoChallans"].ToString().PadLeft(18, spaceChar), spaceChar);

                    // Bill recoveries count as gross and transfer, and challan recoveries as gross
                    // and cash, before the page total is printed below.
                    pgross2 = pgross2 + Convert.ToInt64(crbRow["mp4BillsAmt"]);
                    pgross2 = pgross2 + Convert.ToInt64(crbRow["mp4ChallansAmt"]);
                    ptrans2 = ptrans2 + Convert.ToInt64(crbRow["mp4BillsAmt"]);
                    pcash2 = pcash2 + Convert.ToInt64(crbRow["mp4ChallansAmt"]);

                    // The departmental challan line prints only when its amount is non-zero, and
                    // that amount is not added to any total.
                    if (Convert.ToInt64(crbRow["mp1DeptGpay"].ToString()) != 0)
                    {
                        writer.Write(" Cash Recovery from Challans (Dept.Trans.) ");
                        writer.Write(" ".PadLeft(38, spaceChar));
                        writer.Write(crbRow["mp1DeptGpay"].ToString().PadLeft(54, spaceChar), spaceChar);
                        writer.Write(crbRow["mp1DeptGpay"].ToString().PadLeft(28, spaceChar), spaceChar);
                        writer.Write(" ".PadLeft(13, spaceChar));
                        writer.WriteLine(crbRow["mp1NoChallans"].ToString().PadLeft(18, spaceChar), spaceChar);
                        lineCount = lineCount + 1;
                    }

                    writer.Write(" Other Receipts from Bills ");
                    writer.WriteLine(crbRow["mporamt"].ToString().PadLeft(28, spaceChar), spaceChar);
                    lineCount = lineCount + 2;
                    // Closes the last page so that its figures reach the grand totals read by
                    // PrintGpTot. After a normal run of PrintCashRecoveryFA, eof is true here, so
                    // no new heading follows.
                    PrintPageTot();

                    // PrintGpTot clears the grand totals, so the day's figures are kept here first.
                    Int64 dayCash = gpcash2, dayTrans = gptrans2, dayGross = gpgross2, dayMhTot = gpmhtot2 - pmhtot2 - mrefundamt;
                    PrintGpTot();
                    if (subType == "N")
                    {
                        writer.WriteLine("".PadLeft(lineLength, '-'));
                        writer.WriteLine("Rupees.: " + dayMhTot.ToString().PadLeft(13, spaceChar));
                    }
                    if (subType == "B")
                    {
                        // pnetamt sums mpgross13, mpgross23 and mpgrossu. tnetamt then removes
                        // mpcrb3 and mpgrossu again and adds mporamt, so mpgrossu cancels out of
                        // tnetamt.
                        depch = Convert.ToInt64(crbRow["mpgross23"].ToString());
                        xdepo = Convert.ToInt64(crbRow["mpcash3"].ToString());
                        xtnetamt = Convert.ToInt64(crbRow["mptrans13"].ToString()) + Convert.ToInt64(crbRow["mptrans23"].ToString());
                        templngEm = Convert.ToInt64(crbRow["mdedrefnd"].ToString()); // consider deduction also
                        pnetamt = Convert.ToInt64(crbRow["mpgross13"].ToString()) + depch + Convert.ToInt64(crbRow["mpgrossu"].ToString());
                        tnetamt = pnetamt - Convert.ToInt64(crbRow["mpcrb3"].ToString()) - Convert.ToInt64(crbRow["mpgrossu"].ToString()) + Convert.ToInt64(crbRow["mporamt"].ToString());
                        // The RBD block prints only when the day's cash is below the xdepo figure.
                        // For xdepo 1000 and 800 cash, the RBD cash column shows 200, and each
                        // later column shows its figure minus the day's matching total.
                        if (dayCash < xdepo)
                        {
                            lngTemp = xdepo - dayCash;
                            writer.WriteLine("".PadLeft(lineLength, '-'));
                            writer.Write(" ".PadLeft(21, spaceChar) + "8675 * * *   R  B  D   * * * (Receipts)" + lngTemp.ToString().PadLeft(23, spaceChar));
                            lngTemp = (xtnetamt + templngEm) - dayTrans;
                            writer.Write(lngTemp.ToString().PadLeft(14, spaceChar));
                            lngTemp = pnetamt - dayGross;
                            writer.Write(lngTemp.ToString().PadLeft(14, spaceChar));
                            lngTemp = tnetamt - dayMhTot;
                            writer.WriteLine(lngTemp.ToString().PadLeft(14, spaceChar));
                            writer.WriteLine("".PadLeft(lineLength, '-'));
                            writer.WriteLine("".PadLeft(lineLength, '-'));
                            writer.Write(" ".PadLeft(21, spaceChar) + "     <---- GRAND TOTAL ---->" + xdepo.ToString().PadLeft(34, spaceChar));
                            lngTemp = xtnetamt + templngEm;
                            writer.Write(lngTemp.ToString().PadLeft(14, spaceChar));
                            writer.Write(pnetamt.ToString().PadLeft(14, spaceChar));
                            writer.WriteLine(tnetamt.ToString().PadLeft(14, spaceChar));
                            writer.WriteLine("".PadLeft(lineLength, '-'));
                            writer.WriteLine("".PadLeft(lineLength, '='));
                            cch = Convert.ToInt64(crbRow["mcch"].ToString());
                            dch = Convert.ToInt64(crbRow["mdch"].ToString());
                            // depch is loaded again from mdepch for the certificate, replacing the
                            // mpgross23 value it held for the totals above.
                            depch = Convert.ToInt64(crbRow["mdepch"].ToString());
                            ddepch = Convert.ToInt64(crbRow["mddepch"].ToString());
                            cch1 = Convert.ToInt64(crbRow["mcch1"].ToString());
                            dch1 = Convert.ToInt64(crbRow["mdch1"].ToString());
                            // The printed total counts only the C and D columns, not the deposit
                            // ones.
                            noch = cch + cch1 + dch + dch1;
                            writer.Write(" Certified that ( C =".PadLeft(21, spaceChar) + cch.ToString().PadLeft(5, spaceChar));
                            writer.Write(" D =".PadLeft(5, spaceChar) + dch.ToString().PadLeft(5, spaceChar));
                            writer.Write(" Deposit C =".PadLeft(15, spaceChar) + depch.ToString().PadLeft(5, spaceChar));
                            writer.Write(" D =".PadLeft(5, spaceChar) + ddepch.ToString().PadLeft(5, spaceChar));
                            writer.Write(" ) =".PadLeft(5, spaceChar) + noch.ToString().PadLeft(5, spaceChar));
                            writer.WriteLine(" Chalans have been properly checked ".PadLeft(37, spaceChar));
                            writer.Write("and stiched along with INPUT - II ".PadLeft(36, spaceChar));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
                // Rethrown after setting the label, so btnPrint_Click closes the file and the
                // generation stops.
                throw;
            }
        }

        /// <summary>
        /// Writes the abstract file from the rows inserted during the receipts pass, printing one
        /// two-line entry per row and a final total. It reuses the grand total fields, which it
        /// clears first.
        /// </summary>
        private void PrintMajhAbstract()
        {
            string URL_CombinedFilenames = "";
            try
            {
                // Same naming and checks as the receipts file, with the prefix "Ab", so
                // CmdloadAbst_Click can find it.
                string downLoadFileName = "Ab" + Session["stocode"].ToString() + txtDatTr.Text.Replace("/", "-") + ".txt";
                if (!IsValidReportFileName(downLoadFileName))
                {
                    ErrorAlert("Invalid Transaction Date");
                    return;
                }
                URL_CombinedFilenames = Server.MapPath("../TextReports/") + downLoadFileName;

                if (File.Exists(URL_CombinedFilenames))
                {
                    System.IO.File.Delete(URL_CombinedFilenames);
                }
                

                writer = new StreamWriter(URL_CombinedFilenames, false);//with AppendText, both Download and Print take previous month rtf file also. ie. for Dec we take Nov & Dec.

                // PrintGpTot has already cleared the grand totals, but they are reset here again
                // along with the page, serial and end state, because this report sums them afresh.
                gpcash2 = 0;
                gptrans2 = 0;
                gpgross2 = 0;
                gpmhtot2 = 0;
                gpmhcou2 = 0;
                lineCount = 0;
                // The abstract numbers its pages from 1, independent of the receipts file.
                pageNo = 0;
                slno = 0;
                eof = false;
                string hmajh;

                DataTable mhAbstTable = rptInput2.GetMhAbst();
                writer.WriteLine("Date: " + DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "." + DateTime.Now.Millisecond);

                foreach (DataRow mhAbstRow in mhAbstTable.Rows)
                {
                    // lineCount is 0 only before the first row; the heading then sets it to 8, and
                    // each row adds 2. The heading therefore prints once, even for long abstracts.
                    if (lineCount == 0)
                    {
                        PrintMhAbstHeading();
                    }
                    slno++;
                    writer.Write(slno.ToString().PadLeft(4, spaceChar) + spaceChar);
                    writer.Write(mhAbstRow["sano"].ToString().PadLeft(4, spaceChar) + spaceChar);
                    majh = mhAbstRow["mhcode"].ToString();
                    writer.Write(majh.ToString().PadLeft(7, spaceChar) + spaceChar + " ".PadLeft(3, spaceChar));
                    // Codes below 2000 take their description from GetRefdprMajhDesc, and others
                    // from GetRefdppMajhDesc. A non-numeric code throws and ends the abstract
                    // through the catch below.
                    if (Convert.ToInt64(majh) < 2000)
                    {
                        hmajh = rptInput2.GetRefdprMajhDesc(majh);
                    }
                    else
                    {
                        hmajh = rptInput2.GetRefdppMajhDesc(majh);
                    }
                    writer.Write(hmajh.PadRight(31, spaceChar) + spaceChar);
                    writer.Write(mhAbstRow["mtgross"].ToString().PadLeft(13, spaceChar) + spaceChar);
                    writer.Write(mhAbstRow["mttrans"].ToString().PadLeft(13, spaceChar) + spaceChar);
                    writer.Write(mhAbstRow["mtcash"].ToString().PadLeft(13, spaceChar) + spaceChar);
                    writer.Write(mhAbstRow["mttotal"].ToString().PadLeft(13, spaceChar) + spaceChar);
                    writer.WriteLine(mhAbstRow["mtvoc"].ToString().PadLeft(5, spaceChar) + spaceChar);
                    writer.WriteLine(" ");
                    gpgross2 = gpgross2 + Convert.ToInt64(mhAbstRow["mtgross"].ToString());
                    gptrans2 = gptrans2 + Convert.ToInt64(mhAbstRow["mttrans"].ToString());
                    gpcash2 = gpcash2 + Convert.ToInt64(mhAbstRow["mtcash"].ToString());
                    gpmhtot2 = gpmhtot2 + Convert.ToInt64(mhAbstRow["mttotal"].ToString());
                    gpmhcou2 = gpmhcou2 + Convert.ToInt64(mhAbstRow["mtvoc"].ToString());
                    lineCount = lineCount + 2;
                }
                writer.WriteLine("".PadLeft(lineLength, '-'));
                writer.Write("Total".PadLeft(30, spaceChar) + spaceChar.ToString().PadLeft(30, spaceChar));
                writer.Write(gpgross2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(gptrans2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(gpcash2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.Write(gpmhtot2.ToString().PadLeft(13, spaceChar) + spaceChar);
                writer.WriteLine(gpmhcou2.ToString().PadLeft(5, spaceChar) + spaceChar);
                writer.WriteLine("".PadLeft(lineLength, '-'));
                writer.WriteLine("");
                writer.WriteLine("End of Report :: Date: " + System.DateTime.Now.Day + "/" + System.DateTime.Now.Month + "/" + System.DateTime.Now.Year + " " + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second + "." + System.DateTime.Now.Millisecond);
                writer.WriteLine(AppGlobal.GetPageBreak());
                writer.Close();
            }
            catch (Exception err)
            {
                // Closes the abstract file and rethrows, so btnPrint_Click shows the error instead
                // of the success alert.
                writer.Close();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
                throw;
            }
        }

        /// <summary>
        /// Starts an abstract page with office name, page number, date and column titles, and sets
        /// the line count to the eight lines written.
        /// </summary>
        private void PrintMhAbstHeading()
        {
            pageNo = pageNo + 1;
            writer.Write(" Name of Treasury    : " + officeName.PadLeft(60, spaceChar));
            writer.Write("PAGE NO : ".PadLeft(25, spaceChar));
            writer.WriteLine(pageNo.ToString());
            writer.WriteLine(" DATE OF TRANSACTION : " + txtDatTr.Text.ToString());
            writer.WriteLine(" ");
            writer.WriteLine("MAJOR HEAD ABSTRACT REPORT".PadLeft(72, spaceChar));
            writer.WriteLine(" ");
            writer.WriteLine("".PadLeft(lineLength, '-'));
            writer.Write("S.No SA.No Major Head " + " ".PadLeft(10, spaceChar) + "Description" + " ".PadLeft(10, spaceChar) + spaceChar);
            writer.Write("Gross".PadLeft(12, spaceChar) + spaceChar + " Transfers".PadLeft(13, spaceChar) + spaceChar + "Cash".PadLeft(6, spaceChar) + spaceChar + " ".PadLeft(7, spaceChar) + spaceChar);
            writer.WriteLine("MH.Total   Vouchers");
            writer.WriteLine("".PadLeft(lineLength, '-'));
            lineCount = 8;
        }

        /// <summary>
        /// Starts a receipts page and leaves lineCount at 8, the lines a heading takes, so page
        /// length counts only rows and totals.
        /// </summary>
        private void PrintInp2PageHead()
        {
            pageNo = pageNo + 1;
            writer.WriteLine("INPUT - II (Receipts)".PadLeft(80, spaceChar));
            // paoSto is padded to five places so that the office name starts in the same column
            // for each value of up to five characters.
            writer.Write("Name of " + paoSto.PadRight(5, spaceChar) + ": ");
            writer.Write(officeName.PadRight(92, spaceChar) + "Page No. : ");
            writer.WriteLine(pageNo.ToString());
            writer.Write("Date of Transaction : ");
            writer.WriteLine(txtDatTr.Text.Trim().PadRight(11, spaceChar));
            writer.WriteLine("".PadLeft(lineLength, '-'));
            PrintColHead();
            writer.WriteLine("".PadLeft(lineLength, '-'));
            // Overrides the two lines PrintColHead added, so every page starts at exactly 8.
            lineCount = 8;
        }

        /// <summary>
        /// Writes the two column title lines; the line count it adds is replaced by its caller.
        /// </summary>
        private void PrintColHead()
        {
            string str1 = "Sl.";
            writer.Write(str1.PadLeft(5, spaceChar) + spaceChar);
            string str2 = "Challan";
            writer.Write(str2.PadLeft(7, spaceChar) + spaceChar);
            string str3 = "Head Of Account";
            writer.Write(str3.PadLeft(45, spaceChar) + spaceChar);
            string str4 = "[funds tot]";
            writer.Write(str4.PadLeft(56, spaceChar) + spaceChar);
            string str5 = "MH.";
            writer.Write(str5.PadLeft(7, spaceChar) + spaceChar);
            string str6 = "No.";
            writer.WriteLine(str6.PadLeft(7, spaceChar) + spaceChar);
            lineCount = lineCount + 1;
            string str7 = "No.";
            writer.Write(str7.PadLeft(5, spaceChar) + spaceChar);
            string str8 = "No.";
            writer.Write(str8.PadLeft(4, spaceChar) + spaceChar);
            string str9 = "Name of Remitter";
            writer.Write(str9.PadLeft(26, spaceChar) + spaceChar);
            string str10 = "DP Code";
            writer.Write(str10.PadLeft(12, spaceChar) + spaceChar);
            string str11 = "DO Code";
            writer.Write(str11.PadLeft(16, spaceChar) + spaceChar);
            string str12 = "Cash";
            writer.Write(str12.PadLeft(7, spaceChar) + spaceChar);
            string str13 = "Transfers";
            writer.Write(str13.PadLeft(12, spaceChar) + spaceChar);
            string str14 = "GROSS";
            writer.Write(str14.PadLeft(12, spaceChar) + spaceChar);
            string str15 = "TOTAL";
            writer.Write(str15.PadLeft(15, spaceChar) + spaceChar);
            string str16 = "Chlns.";
            writer.WriteLine(str16.PadLeft(7, spaceChar) + spaceChar);
            lineCount = lineCount + 1;
        }

        // A report file name must be a plain file name inside the TextReports folder.
        private static bool IsValidReportFileName(string fileName)
        {
            // A name passes only when it has no character invalid in a file name and GetFileName
            // returns it unchanged, meaning it carries no directory part. A backslash fails the
            // first test, and a name that splits into folder and file fails the second.
            return fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && fileName == Path.GetFileName(fileName);
        }

        /// <summary>
        /// Turns dd/MM/yyyy text into MM/dd/yyyy by taking characters 3–4 as the month, 0–1 as the
        /// day and 6–9 as the year. Blank text gives an empty string, and non-blank text shorter
        /// than ten characters throws ArgumentOutOfRangeException. The separators are not checked.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }

            else
            {
                return "";
            }


        }

        /// <summary>
        /// Serves the receipts file for the date in the box, which must match the date it was
        /// generated with. Otherwise the user is told to generate it first.
        /// </summary>
        protected void Cmddload_Click(object sender, EventArgs e)
        {
            string URL_Downloadfilenames = ""; 

            string downLoadFileName = "I2" + Session["stocode"].ToString() + txtDatTr.Text.Replace("/", "-") + ".txt";
            if (!IsValidReportFileName(downLoadFileName))
            {
                ErrorAlert("Invalid Transaction Date");
                return;
            }
            URL_Downloadfilenames = Server.MapPath("../TextReports/") + downLoadFileName;

            if (File.Exists(URL_Downloadfilenames))
            {
                Response.Redirect("../TextReports/" + downLoadFileName);
            }
            else
            {
                ErrorAlert("Please Generate the Report");
            }

        }

        /// <summary>
        /// Same lookup as Cmddload_Click, for the abstract file.
        /// </summary>
        protected void CmdloadAbst_Click(object sender, EventArgs e)
        {
            string URL_Downloadfilenames = "";

            string downLoadFileName = "Ab" + Session["stocode"].ToString() + txtDatTr.Text.Replace("/", "-") + ".txt";
            if (!IsValidReportFileName(downLoadFileName))
            {
                ErrorAlert("Invalid Transaction Date");
                return;
            }
            URL_Downloadfilenames = Server.MapPath("../TextReports/") + downLoadFileName;
            
            if (File.Exists(URL_Downloadfilenames))
            {
                Response.Redirect("../TextReports/" + downLoadFileName);
            }
            else
            {
                ErrorAlert("Please Generate the Report");
            }
        }

        /// <summary>
        /// Prints the challan certificate and the signature block from the first row of
        /// Input2Certify. With no rows, nothing is written.
        /// </summary>
        private void printcertificate()
        {
            DataTable certifyTable;

            certifyTable = rptInput1.Input2Certify(FormateGivenDate(txtDatTr.Text), stocode.ToString());
            
            if (certifyTable.Rows.Count > 0)
            {
                Int64 cch, cch1, dch, dch1, depch, ddepch;
                Int64 cc, cd, cddep;
                // A database null turns into an empty string with ToString, so empty columns count
                // as zero instead of throwing.
                cch = (certifyTable.Rows[0]["cch"].ToString().Length == 0) ? 0 : Convert.ToInt64(certifyTable.Rows[0]["cch"].ToString());
                cch1 = (certifyTable.Rows[0]["cch1"].ToString().Length == 0) ? 0 : Convert.ToInt64(certifyTable.Rows[0]["cch1"].ToString());
                dch = (certifyTable.Rows[0]["dch"].ToString().Length == 0) ? 0 : Convert.ToInt64(certifyTable.Rows[0]["dch"].ToString());
                dch1 = (certifyTable.Rows[0]["dch1"].ToString().Length == 0) ? 0 : Convert.ToInt64(certifyTable.Rows[0]["dch1"].ToString());
                depch = (certifyTable.Rows[0]["depch"].ToString().Length == 0) ? 0 : Convert.ToInt64(certifyTable.Rows[0]["depch"].ToString());
                ddepch = (certifyTable.Rows[0]["ddepch"].ToString().Length == 0) ? 0 : Convert.ToInt64(certifyTable.Rows[0]["ddepch"].ToString());
                // Deposit challans are taken out of the C and D counts but included in the overall
                // total. For cch 5, cch1 2 and depch 1, C prints 6 while the total still adds all
                // 7.
                cc = cch + cch1 - depch;
                cd = dch + dch1 - ddepch;
                cddep = cch + cch1 + dch + dch1;

                writer.WriteLine();
                writer.WriteLine();
                writer.Write("   Certified that(C = " + cc.ToString() + " D  = " + cd.ToString() + "  Deposits C = " + depch.ToString() + " Deposit D  = " + ddepch.ToString() + " ) = " + cddep.ToString() + "  Challans have been properly checked");
                writer.WriteLine();
                writer.WriteLine("    and stiched along with INPUT - II");
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine();
                // The officer names and office come from Session. A missing key throws here, and
                // since this method has no catch of its own, the receipts generation stops in
                // btnPrint_Click's catch.
                writer.Write(" ".PadRight(50, spaceChar) + Session["gOfficer2"].ToString().PadRight(30, spaceChar) + " ".PadRight(30, spaceChar) + Session["gOfficer1"].ToString().PadRight(30, spaceChar));
                writer.WriteLine();
                writer.Write(" ".PadRight(50, spaceChar) + Session["gOffice"].ToString().PadRight(30, spaceChar) + " ".PadRight(30, spaceChar) + Session["gOffice"].ToString().PadRight(30, spaceChar));
            }
        }

        /// <summary>
        /// Copied from Session in Page_Load; some methods read this field while others read
        /// Session["stocode"] again.
        /// </summary>
        private string stocode;

        #region "variable decleration"

        /// <summary>
        /// Shared by the Print methods. During btnPrint_Click it writes the receipts file, then
        /// PrintMajhAbstract opens a new writer on the abstract file.
        /// </summary>
        private StreamWriter writer;
        private char spaceChar = ' ';
        /// <summary>
        /// Compared with "&gt;", so a page closes once lineCount reaches 58.
        /// </summary>
        private int pageLength = 57;
        private int lineLength = 135;
        /// <summary>
        /// Starts above pageLength, but PrintInp2PageHead sets it to 8 before the first row, and
        /// PrintMajhAbstract sets it to 0.
        /// </summary>
        private long lineCount = 70;
        long pageNo;
        string strTemp;
        private long lngTemp;
        /// <summary>
        /// firstA marks the first row of a section, nextRec that a row has been written, and eof
        /// that the current section's rows are done. Each section resets them before its loop.
        /// </summary>
        private bool firstA = true, nextRec, eof;
        private string dpCode = "               ";
        private string saNo = "   ";
        private bool rtnVal = true;
        private string tdoscr1 = "                               ";
        private string msano = "   ";
        /// <summary>
        /// Loaded by GetControlMas; the report branches only on "N" (opening balance, rupee line)
        /// and "B" (RBD and certificate block).
        /// </summary>
        private string subType = " ";
        /// <summary>
        /// mrefundamt sums refunds as positive amounts, from PrintRefund until PrintGpTot clears
        /// it.
        /// </summary>
        private long opBal, majhtot1, majhcou1, mrefundamt;
        private long tded = 0;
        /// <summary>
        /// Stays at its initial value in this code, so the serial column prints whenever slno
        /// differs from it.
        /// </summary>
        private int mslno = 0;
        /// <summary>
        /// Starts at 1, so the first receipt row prints serial 1 without an increment; the receipts
        /// and refund sections share the counter.
        /// </summary>
        private int slno = 1;
        private string mhcod = "               ";
        private string nmhcod = "               ";
        private string majh = "    ";
        private string nmajh = "    ";
        private string tTokenNo = "               ";
        /// <summary>
        /// Cleared by PrintOpBal, so the opening balance prints at most once per request.
        /// </summary>
        private bool fi = true;
        /// <summary>
        /// These belong to this page instance. GetControlMas sets them on every request.
        /// </summary>
        private string paoSto = "";
        private string officeName = "";
        /// <summary>
        /// Prefixes name the level: p* for the page, gp* for the day's grand total, mh* for the
        /// open head, sa* for the open SA and majh* for the open major head. Each level is cleared
        /// after its total prints.
        /// </summary>
        private long pcash2, ptrans2, pgross2, pmhtot2, pmhcou2, gpcash2, gptrans2, gpgross2, gpmhtot2, gpmhcou2, mhcash, mhtrans, RBD, mhgross, mhtot, mhcou, sacash, satrans, sagross, satot, sacou, majhtot, majhcou;


        /// <summary>
        /// Created with each page instance; rptInput1 supplies the RBD and certificate figures and
        /// rptInput2 the rest.
        /// </summary>
        private bravoDor.BusinessRules.rptInput1BZ rptInput1 = new bravoDor.BusinessRules.rptInput1BZ();
        private bravoDor.BusinessRules.rptInput2BZ rptInput2 = new bravoDor.BusinessRules.rptInput2BZ();
        #endregion
    }
}
