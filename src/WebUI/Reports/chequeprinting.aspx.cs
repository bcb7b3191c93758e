/*
 * Builds printable text for the cheques returned for the office code in Session["TOCode"] and
 * shows it on the page. Page_Load stores the office type in Session["goffice"] and the office code
 * in TOCode. The Generate click then calls writePageHead, which runs two queries in turn:
 * LineChequePrinting with whichtable 1, then LineChequeDOPrinting with whichtable 2. It hands the
 * open reader dr1 to ChequePrinting4PAO or ChequePrinting4STO according to the office type. Those
 * methods share the line fields, token, docode and the split positions, append each cheque to
 * _chText and call ChequeUpd or ChequeDOUpd and CounterStagePrnUpd per row. chkflg1 and chkflg2
 * record whether each query had rows, and printcheque writes a similar layout to a text file
 * through openWriter.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;


namespace bravoDor.WebUI.Reports
{
    public partial class chequeprinting : System.Web.UI.Page
    {
        #region --Decleration--
        /// <summary>
        /// Token number of the current cheque. It is read from column 1 for whichtable 1 rows and
        /// from GetChequeDoTokenNo in writePageHead; for whichtable 2 rows it keeps whatever value
        /// was last assigned.
        /// </summary>
        long token;
        /// <summary>
        /// Column 0 of the current row, passed to ChequeDOUpd for whichtable 2 rows.
        /// </summary>
        string docode;
        int[] myArray1 = new int[20];
        /// <summary>
        /// Amount from column 4 spelled out by Getinwords, then cut into printed lines by
        /// printcheque or FormatRuppees.
        /// </summary>
        string amountinwords;
        ChequeBZ cheque = new ChequeBZ();
        char space = ' ';
        string line1;
        string amt;
        string line0;
        /// <summary>
        /// 1 while the LineChequePrinting rows are read and 2 for the LineChequeDOPrinting rows; it
        /// selects which columns are read, which update call is made and, in openWriter, which file
        /// is written.
        /// </summary>
        int whichtable;
        /// <summary>
        /// Length of amountinwords; up to 50 gives one printed line, 51 to 100 gives two, more
        /// gives three.
        /// </summary>
        int line;
        /// <summary>
        /// j holds the result of spaceposition and keeps it between calls.
        /// </summary>
        int i, j;
        /// <summary>
        /// Index of the space where the words are cut after the first and after the second printed
        /// line; the next line starts one past it.
        /// </summary>
        int line2pos, line3pos;

        /// <summary>
        /// Shared by every printing method and reset at the top of each row loop. In printcheque
        /// line2 to line4 hold the words; in the ChequePrinting methods line5, line6 and line8 hold
        /// the words from FormatRuppees and line3/line4 hold the column 2 text.
        /// </summary>
        string line2;
        string line3;
        string line4;
        string line5;
        string line6;
        string line7;
        string line8;
        /// <summary>
        /// Date text taken from column 3 of the current row.
        /// </summary>
        string dtline;
        private EarthBZ earth = new EarthBZ();

        /// <summary>
        /// Opened by writePageHead and read to the end by the printing method it calls, so only one
        /// query's rows can be in use at a time.
        /// </summary>
        SqlDataReader dr1;
        /// <summary>
        /// Token rows used only for the counter-stage update in writePageHead.
        /// </summary>
        SqlDataReader dr2;
        /// <summary>
        /// Created by openWriter only while flgfilecreation is set; printcheque then clears the
        /// flag so later rows go to the same file.
        /// </summary>
        StreamWriter writer = null;

        /// <summary>
        /// Set to 1 by writePageHead when its first or second query returned a row. A new page
        /// instance serves each request, so both start at 0 on every postback.
        /// </summary>
        protected Int32 chkflg1 = 0, chkflg2 = 0;
        /// <summary>
        /// Set by writePageHead when a query has rows; it tells openWriter to create a fresh output
        /// file.
        /// </summary>
        protected bool flgfilecreation = false;

        /// <summary>
        /// Recreated at the start of writePageHead, so each click shows only the cheques of that
        /// run.
        /// </summary>
        protected StringBuilder _chText;

        /// <summary>
        /// Office code copied from the session in Page_Load and passed to CounterStagePrnUpd.
        /// </summary>
        string TOCode;

        #endregion

        #region -- bravoDor --
        /// <summary>
        /// Load runs before the click handler, so Session["goffice"] and TOCode are ready when
        /// btnGenerate_Click needs them. A missing session entry raises an exception that is shown
        /// on ErrorLabel1.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ErrorLabel1.Visible = false;
                // GetPAOSTO reads Session["TOCode"] itself, so a missing entry fails here, before
                // TOCode is assigned.
                GetPAOSTO();
                TOCode = Session["TOCode"].ToString();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion -- bravoDor --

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
        ///		 designer support - do not modify
        ///		 the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        #region -- GetPAOSTO --

        /// <summary>
        /// Only column 0 of the first row is used; a database null becomes "", and with no row
        /// Session["goffice"] keeps any earlier value. writePageHead compares this value,
        /// upper-cased, with "PAO".
        /// </summary>
        private void GetPAOSTO()
        {
            using (SqlDataReader dr = earth.GetPAOSTO(Session["TOCode"].ToString()))
            {
                if (dr.Read())
                {
                    string TO_Type = dr.IsDBNull(0) ? "" : dr.GetString(0);
                    Session["goffice"] = TO_Type;
                }
            }
        }
        #endregion

        #region -- btnGenerate_Click --

        protected void btnGenerate_Click(object sender, System.EventArgs e)
        {
            try
            {
                writePageHead();
                pnlPrintPass.Visible = true;
                // Both flags are 0 only when neither query returned a row.
                if (chkflg1 == 0 && chkflg2 == 0)
                {
                    txtChequetext.Text = "";
                    lblChequetext.Text = "";
                    lblMessage.Text = "There are no Cheques to print...";
                    ErrorAlert("There are no Cheques to print...");
                }
                else
                {
                    // HtmlEncode makes any markup-like characters from the data show as text, and
                    // the pre block keeps the spaces and line breaks that line up the padded
                    // columns.
                    lblChequetext.Text = "<pre>" + HttpUtility.HtmlEncode(_chText.ToString()) + "".PadRight(2, ' ') + "</pre>";
                    lblMessage.Text = "Cheques are Generated Successfully";
                    ErrorAlert("Cheques are Generated Successfully");
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region -- openwriter --
        /// <summary>
        /// Does nothing unless flgfilecreation is set. whichtable 1 writes Chequeindprint.txt and
        /// any other value writes Chequeddoprint.txt, replacing an existing file; on failure the
        /// writer is closed and the message shown.
        /// </summary>
        private void openWriter()
        {
            try
            {
                if (whichtable == 1 && flgfilecreation)
                {
                    if (File.Exists("c:\\temp1\\Chequeindprint.txt"))
                    {
                        File.Delete("c:\\temp1\\Chequeindprint.txt");
                    }
                    writer = new StreamWriter("C:\\temp1\\Chequeindprint.txt", false);
                }
                if (whichtable != 1 && flgfilecreation)
                {
                    if (File.Exists("c:\\temp1\\Chequeddoprint.txt"))
                    {
                        File.Delete("c:\\temp1\\Chequeddoprint.txt");
                    }
                    writer = new StreamWriter("C:\\temp1\\Chequeddoprint.txt", false);
                }
            }
            catch (Exception ex)
            {
                closeWriter();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        #endregion

        #region -- closewriter --
        private void closeWriter()
        {
            writer.Close();
        }
        #endregion closewriter

        #region -- writepageheading --
        /// <summary>
        /// Runs the two cheque queries in order. Printing methods are chosen by office type, and
        /// the counter-stage update for the token list runs between the two queries.
        /// </summary>
        private void writePageHead()
        {
            try
            {
                whichtable = 1;
                _chText = new StringBuilder();
                string hdcode = Session["TOCode"].ToString();

                dr1 = cheque.LineChequePrinting(hdcode);
                // Read serves only as an emptiness test; it consumes the first row.
                if (dr1.Read())
                {
                    flgfilecreation = true;
                    // The fresh reader starts before the first row, so ChequePrinting4PAO/4STO see
                    // every cheque. The reader replaced here is disposed first.
                    dr1.Dispose();
                    dr1 = cheque.LineChequePrinting(hdcode);
                    // The value is upper-cased, so "pao" in any case selects the PAO layout.
                    if(Session["goffice"].ToString().ToUpper() == "PAO")
                    {
                        ChequePrinting4PAO();
                    }
                    else
                    {
                        ChequePrinting4STO();
                    }
                    // Set once the printing method returns, even if that method hit an error,
                    // because those methods show errors on ErrorLabel1 instead of throwing.
                    chkflg1 = 1;
                }
                else
                {
                    chkflg1 = 0;
                }

                // Must change before the second printing call so the DO column layout and
                // ChequeDOUpd are used.
                whichtable = 2;

                //for updating cheque print counter-stage
                dr2 = cheque.GetChequeDoTokenNo(Session["TOCode"].ToString());
                // Every token returned is moved to stage 8 with the current user before the DO
                // rows are printed.
                while (dr2.Read())
                {
                    token = Convert.ToInt64(dr2.GetValue(0));
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), hdcode);
                }

                // The first reader is disposed before dr1 is replaced by the DO query.
                dr1.Dispose();
                dr1 = cheque.LineChequeDOPrinting(Session["TOCode"].ToString());

                if (dr1.Read())
                {
                    flgfilecreation = true;

                    dr1.Dispose();
                    dr1 = cheque.LineChequeDOPrinting(Session["TOCode"].ToString());
                    if(Session["goffice"].ToString().ToUpper() == "PAO")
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
            catch (Exception ex)
            {
                // Only the message is carried over; btnGenerate_Click catches it and shows it on
                // ErrorLabel1.
                throw new System.ApplicationException(ex.Message);
            }

            finally
            {
                // Both readers are disposed on every path, including an exception.
                if (dr1 != null)
                    dr1.Dispose();
                if (dr2 != null)
                    dr2.Dispose();
            }
        }
        #endregion

        #region -- spaceposition --
        /// <summary>
        /// Scans indexes 0 to lastind and keeps the last one holding a space. For "one two three"
        /// with lastind 9 the spaces are at 3 and 7, so 7 is returned. With no space in range, the
        /// earlier value of field j is returned (0 on a fresh page). lastind must be below the
        /// string length; callers only pass 49 or 99 when the text is longer.
        /// </summary>
        private int spaceposition(string inwords, int lastind)
        {

            for (int i = 0; i <= lastind; i++)
            {
                if (inwords.Substring(i, 1) == " ")
                {
                    j = i;
                }
            }
            return j;
        }
        #endregion

        #region -- Get Inwords --
        /// <summary>
        /// Delegates the spelling of the amount to Amount2Words.amt2Word.
        /// </summary>
        public string Getinwords(long amt)
        {
            Amount2Words a = new Amount2Words();
            return a.amt2Word(amt);
        }
        #endregion

        #region -- print cheque --
        /// <summary>
        /// Writes cheques from dr1 to a text file through writer, with one layout for "PAO" and
        /// another for all other values. Session["goffice"] is compared here without upper-casing.
        /// dr1 is disposed in the finally block.
        /// </summary>
        public void printcheque()
        {
            try
            {
                string token1 = "";
                if (Session["goffice"].ToString() == "PAO")
                {
                    while (dr1.Read())
                    {
                        line1 = "";
                        line2 = "";
                        line3 = "";
                        // Called for every row, but flgfilecreation is cleared right after, so the
                        // file is created once per run.
                        openWriter();
                        flgfilecreation = false;
                        docode = dr1.GetValue(0).ToString();
                        if (whichtable == 1)
                        {
                            token = Convert.ToInt64(dr1.GetValue(1));
                            // Substring(8, 7) takes characters 8 to 14 of the token text and needs
                            // at least 15 characters; "123456789012345" gives "9012345".
                            line1 = dr1.GetString(0) + "/" + dr1.GetValue(1).ToString().Substring(8, 7) + "         " + dr1.GetString(3);
                        }
                        else
                        {
                            line1 = dr1.GetString(0) + "/NOT:" + dr1.GetValue(1).ToString() + "         " + dr1.GetString(3);
                        }

                        amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
                        line = amountinwords.Length;
                        // Worked split: 60 characters with character 49 not a space and the last
                        // earlier space at 44 give line2 = characters 0–43 and line3 =
                        // Substring(45, 15), characters 45–59.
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
                                Int32 a = line - line2pos;
                                // a - 1 is the number of characters after the cut space, so line3
                                // runs to the end of the text.
                                line3 = amountinwords.Substring(line2pos + 1, a - 1);
                            }
                            else
                            {
                                line2 = amountinwords.Substring(0, 49);
                                line3 = amountinwords.Substring(50, amountinwords.Length - 50);
                            }
                        }
                        else
                        {
                            // Over 100 characters the text is cut twice, near index 49 and near
                            // index 99, and the remainder goes to line4.
                            if (amountinwords.Substring(49, 1) != " ")
                            {
                                line2pos = spaceposition(amountinwords, 49);
                                line2 = amountinwords.Substring(0, line2pos);
                            }
                            else
                            {
                                line2 = amountinwords.Substring(0, 49);
                                // line2pos must be set here as well, because line3 starts right
                                // after it.
                                line2pos = 49;
                            }
                            if (amountinwords.Substring(99, 1) != " ")
                            {
                                line3pos = spaceposition(amountinwords, 99);
                                // With line2pos 44 and line3pos 95, line3 = Substring(45, 50),
                                // characters 45–94.
                                line3 = amountinwords.Substring(line2pos + 1, line3pos - line2pos - 1);
                            }
                            else
                            {
                                line3 = amountinwords.Substring(line2pos + 1, 99 - line2pos - 1);
                                line3pos = 99;
                            }
                            line4 = amountinwords.Substring(line3pos + 1, amountinwords.Length - line3pos - 1);
                        }

                        // PadLeft(37 + length) always adds exactly 37 spaces, so "ABC" becomes 37
                        // spaces followed by "ABC".
                        writer.WriteLine(line1.PadLeft(37 + line1.Length, space));
                        if (whichtable == 1)
                        {
                            // Table 1 prints column 2 unindented. DO rows indent it by four spaces
                            // and add column 5 (blank when null) and column 6 after a tab.
                            writer.WriteLine();
                            writer.WriteLine(dr1.GetString(2));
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
                            writer.Write("\t" + dr1.GetString(6).ToString());
                        }
                        writer.WriteLine();
                        writer.Write(AppGlobal.GetCtrl());
                        writer.Write('E');
                        // "only" goes on the last words line: on line2 when it is alone, otherwise
                        // on line3, which is printed with the amount.
                        if (line3 == "")
                        {
                            writer.WriteLine(line2 + "only");
                        }
                        else
                        {
                            writer.WriteLine(line2);
                            line3 += "only";
                        }
                        amt = dr1.GetValue(4).ToString();
                        if (line3 == "")
                        {
                            writer.WriteLine();
                            // The amount ends at column 52 + length in both cases. For line3
                            // "twenty only" (11 characters) and amount "1500", PadLeft(52 + 4 -
                            // 11) gives 45 characters, so 11 + 45 = 56 = 52 + 4.
                            writer.WriteLine(amt.PadLeft(52 + amt.Length, space) + "/-");
                        }
                        else
                        {
                            writer.WriteLine();
                            writer.WriteLine(line3 + amt.PadLeft(52 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                        }
                        // Thirteen blank lines separate one cheque from the next in the file.
                        for (i = 0; i < 13; i++)
                        {
                            writer.WriteLine();
                        }
                    }
                    // Runs once after the loop, with the token of the last row read.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }
                else
                {
                    // Marks the first cheque, which gets two leading blank lines instead of one.
                    bool start = true;
                    while (dr1.Read())
                    {
                        line0 = "";
                        line1 = "";
                        line2 = "";
                        line3 = "";
                        openWriter();

                        // The trimmed office location is cut to the characters after the first six
                        // when longer than six; "ABCDEF12" becomes "12".
                        token1 = Session["gOfficeloc"].ToString().Trim();
                        if (token1.Length > 6)
                        {
                            token1 = token1.Substring(6);
                        }
                        flgfilecreation = false;
                        docode = dr1.GetValue(0).ToString();

                        if (whichtable == 1)
                        {
                            token = Convert.ToInt64(dr1.GetValue(1));
                            line0 = "   " + dr1.GetValue(1).ToString().Substring(8, 7) + "\n";
                            line1 = "   " + token1 + "\t\t       " + dr1.GetString(3);
                        }
                        else
                        {
                            line0 = "   " + dr1.GetString(0) + "-(" + dr1.GetValue(1) + "T)\n";
                            line1 = "   " + token1 + "\t\t       " + dr1.GetString(3);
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
                                int a = line - line2pos;
                                line3 = amountinwords.Substring(line2pos + 1, a - 1);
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
                                line3 = amountinwords.Substring(line2pos + 1, 99 - line2pos - 1);
                                line3pos = 99;
                            }
                            line4 = amountinwords.Substring(line3pos + 1, amountinwords.Length - line3pos - 1);
                        }

                        // Both branches write the same spacing: two blank lines before the first
                        // cheque, one before each later cheque.
                        if (whichtable == 1)
                        {
                            if (start)
                            {
                                writer.WriteLine();
                                writer.WriteLine();
                                start = false;
                            }
                            else
                            {
                                writer.WriteLine();
                            }
                        }
                        if (whichtable != 1)
                        {
                            if (start)
                            {
                                writer.WriteLine();
                                writer.WriteLine();
                                start = false;
                            }
                            else
                            {
                                writer.WriteLine();
                            }
                        }
                        writer.WriteLine();
                        writer.WriteLine(line0);
                        writer.WriteLine();
                        // Adds exactly 32 spaces before line1.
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
                            // DO rows print column 7 in this slot.
                            writer.WriteLine(dr1.GetValue(7).ToString());
                            writer.WriteLine();
                            cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                        }
                        writer.Write(AppGlobal.GetCtrl());
                        writer.Write('E');
                        // Table 1 rows get one more blank line before the words than DO rows.
                        if (line3 == "")
                        {
                            if (whichtable == 1)
                            {
                                writer.WriteLine();
                            }
                            writer.WriteLine("\t" + line2 + "only");
                            writer.WriteLine();
                        }
                        else
                        {
                            if (whichtable == 1)
                            {
                                writer.WriteLine();
                            }
                            writer.WriteLine("\t" + line2);
                            line3 += "only";
                        }
                        amt = dr1.GetValue(4).ToString();
                        if (line3 == "")
                        {
                            // Single-line case: the amount follows two spaces plus 56 spaces of
                            // padding.
                            writer.WriteLine("  " + amt.PadLeft(56 + amt.Length, space) + "/-");
                        }
                        else
                        {
                            writer.WriteLine();
                            // Two-line case: the second words line sits before the amount, and the
                            // padding shrinks by its length so the amount stays near the same
                            // column.
                            writer.WriteLine("   " + line3 + "   " + amt.PadLeft(53 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                        }

                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine();
                        // Footer: a space, a line break, then the office location three times
                        // separated by tabs.
                        String space11 = " ";
                        space11 += "\n" + Session["gOfficeloc"].ToString() + "\t\t\t" +
                        Session["gOfficeloc"].ToString() + "\t\t       " + Session["gOfficeloc"].ToString();
                        writer.WriteLine(space11);
                        // In this branch the stage update runs once per cheque, not once after the
                        // loop as in the PAO branch.
                        cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }

            finally
            {
                if (dr1 != null)
                    dr1.Dispose();
            }
        }
        #endregion

        #region -- ChequePrinting-4PAO --
        /// <summary>
        /// Builds the PAO screen layout in _chText, reading dr1 to the end without disposing it. An
        /// error is shown on ErrorLabel1 and stops the loop, but rows handled before it have
        /// already had their update calls made.
        /// </summary>
        private void ChequePrinting4PAO()
        {
            try
            {
                string Cheque_no = "", amtInWords = "";
                Int32 lenght = 0;
                while (dr1.Read())
                {
                    line1 = ""; line2 = ""; line3 = ""; line4 = "";
                    line5 = ""; line6 = ""; line7 = ""; dtline = "";

                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));//token no
                        // Characters 8–14 of the token text, needing at least 15 characters as in
                        // printcheque.
                        line1 = " " + dr1.GetValue(1).ToString().Substring(8, 7);//cheque number and page no
                    }
                    else
                    {
                        // DO rows show column 0 with column 1 in brackets; token is not read from
                        // the row.
                        Cheque_no = dr1.GetString(0) + "-(" + dr1.GetValue(1) + ")"; //cheque number and page no
                        docode = dr1.GetValue(0).ToString(); //DO Number
                        line1 = " " + Cheque_no;
                    }
                    dtline = dr1.GetString(3).ToString();//date
                    // Column 2 text under 71 characters fits on one line; longer text gives its
                    // first 70 characters here and the rest in line4.
                    amtInWords = dr1.GetString(2).ToString();//amount in words...

                    if (amtInWords.Length < 71)
                    {
                        // {0,4} with "" yields four spaces, and {1,-70} pads the text on the right
                        // to 70 characters.
                        line3 = String.Format("\r\n{0,4}{1,-70}", "", dr1.GetValue(2).ToString());
                    }
                    else
                    {
                        lenght = amtInWords.Length - 70;
                        line3 = String.Format("\r\n{0,4}{1,-70}", "", amtInWords.Substring(0, 70));//amount in words...
                        line4 = amtInWords.Substring(70, lenght);//amount in words...
                    }
                    // Fills line5/line6 from the amount in column 4. line6 was reset above, so ""
                    // afterwards means the words fit on one line.
                    FormatRuppees();
                    // Fifty spaces, then the cheque number padded to 15 and the date padded to 15.
                    _chText.Append(String.Format("\r\n{0,50}{1,-15}{2,-15}", "", line1, dtline));

                    _chText.Append(line3);

                    // Both branches add two line breaks, so the lines below keep the same vertical
                    // position whether or not overflow text exists.
                    if (line4.Length > 0)
                        _chText.Append(String.Format("\r\n\r\n{0,10}{1,-25}", "", line4));
                    else
                    {
                        line4 = "\r\n\r\n";
                        _chText.Append(line4);
                    }

                    if (line6 == "")
                    {

                        line5 += " Only";
                        _chText.Append(String.Format("\r\n{0,12}{1,-50}", "", line5));

                    }
                    else
                    {
                        _chText.Append(String.Format("\r\n{0,12}{1,-50}", "", line5));
                        line6 += " Only";
                    }
                    amt = dr1.GetValue(4).ToString();//amount
                    if (line6 == "")
                    {
                        // Single-line amount starts after 61 spaces; in the two-line case 5 spaces
                        // plus line6 padded to 55 put it at column 60.
                        _chText.Append(String.Format("\r\n\r\n{0,61}{1,-16}", "", amt + "/-"));
                    }
                    else
                    {
                        // The control string and 'F' are added only when a second words line is
                        // printed.
                        _chText.Append(String.Format("\r\n\r\n{0,5}{1,-55}{2,-16}", "", line6, amt + "/-" + AppGlobal.GetCtrl() + 'F'));
                    }

                    // Thirteen line breaks separate one cheque from the next.
                    _chText.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");

                    if (whichtable == 1)
                    {
                        cheque.ChequeUpd(token);
                    }
                    else
                    {
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                    }

                    // For DO rows token is not read from the row, so this uses the value last
                    // assigned, such as the last token from the GetChequeDoTokenNo loop.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region -- ChequePrinting-4STO --
        /// <summary>
        /// Builds the STO screen layout in _chText. It reads the treasury name once, then each row
        /// of dr1, and disposes dr1 in the finally block.
        /// </summary>
        private void ChequePrinting4STO()
        {

            try
            {
                String token1 = "", TreUnit = "", Cheque_no = "";
                String amtInWords;
                // The full office location is used here, not cut after six characters as in
                // printcheque.
                token1 += Session["gOfficeloc"].ToString();

                // dr3 is disposed once the treasury name is read.
                SqlDataReader dr3 = null;
                // TreUnit stays "" when no row is returned; the inner finally disposes dr3 even if
                // reading fails.
                dr3 = cheque.GetTreasuryName(Session["TOCode"].ToString());
                try
                {
                    if (dr3.Read())
                    {
                        TreUnit = dr3.GetString(0).ToString();
                    }
                }
                finally
                {
                    dr3.Dispose();
                }



                while (dr1.Read())
                {
                    Int32 lenght = 0;
                    line1 = ""; line2 = ""; line3 = ""; line4 = "";
                    line5 = ""; line6 = ""; line7 = ""; dtline = "";
                    docode = dr1.GetValue(0).ToString();

                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 = dr1.GetValue(1).ToString().Substring(8, 7);//cheque number and page no
                        line2 = TreUnit;
                        dtline = dr1.GetString(3).ToString();//date                        
                    }
                    else
                    {
                        Cheque_no = dr1.GetString(0) + "-(" + dr1.GetValue(1) + ")"; //cheque number and page no
                        line1 = Cheque_no;
                        line2 = TreUnit;
                        dtline = dr1.GetString(3).ToString();//date
                        line4 = dr1.GetValue(6).ToString(); //Head CODE    
                    }
                    // A null column 2 becomes "", which takes the one-line branch.
                    amtInWords = dr1.IsDBNull(2) ? "" : dr1.GetString(2).ToString();//amount in words...

                    if (amtInWords.Length < 71)
                    {
                        line3 = String.Format("\r\n{0,4}{1,-70}", "", dr1.GetValue(2).ToString());
                    }
                    else
                    {
                        lenght = amtInWords.Length - 70;
                        line3 = String.Format("\r\n{0,4}{1,-70}", "", amtInWords.Substring(0, 70));//amount in words...
                        line4 = amtInWords.Substring(70, lenght);//amount in words...
                    }

                    // Footer: eight line breaks, two spaces, TreUnit padded to 18, ten spaces, the
                    // office location padded to 15, seventeen spaces, then the location again
                    // padded to 15.
                    line7 = (String.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n{0,2}{1,-18}{2,10}{3,-15}{4,17}{5,-15}", "", TreUnit, " ", token1, " ", token1));

                    FormatRuppees();
                    // The cheque number goes after one space, padded to 25.
                    _chText.Append(String.Format("\r\n{0,1}{1,-25}", "", line1));
                    // Three line breaks, 35 spaces, the treasury name padded to 15, ten spaces,
                    // then the date padded to 10.
                    _chText.Append(String.Format("\r\n\r\n\r\n{0,35}{1,-15}{2,10}{3,-10}", "", line2, "", dtline));
                    _chText.Append("\r\n");
                    _chText.Append(line3);

                    if (line4.Length > 0)
                        _chText.Append(String.Format("\r\n\r\n{0,2}{1,-65}", "", line4));
                    else
                    {
                        line4 = "\r\n\r\n";
                        _chText.Append(line4);
                    }

                    if (line6 == "")
                    {

                        line5 += " Only";
                        _chText.Append(String.Format("\r\n\r\n{0,5}{1,-40}", "", line5));

                    }
                    else
                    {
                        _chText.Append(String.Format("\r\n\r\n{0,5}{1,-40}", "", line5));
                        line6 += " Only";
                    }

                    amt = dr1.GetValue(4).ToString();//amount
                    if (line6 == "")
                    {
                        // Single-line amount after 56 spaces; the two-line form uses 2 + 54, so
                        // the amount starts at the same column.
                        _chText.Append(String.Format("\r\n\r\n{0,56}{1,-16}", "", amt + "/-"));
                    }
                    else
                    {
                        _chText.Append(String.Format("\r\n\r\n{0,2}{1,-54}{2,-16}", "", line6, amt + "/-"));
                    }

                    if (whichtable == 1)
                    {
                        cheque.ChequeUpd(token);
                    }
                    else
                    {
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                    }
                    _chText.Append(line7);
                    _chText.Append("\r\n");
                    _chText.Append("\r\n");
                    // Run per cheque, after the row's own update call.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr1 != null)
                    dr1.Dispose();
            }
        }
        #endregion

        #region -- FormatRuppees --
        /// <summary>
        /// Splits the spelled amount of the current dr1 row into line5, line6 and line8 with the
        /// same cuts as printcheque, so dr1 must be on a row. It does not clear line6; callers
        /// reset it before each call.
        /// </summary>
        private void FormatRuppees()
        {
            amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
            line = amountinwords.Length;
            if (line <= 50)
            {
                line5 = amountinwords;
            }
            else if (line > 50 && line <= 100)
            {
                if (amountinwords.Substring(49, 1) != " ")
                {
                    line2pos = spaceposition(amountinwords, 49);
                    line5 = amountinwords.Substring(0, line2pos);
                    Int32 a = line - line2pos;
                    // Example: 60 characters with the last space before index 49 at 44 give line5
                    // = characters 0–43 and line6 = characters 45–59.
                    line6 = amountinwords.Substring(line2pos + 1, a - 1);
                }
                else
                {
                    line5 = amountinwords.Substring(0, 49);
                    line6 = amountinwords.Substring(50, amountinwords.Length - 50);
                }
            }
            else
            {
                if (amountinwords.Substring(49, 1) != " ")
                {
                    line2pos = spaceposition(amountinwords, 49);
                    line5 = amountinwords.Substring(0, line2pos);
                }
                else
                {
                    line5 = amountinwords.Substring(0, 49);
                    // Set explicitly because line6 starts at line2pos + 1.
                    line2pos = 49;
                }
                if (amountinwords.Substring(99, 1) != " ")
                {
                    line3pos = spaceposition(amountinwords, 99);
                    line6 = amountinwords.Substring(line2pos + 1, line3pos - line2pos - 1);
                }
                else
                {
                    line6 = amountinwords.Substring(line2pos + 1, 99 - line2pos - 1);
                    line3pos = 99;
                }
                line8 = amountinwords.Substring(line3pos + 1, amountinwords.Length - line3pos - 1);
            }

        }
        #endregion

        #region -- ErrorAlert --
        /// <summary>
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal early. The script is registered under the key "change", and a second
        /// registration with the same type and key in one request is ignored; each click path makes
        /// one call.
        /// </summary>
        private void ErrorAlert(String errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder errBuilder = new StringBuilder();
            errBuilder.Append("<script language='JavaScript'>\n");
            errBuilder.Append("alert('");
            errBuilder.Append(errMessage);
            errBuilder.Append("');");
            errBuilder.Append("\n </script>");
            ClientScript.RegisterStartupScript(GetType(), "change", errBuilder.ToString());
        }
        #endregion

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
        }

    }
}
