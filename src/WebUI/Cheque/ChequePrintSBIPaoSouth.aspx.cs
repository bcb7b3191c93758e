/*
 * Builds cheque text for the office code in Session["TOCode"] in two batches: rows from
 * LineChequePrinting (whichtable 1), then rows from LineChequeDOPrinting (whichtable 2). Page_Load
 * stores the office type in Session["goffice"]. The generate button then calls writePageHead,
 * which picks the PAO or STO layout for each batch. Those routines read the shared reader dr1 row
 * by row, append fixed-column text to _chText and mark each cheque printed through ChequeBZ, and
 * the text is then shown HTML-encoded in a pre block. printcheque writes a similar layout to a
 * text file through openWriter and closeWriter instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;
using bravoDor.WebUI.Reports;

namespace bravoDor.WebUI.Cheque
{
    public partial class ChequePrintSBIPaoSouth : System.Web.UI.Page
    {
        /// <summary>
        /// Token of the row being printed, set inside the print loops and passed to ChequeUpd and
        /// CounterStagePrnUpd; after a loop it still holds the value the last row left.
        /// </summary>
        long token = 0;
        /// <summary>
        /// Column 0 of the current row, the key ChequeDOUpd uses to mark second-batch rows printed.
        /// </summary>
        string docode = "";
        /// <summary>
        /// Spelled-out amount of the current row from Getinwords, cut into line2 to line5 by the
        /// splitting code.
        /// </summary>
        string amountinwords = "";
        string line1 = "";
        string amt = "";
        string line0 = "";

        /// <summary>
        /// 1 while the first batch is read, 2 for the second; the print routines use it to choose
        /// which columns hold the token and which update marks the row done, and openWriter uses it
        /// to pick the file name.
        /// </summary>
        int whichtable = 0;
        int line = 0;
        int i = 0;
        /// <summary>
        /// Result slot for spaceposition; it is not reset between calls, so a search that finds no
        /// space returns the index left by an earlier search (0 at first).
        /// </summary>
        int j = 0;
        /// <summary>
        /// Split indexes set by the word-splitting code and by FormatRuppees; they are shared
        /// fields, so each split step sets them before it reads them.
        /// </summary>
        int line2pos = 0;
        int line3pos = 0;
        int[] myArray1 = new int[20];
        /// <summary>
        /// Set by writePageHead to 1 when the first batch had rows and 0 when not; chkflg2 does the
        /// same for the second batch, and btnGenerate_Click reports no cheques only when both are
        /// 0.
        /// </summary>
        protected int chkflg1;
        protected int chkflg2;
        string line2 = "";
        string line3 = "";
        string line4 = "";
        string line5 = "";
        string line6 = "";
        string line7 = "";
        string dtline = "";
        ChequeBZ cheque = new ChequeBZ();
        char space = ' ';
        EarthBZ earth = new EarthBZ();
        /// <summary>
        /// Reader shared between writePageHead and the print routines: writePageHead assigns a
        /// fresh reader and the routines advance it with Read, so they must run only after it is
        /// set.
        /// </summary>
        SqlDataReader dr1 = null;
        SqlDataReader dr2 = null;
        /// <summary>
        /// File output for printcheque; opened by openWriter and closed by closeWriter.
        /// </summary>
        System.IO.StreamWriter writer = null;

        /// <summary>
        /// True when the next openWriter call should create the output file; printcheque clears it
        /// after the first row, so the file is opened once per batch and every later row goes into
        /// it.
        /// </summary>
        protected bool flgfilecreation;
        /// <summary>
        /// Text for both batches; writePageHead starts a new builder each time and
        /// btnGenerate_Click shows its contents.
        /// </summary>
        protected System.Text.StringBuilder _chText = new StringBuilder();
        /// <summary>
        /// Set in Page_Load and used by the print routines when calling CounterStagePrnUpd;
        /// writePageHead declares its own local of the same name.
        /// </summary>
        string TOCode;
        #region Page_Load EVent Handler
        /// <summary>
        /// Runs on every request before btnGenerate_Click, so the TOCode field and
        /// Session["goffice"] are ready when the button handler runs; a missing Session["TOCode"]
        /// throws here and is shown in ErrorLabel1.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                TOCode = Session["TOCode"].ToString();
                ErrorLabel1.Visible = false;
                GetPAOSTO();
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }


        /// <summary>
        /// Stores the first column of the first row from earth.GetPAOSTO in Session["goffice"], or
        /// an empty string when it is NULL. With no row, Session["goffice"] keeps whatever it held
        /// before; if it was never set, the later ToString on it in writePageHead throws.
        /// </summary>
        private void GetPAOSTO()
        {
            SqlDataReader gofficeDR = earth.GetPAOSTO(Session["TOCode"].ToString());

            if (gofficeDR.Read())
            {
                string PAOSTO = gofficeDR.IsDBNull(0) ? "" : gofficeDR.GetString(0);
                Session["goffice"] = PAOSTO;
            }
            gofficeDR.Close();


        }
        #endregion

        #region Button Click Events
        /// <summary>
        /// writePageHead does all the data work and fills chkflg1, chkflg2 and _chText; this
        /// handler only chooses between the no-cheques message and showing the text. An exception
        /// from writePageHead skips the panel and the message and goes to ErrorLabel1.
        /// </summary>
        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                writePageHead();
                pnlPrintPass.Visible = true;
                if (chkflg1 == 0 && chkflg2 == 0)
                {
                    txtChequetext.Text = "";
                    lblChequetext.Text = "";
                    lblMessage.Text = "There are no Cheques to print...";
                    ErrorAlert("There are no Cheques to print...");
                }
                else
                {
                    // HtmlEncode makes characters such as < and & in the data show as text, and
                    // the pre block keeps the spacing the column layout depends on.
                    lblChequetext.Text = "<pre>" + Server.HtmlEncode(_chText.ToString()) + "".PadRight(4, ' ') + "</pre>";
                    lblChequetext.Font.Size = FontUnit.Parse("12");
                    lblMessage.Text = "Cheques are Generated Successfully";
                    ErrorAlert("Cheques are Generated Successfully");
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        #endregion

        #region user_defined routines
        /// <summary>
        /// Does nothing unless flgfilecreation is true. The first batch goes to Chequeindprint.txt
        /// and the other to Chequeddoprint.txt; an existing file is deleted first, and the
        /// StreamWriter opened with append false starts it empty. A failure calls closeWriter and
        /// shows the message in ErrorLabel1.
        /// </summary>
        private void openWriter()
        {
            try
            {
                if (whichtable == 1 & flgfilecreation)
                {
                    if (File.Exists("c:\\temp1\\Chequeindprint.txt") == true)
                    {
                        File.Delete("c:\\temp1\\Chequeindprint.txt");
                    }
                    writer = new System.IO.StreamWriter(@"C:\temp1\Chequeindprint.txt", false);
                }
                if (whichtable != 1 & flgfilecreation)
                {
                    if (File.Exists("c:\\temp1\\Chequeddoprint.txt") == true)
                    {
                        File.Delete("c:\\temp1\\Chequeddoprint.txt");
                    }
                    writer = new System.IO.StreamWriter(@"C:\temp1\Chequeddoprint.txt", false);
                }
            }
            catch (Exception exp)
            {
                closeWriter();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        private void closeWriter()
        {
            writer.Close();
        }

        /// <summary>
        /// Returns "(R)" when GetChequeRevalidation yields a row and "" otherwise; callers append
        /// the marker to the printed reference. Finding a row also calls ChequeRevalidationUpd, so
        /// building the line for a revalidated cheque changes stored data. The first batch passes
        /// the row's token, the second passes 0.
        /// </summary>
        private string ChequeRevalidation(long TokenNo, string ChequeNo, string DOCode, string TOCode)
        {
            string returnvalue = "";
            SqlDataReader dr = null;
            dr = cheque.GetChequeRevalidation(TokenNo, ChequeNo, DOCode, TOCode);
            if (dr.Read())
            {
                cheque.ChequeRevalidationUpd(TokenNo, ChequeNo, DOCode, TOCode);
                returnvalue = "(R)";
                dr.Close();
                return returnvalue;
            }
            dr.Close();
            return returnvalue;
        }

        #region Private Routines

        /// <summary>
        /// Runs the two batches in order, with whichtable 1 during the first and 2 during the
        /// second, because the print routines read it to pick columns. Each batch query runs once
        /// to test for a row and again so the print routine starts at the first row. Between the
        /// batches, every token from GetChequeDoTokenNo is set to stage 8.
        /// </summary>
        private void writePageHead()
        {
            try
            {
                whichtable = 1;
                _chText = new System.Text.StringBuilder();
                string TOCode;
                TOCode = Session["TOCode"].ToString();
                dr1 = cheque.LineChequePrinting(TOCode);
                if (dr1.Read())
                {
                    flgfilecreation = true;
                    // A fresh reader is needed because the Read above already consumed the first
                    // row, and the print loops start with their own Read.
                    dr1 = cheque.LineChequePrinting(TOCode);
                    // The office type is compared case-insensitively here, while printcheque
                    // compares Session["goffice"] to "PAO" as it stands.
                    if (Session["goffice"].ToString().ToUpper() == "PAO")
                    {
                        ChequePrinting4PAO();
                    }
                    else
                    {
                        ChequePrinting4STO();
                    }
                    // Set even when the print routine stopped on an error, because those routines
                    // catch their own exceptions and only show them in ErrorLabel1.
                    chkflg1 = 1;
                }
                else
                {
                    chkflg1 = 0;
                }
                whichtable = 2;
                // Column 0 of each row is a token marked at stage 8 under the current user; this
                // runs whether or not the first batch printed anything.
                dr2 = cheque.GetChequeDoTokenNo(Session["TOCode"].ToString());
                while (dr2.Read())
                {
                    token = Convert.ToInt64(dr2.GetValue(0));
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }

                dr1 = cheque.LineChequeDOPrinting(Session["TOCode"].ToString());

                if (dr1.Read())
                {
                    flgfilecreation = true;
                    dr1 = cheque.LineChequeDOPrinting(Session["TOCode"].ToString());
                    if (Session["goffice"].ToString().ToUpper() == "PAO")
                    {
                        ChequePrinting4PAO();
                    }
                    else
                    {
                        ChequePrinting4STO();

                    }
                    chkflg2 = 1;
                }
                else
                {
                    chkflg2 = 0;
                }
            }
            catch (Exception exp)
            {
                // Rethrown as ApplicationException carrying only the message, which
                // btnGenerate_Click catches and shows; the original stack trace is not kept.
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                // Runs on success and on error, disposing whichever readers dr1 and dr2 refer to
                // at this point.
                if ((dr1 != null))
                {
                    dr1.Dispose();
                }
                if ((dr2 != null))
                {
                    dr2.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the index of the last space at or before lastind, testing every index from 0.
        /// Example: "ONE HUNDRED TEN" with lastind 12 has spaces at 3 and 11, so it returns 11. The
        /// text must be longer than lastind or Substring throws; with no space in range the result
        /// is the earlier value of j.
        /// </summary>
        private int spaceposition(string inwords, int lastind)
        {
            for (int k = 0; k <= lastind; k++)
            {
                if (inwords.Substring(k, 1) == " ")
                {
                    j = k;
                }
            }
            return j;
        }
        /// <summary>
        /// Delegates to Amount2Words.amt2Word; the callers pass column 4 of the current row
        /// converted to long.
        /// </summary>
        public string Getinwords(long amt)
        {
            Amount2Words obj = new Amount2Words();
            return obj.amt2Word(amt);
        }
        /// <summary>
        /// Writes cheques as plain text to a file, one block per row of dr1, using whichtable to
        /// pick columns and file. Session["goffice"] equal to "PAO" gives the layout with the
        /// reference first; any other value gives the layout with the office address. Each row is
        /// marked printed as it is written. dr1 must be fresh and whichtable set before the call.
        /// </summary>
        public void printcheque()
        {
            string addr = "";
            try
            {
                if (Session["goffice"].ToString() == "PAO")
                {
                    while (dr1.Read())
                    {
                        line1 = "";
                        line2 = "";
                        line3 = "";
                        // Only the first row opens the file, because flgfilecreation is cleared
                        // right after.
                        openWriter();
                        flgfilecreation = false;
                        docode = dr1.GetValue(0).ToString();
                        if (whichtable == 1)
                        {
                            token = Convert.ToInt64(dr1.GetValue(1));
                            // Reference line: office code, '/', characters 8 to 14 of the token,
                            // an optional "(R)", nine spaces, then column 3. The token text must
                            // have at least 15 characters for Substring(8, 7).
                            line1 = dr1.GetString(0) + "/" + dr1.GetValue(1).ToString().Substring(8, 7)
                            + this.ChequeRevalidation(token, dr1.GetString(6), dr1.GetString(0), Session["TOCode"].ToString())
                            + "         " + dr1.GetString(3);
                        }
                        else
                        {
                            line1 = dr1.GetString(0) + "/NOT:" + dr1.GetValue(1).ToString()
                            + this.ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString())
                            + "         " + dr1.GetString(3);
                        }
                        amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
                        line = amountinwords.Length;
                        // Splits the words into lines of about 50 characters at word breaks.
                        // Example: a 60-character text without a space at index 49 and its last
                        // space at 45 gives line2 as characters 0 to 44 and line3 as Substring(46,
                        // 14), characters 46 to 59; the space at 45 is dropped.
                        if (line <= 50)
                        {
                            line2 = amountinwords;
                        }
                        else if (line > 50 && line <= 100)
                        {
                            if (amountinwords.Substring(49, 1) != " ")
                            {
                                line2pos = spaceposition(amountinwords, 49);
                                line2 = amountinwords.Substring(0, line2pos);
                                int len = line - line2pos;
                                line3 = amountinwords.Substring(line2pos + 1, len - 1);
                            }
                            else
                            {
                                // A space exactly at index 49 allows a cut there: line2 is
                                // characters 0 to 48 and line3 starts at 50.
                                line2 = amountinwords.Substring(0, 49);
                                line3 = amountinwords.Substring(50, amountinwords.Length - 50);
                            }
                        }
                        else
                        {
                            // Above 100 characters a second cut is made at the last space at or
                            // before index 99, and the remainder goes to line4.
                            if (amountinwords.Substring(49, 1) != " ")
                            {
                                line2pos = spaceposition(amountinwords, 49);
                                line2 = amountinwords.Substring(0, line2pos);

                            }
                            else
                            {
                                line2 = amountinwords.Substring(0, 49);
                                line2pos = 49;
                            }
                            if (amountinwords.Substring(99, 1) != " ")
                            {
                                line3pos = spaceposition(amountinwords, 99);
                                line3 = amountinwords.Substring(line2pos + 1, line3pos - line2pos - 1);

                            }
                            else
                            {
                                line3 = amountinwords.Substring(line2pos + 1, 98 - line2pos);
                                line3pos = 99;

                            }
                            line4 = amountinwords.Substring(line3pos + 1, amountinwords.Length - line3pos - 1);
                        }
                        //
                        //Print Date, Tokenno,Exitgatepassno
                        //
                        writer.WriteLine(line1.PadLeft(37 + line1.Length, space));
                        // The first batch writes column 2 below the reference and marks the row
                        // with ChequeUpd. The second writes column 2, column 5 (empty when NULL),
                        // then column 6 without a line end, and marks the row with ChequeDOUpd.
                        if (whichtable == 1)
                        {
                            writer.WriteLine();
                            writer.WriteLine((dr1.GetString(2)));
                            writer.WriteLine();
                            writer.WriteLine();
                            writer.WriteLine();
                            cheque.ChequeUpd(token);


                        }
                        else
                        {
                            writer.WriteLine();
                            writer.WriteLine("    " + dr1.GetValue(2).ToString());
                            writer.WriteLine();
                            writer.WriteLine(dr1.IsDBNull(5) ? "" : dr1.GetValue(5).ToString());
                            writer.WriteLine();
                            cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                            // Written without a line end; the WriteLine after this branch closes
                            // the line.
                            writer.Write("\t" + dr1.GetString(6).ToString());


                        }
                        writer.WriteLine();
                        //
                        //write Amount in Words
                        //
                        writer.Write(AppGlobal.GetCtrl());
                        // The words are preceded by the GetCtrl() value and 'E'; only the two-line
                        // case ends its amount line with GetCtrl() and 'F'.
                        writer.Write('E');

                        // An empty line3 means the words fit on one line, so "only" goes there;
                        // otherwise "only" moves to the end of line3.
                        if (line3 == "")
                        {
                            writer.WriteLine(line2 + "only");
                        }
                        else
                        {
                            writer.WriteLine(line2);
                            line3 = line3 + "only";
                        }
                        //
                        //Write Amount in Characters
                        //
                        amt = Convert.ToString(dr1.GetValue(4));
                        if (line3 == "")
                        {
                            writer.WriteLine();
                            writer.WriteLine(amt.PadLeft(52 + amt.Length, space) + "/-");
                        }
                        else
                        {
                            writer.WriteLine();
                            // The pad width drops by line3's length so the amount ends at the same
                            // column as in the one-line case. With line3 "five hundred only" (17
                            // characters) and amt "1500", the pad is to 39, so 17 + 39 = 56
                            // characters, the same as the one-line PadLeft(56).
                            writer.WriteLine(line3 + amt.PadLeft(52 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                        }

                        i = 0;
                        // Thirteen blank lines separate this cheque from the next.
                        while (i < 13)
                        {
                            writer.WriteLine();
                            i = i + 1;
                        }
                    }
                    // Called once after the loop, with token as the last row left it.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);


                }
                else
                {
                    // True until the first cheque is written; the first cheque gets two leading
                    // blank lines and each later one gets one.
                    bool NorthNotFirstIssue = true;
                    while (dr1.Read())
                    {
                        line0 = "";
                        line1 = "";
                        line2 = "";
                        line3 = "";
                        openWriter();

                        // Session["gOfficeloc"] is trimmed and loses its first six characters when
                        // longer than six; shorter values print whole. The key must be set, or
                        // ToString throws.
                        addr = Session["gOfficeloc"].ToString().Trim();
                        if (addr.Length > 6)
                        {
                            addr = addr.Substring(6);
                        }
                        flgfilecreation = false;
                        docode = dr1.GetValue(0).ToString();
                        if (whichtable == 1)
                        {
                            token = Convert.ToInt64(dr1.GetValue(1));
                            // line0 ends with "\n", so writing it with WriteLine leaves an extra
                            // empty line below it.
                            line0 = "   " + dr1.GetValue(1).ToString().Substring(8, 7)
                            + this.ChequeRevalidation(token, dr1.GetString(6), dr1.GetString(0), Session["TOCode"].ToString()) + "\n";
                            line1 = "   " + addr + "\t\t       " + dr1.GetString(3);
                        }
                        else
                        {
                            // The second batch prints column 0 and column 1 as "code-(valueT)"
                            // followed by any "(R)".
                            line0 = "   " + dr1.GetString(0) + "-(" + dr1.GetValue(1) + "T)"
                            + this.ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString()) + "\n";
                            line1 = "   " + addr + "\t\t       " + dr1.GetString(3);
                        }
                        amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
                        line = amountinwords.Length;
                        if (line <= 50)
                        {
                            line2 = amountinwords;
                        }
                        else if (line > 50 && line <= 100)
                        {
                            if (amountinwords.Substring(49, 1) != " ")
                            {
                                line2pos = spaceposition(amountinwords, 49);
                                line2 = amountinwords.Substring(0, line2pos);
                                int len = line - line2pos;
                                line3 = amountinwords.Substring(line2pos + 1, len - 1);
                            }
                            else
                            {
                                line2 = amountinwords.Substring(0, 49);
                                line3 = amountinwords.Substring(50, amountinwords.Length - 50);
                            }
                        }
                        else
                        {
                            if (amountinwords.Substring(49, 1) != " ")
                            {
                                line2pos = spaceposition(amountinwords, 49);
                                line2 = amountinwords.Substring(0, line2pos);

                            }
                            else
                            {
                                line2 = amountinwords.Substring(0, 49);
                                line2pos = 49;
                            }
                            if (amountinwords.Substring(99, 1) != " ")
                            {
                                line3pos = spaceposition(amountinwords, 99);
                                line3 = amountinwords.Substring(line2pos + 1, line3pos - line2pos - 1);

                            }
                            else
                            {
                                line3 = amountinwords.Substring(line2pos + 1, 98 - line2pos);
                                line3pos = 99;

                            }
                            line4 = amountinwords.Substring(line3pos + 1, amountinwords.Length - line3pos - 1);
                        }
                        // Both branches do the same thing: two blank lines before the first cheque
                        // and one before each later cheque.
                        if (whichtable == 1)
                        {
                            if (NorthNotFirstIssue)
                            {
                                writer.WriteLine();
                                writer.WriteLine();
                                NorthNotFirstIssue = false;
                            }
                            else
                                writer.WriteLine();

                        }
                        if (whichtable != 1)
                        {
                            if (NorthNotFirstIssue)
                            {
                                writer.WriteLine();
                                writer.WriteLine();
                                NorthNotFirstIssue = false;
                            }
                            else
                                writer.WriteLine();
                        }
                        //
                        //Print Date, Tokenno,Exitgatepassno
                        //
                        writer.WriteLine();
                        writer.WriteLine(line0);
                        writer.WriteLine();
                        // line1 gets 32 spaces of left padding.
                        writer.WriteLine(line1.PadLeft(32 + line1.Length, space));
                        if (whichtable == 1)
                        {
                            writer.WriteLine();
                            line5 = "\t " + dr1.GetValue(2).ToString();

                            writer.WriteLine(line5);
                            writer.WriteLine();
                            writer.WriteLine();
                            cheque.ChequeUpd(token);

                        }
                        else
                        {
                            writer.WriteLine();
                            line5 = "\t " + dr1.GetValue(2).ToString();

                            writer.WriteLine(line5);
                            writer.WriteLine();
                            writer.WriteLine(dr1.GetValue(7));
                            writer.WriteLine();
                            cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                        }
                        //
                        //write Amount in Words
                        //
                        writer.Write(AppGlobal.GetCtrl());
                        writer.Write('E');

                        // The first batch gets an extra blank line before the words, and the words
                        // are indented by a tab in both batches.
                        if (line3 == "")
                        {
                            if (whichtable == 1)
                                writer.WriteLine();

                            writer.WriteLine("\t" + line2 + "only");
                            writer.WriteLine();
                        }
                        else
                        {
                            if (whichtable == 1)
                                writer.WriteLine();
                            writer.WriteLine("\t" + line2);
                            line3 = line3 + "only";
                        }
                        //
                        //Write Amount in Characters
                        //
                        amt = Convert.ToString(dr1.GetValue(4));
                        if (line3 == "")
                        {
                            writer.WriteLine("  " + amt.PadLeft(56 + amt.Length, space) + "/-");
                        }
                        else
                        {
                            writer.WriteLine();
                            // Three spaces, line3, three spaces and an amount padded to 53 plus
                            // its length minus line3's length keep the line's total at 59 plus the
                            // amount's length, whatever the length of line3.
                            writer.WriteLine("   " + line3 + "   " + amt.PadLeft(53 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                        }

                        i = 0;
                        while (i < 13)
                        {
                            i = i + 1;
                        }

                        // Six blank lines and a line holding one space close each cheque block.
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        string ctrlval = " ";
                        writer.WriteLine(ctrlval);
                        // This layout marks each row at stage 8 inside the loop, while the PAO
                        // branch does it once after the loop.
                        cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);


                    }
                }


            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                // Runs on error too, so the file keeps the rows written before a failure.
                if ((dr1 != null))
                {
                    dr1.Dispose();
                }
                if (writer != null)
                {
                    closeWriter();
                }
            }
        }

        /// <summary>
        /// Appends one block per row of dr1 to _chText in the PAO layout and marks each row
        /// printed. The first batch takes the token from column 1 and prints no reference; the
        /// second prints "code-(column 1)" plus any "(R)" and takes the token from column 6. Errors
        /// stop the loop and go to ErrorLabel1, so rows already handled stay appended and updated.
        /// </summary>
        private void ChequePrinting4PAO()
        {
            try
            {
                string toKenInDoNo = "";
                string doNumber = "";
                while (dr1.Read())
                {
                    line1 = "";
                    line2 = "";
                    line3 = "";
                    line4 = "";
                    line5 = "";
                    line6 = "";
                    line7 = "";
                    dtline = "";
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 = "";
                    }
                    else
                    {
                        toKenInDoNo = dr1.GetString(0) + "-(" + dr1.GetValue(1) + ")";
                        docode = dr1.GetValue(0).ToString();
                        token = Convert.ToInt64(dr1.GetValue(6));
                        line1 = " " + toKenInDoNo + this.ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString());
                    }
                    dtline = dr1.GetString(3);
                    doNumber = dr1.GetString(2).ToString();

                    // Column 2 is printed in condensed mode, 10 spaces in; text longer than 70
                    // characters is cut to its first 70. The -58 and -40 alignments only pad and
                    // never truncate.
                    if (doNumber.Length <= 70)
                    {
                        line3 = clsReportUtil.Condensed() + string.Format("\r\n\r\n{0,10}{1,-58}", "", dr1.GetValue(2).ToString()) + clsReportUtil.CondensedOff();

                    }
                    else
                    {
                        line3 = clsReportUtil.Condensed() + String.Format("\r\n\r\n{0,10}{1,-40}", "", doNumber.Substring(0, 70)) + clsReportUtil.CondensedOff();

                    }
                    // FormatRuppees reads column 4 of the same row, so dr1 must still be on this
                    // row; it leaves the full amount in words in line5.
                    FormatRuppees();
                    // Date line: 40 spaces, line1 padded to 10, then characters 0-1, 3-4 and 6-9
                    // of column 3 joined by '/', so the characters at 2 and 5 are replaced. Column
                    // 3 needs at least 10 characters; "ab-cd-efgh" prints as "ab/cd/efgh".
                    _chText.Append(string.Format("\r\n{0,40}{1,-10}{2,-1}{3,-1}/{4,-1}{5,-1}/{6,-1}{7,-1}{8,-1}{9,-1}", "", line1, dtline.Substring(0, 1), dtline.Substring(1, 1),
                        dtline.Substring(3, 1), dtline.Substring(4, 1), dtline.Substring(6, 1), dtline.Substring(7, 1), dtline.Substring(8, 1), dtline.Substring(9, 1)));
                    _chText.ToString();
                    _chText.Append(line3);


                    if (line6 == "")
                    {
                        line5 = line5 + " Only";
                        if (line5.Length <= 120)//number of characters to be printed on one line
                            _chText.Append(String.Format("\r\n\r\n{0,12}{1,-30}", "", clsReportUtil.Condensed() + line5 + clsReportUtil.CondensedOff()));
                        else
                        {
                            _chText.Append(String.Format("\r\n\r\n{0,15}{1,-30}", "", line5.Substring(0, 65)));
                            _chText.Append(String.Format("\r\n\r\n{0,10}{1,-30}", "", line5.Substring(65, line5.Length - 65)));
                        }

                    }

                    amt = Convert.ToString(dr1.GetValue(4));
                    long len = 13;
                    long amtlen = amt.Length;
                    string format = "";
                    // Stars fill the amount out to 13 characters before "/-": "1500" gets nine
                    // stars, giving "*********1500/-", and 13 or more digits get none.
                    for (int g = 1; g <= (len - amtlen); g++)
                    {
                        format = format + "*";
                    }

                    if (line6.TrimEnd() == "")
                    {

                        _chText.Append(string.Format("\r\n\r\n{0,74}{1,-16}", "", format + amt + "/-"));
                        _chText.ToString();
                    }
                    else
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,60}{1,-52}{2,-16}", "", line6, amt + "/-" + AppGlobal.GetCtrl() + 'F'));

                    }
                    _chText.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n"));
                    // Characters 8 to 14 of the token are printed at the foot of each cheque; the
                    // token is read from each row of either batch above.
                    _chText.Append(String.Format("{0,30}{1,8}", "", token.ToString().Substring(8, 7)));
                    i = 0;
                    while (i < 13)
                    {
                        i = i + 1;
                    }

                    _chText.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n"));
                    // First-batch rows are marked by token through ChequeUpd and second-batch rows
                    // by code and office through ChequeDOUpd; both are then set to stage 8.
                    if (whichtable == 1)
                    {
                        cheque.ChequeUpd(token);
                    }
                    else
                    {
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                    }


                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);


                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }



        /// <summary>
        /// Follows the same steps and columns as ChequePrinting4PAO, including the revalidation
        /// marker and the per-row updates; in the output, only the amount differs, printed here
        /// without the star fill.
        /// </summary>
        private void ChequePrinting4STO()
        {
            try
            {
                string toKenInDoNo = "";
                string doNumber = "";
                while (dr1.Read())
                {
                    line1 = "";
                    line2 = "";
                    line3 = "";
                    line4 = "";
                    line5 = "";
                    line6 = "";
                    line7 = "";
                    dtline = "";
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 = "";
                    }
                    else
                    {
                        toKenInDoNo = dr1.GetString(0) + "-(" + dr1.GetValue(1) + ")";
                        docode = dr1.GetValue(0).ToString();
                        token = Convert.ToInt64(dr1.GetValue(6));
                        line1 = " " + toKenInDoNo + this.ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString());
                    }
                    dtline = dr1.GetString(3);
                    doNumber = dr1.GetString(2).ToString();

                    if (doNumber.Length <= 70)
                    {
                        line3 = clsReportUtil.Condensed() + string.Format("\r\n\r\n{0,10}{1,-58}", "", dr1.GetValue(2).ToString()) + clsReportUtil.CondensedOff();

                    }
                    else
                    {
                        line3 = clsReportUtil.Condensed() + String.Format("\r\n\r\n{0,10}{1,-40}", "", doNumber.Substring(0, 70)) + clsReportUtil.CondensedOff();

                    }
                    FormatRuppees();
                    _chText.Append(string.Format("\r\n{0,40}{1,-10}{2,-1}{3,-1}/{4,-1}{5,-1}/{6,-1}{7,-1}{8,-1}{9,-1}", "", line1, dtline.Substring(0, 1), dtline.Substring(1, 1),
                        dtline.Substring(3, 1), dtline.Substring(4, 1), dtline.Substring(6, 1), dtline.Substring(7, 1), dtline.Substring(8, 1), dtline.Substring(9, 1)));
                    _chText.ToString();
                    _chText.Append(line3);

                    if (line6 == "")
                    {
                        line5 = line5 + " Only";
                        if (line5.Length <= 120)//number of characters to be printed on one line
                            _chText.Append(String.Format("\r\n\r\n{0,12}{1,-30}", "", clsReportUtil.Condensed() + line5 + clsReportUtil.CondensedOff()));
                        else
                        {
                            _chText.Append(String.Format("\r\n\r\n{0,15}{1,-30}", "", line5.Substring(0, 65)));
                            _chText.Append(String.Format("\r\n\r\n{0,10}{1,-30}", "", line5.Substring(65, line5.Length - 65)));
                        }

                    }

                    amt = Convert.ToString(dr1.GetValue(4));
                    if (line6.TrimEnd() == "")
                    {

                        // With no star fill, the amount starts right after the 74 spaces.
                        _chText.Append(string.Format("\r\n\r\n{0,74}{1,-16}", "", amt + "/-"));
                        _chText.ToString();
                    }
                    else
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,60}{1,-52}{2,-16}", "", line6, amt + "/-" + AppGlobal.GetCtrl() + 'F'));

                    }
                    _chText.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n"));
                    _chText.Append(String.Format("{0,30}{1,8}", "", token.ToString().Substring(8, 7)));

                    i = 0;
                    while (i < 13)
                    {
                        i = i + 1;
                    }
                    _chText.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n"));
                    if (whichtable == 1)
                    {
                        cheque.ChequeUpd(token);
                    }
                    else
                    {
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                    }
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);



                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;

            }
        }
        /// <summary>
        /// Fills line5 with the whole amount in words, first cut at a space at or before index 80
        /// when the text is longer than 80 characters and the rest then added at the end; only
        /// line5 is used by the callers, which split it in two when it passes 120 characters.
        /// </summary>
        private void FormatRuppees()
        {
            // dr1 must be on the current row, because column 4 gives the amount; the indexes set
            // in line2pos and line3pos are shared fields that printcheque's splitting code also
            // writes.
            amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
            line = amountinwords.Length;
            if (line <= 80)
            {
                line5 = amountinwords;
            }
            else if (line > 80 && line <= 100)
            {
                // Example: a 90-character text with its last space before index 80 at 76 gives
                // line5 first as characters 0 to 75.
                if (amountinwords.Substring(80, 1) != " ")
                {
                    line2pos = spaceposition(amountinwords, 80);
                    line5 = amountinwords.Substring(0, line2pos);
                }
                else
                {
                    line5 = amountinwords.Substring(0, 80);
                }

            }
            else
            {
                if (amountinwords.Substring(80, 1) != " ")
                {
                    line2pos = spaceposition(amountinwords, 80);
                    line5 = amountinwords.Substring(0, line2pos);


                }
                else
                {
                    line5 = amountinwords.Substring(0, 80);
                    line2pos = 80;
                }
                if (amountinwords.Substring(99, 1) != " ")
                {
                    line3pos = spaceposition(amountinwords, 99);


                }
                else
                {

                    line3pos = 99;

                }

            }
            // Each branch above leaves line5 as a leading part of amountinwords, so adding the
            // text from line5.Length onward gives back the whole: 76 characters plus the remaining
            // 14 make all 90.
            line5 += amountinwords.Substring(line5.Length);

        }

        /// <summary>
        /// Shows the message in a browser alert when the page loads. Single quotes become double
        /// quotes so the message cannot end the single-quoted JavaScript string early. The script
        /// is registered under the fixed key "change", so when this runs twice in one request only
        /// the first alert is registered.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");

            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        #endregion


        #endregion
    }
}
