/*
 * Builds printable cheque text for the treasury office held in the session and marks the printed
 * cheques in the database. On each load the office type is looked up and cached in
 * Session["goffice"]. The generate button then calls writePageHead, which reads individual cheques
 * first and DO cheques second, and hands each open reader in dr1 to a PAO or STO layout routine.
 * Those routines append fixed-column text to _chText, split the amount in words across lines
 * through FormatRuppees and spaceposition, and update each cheque's status through ChequeBZ. Most
 * working values, including dr1, token, whichtable and the line strings, are page fields shared by
 * these methods, so the calls must keep this order within one request.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Reports
{
    public partial class Paochequeprinting : System.Web.UI.Page
    {
        #region Local Variables
        int[] myArray1 = new int[20];
        /// <summary>
        /// Business object behind every cheque query and status update below (ChequeUpd,
        /// ChequeDOUpd, CounterStagePrnUpd).
        /// </summary>
        ChequeBZ cheque = new ChequeBZ();
        /// <summary>
        /// Set from column 1 of individual rows, or by the DO token loop in writePageHead. The
        /// layout routines do not reassign it on DO rows, so there it keeps the last value it was
        /// given.
        /// </summary>
        long token;
        string docode;
        char space = ' ';
        string amountinwords;
        string line1;
        string amt;
        string line0;
        /// <summary>
        /// 1 while individual cheques are laid out, 2 while DO cheques are. The layout routines
        /// branch on it to decide what the row columns mean and which update to call, and
        /// openWriter uses it to pick the file name.
        /// </summary>
        int whichtable;
        EarthBZ earth = new EarthBZ();
        /// <summary>
        /// Counts cheques appended to _chText across both sets in one request, starting at 1.
        /// ChequePrinting4PAO adds an extra line break once it exceeds 4.
        /// </summary>
        int TotalCheque = 1;
        int line;
        /// <summary>
        /// j is a field, so the result of spaceposition persists from one call to the next.
        /// </summary>
        int i; int j;
        int line2pos;
        int line3pos;
        string line2 = "";
        string line3 = "";
        string line4 = "";
        string line5 = "";
        string line6 = "";
        string line7 = "";
        string line8 = "";
        string dtline = "";
        /// <summary>
        /// Set by writePageHead to 1 when the individual (chkflg1) or DO (chkflg2) query returned
        /// rows. btnGenerate_Click reports that there is nothing to print when both are 0.
        /// </summary>
        protected int chkflg1 = 0;
        protected int chkflg2 = 0;
        /// <summary>
        /// dr1 is the reader the layout routines consume row by row, and writePageHead assigns it
        /// before calling them. dr2 holds the DO tokens.
        /// </summary>
        SqlDataReader dr1,dr2;
        StreamWriter writer;
        /// <summary>
        /// Set true when a set has rows. openWriter creates a file only while it is true, and
        /// printcheque clears it after the first row, so the file is created once per set.
        /// </summary>
        protected bool flgfilecreation = false;
        /// <summary>
        /// Created fresh in writePageHead, filled by ChequePrinting4PAO or ChequePrinting4STO, and
        /// rendered by btnGenerate_Click.
        /// </summary>
        protected StringBuilder _chText;
        /// <summary>
        /// Copied from the session in Page_Load and passed to every CounterStagePrnUpd call.
        /// </summary>
        string TOCode;
        #endregion

        

        #region Events
     

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so Session["goffice"] is refreshed before
            // the click handler reads it. A missing TOCode session value makes ToString throw, and
            // the message is shown in ErrorLabel1 instead of failing the page.
            try
            {
                ErrorLabel1.Visible = false;
                GetPAOSTO();
                TOCode = Session["TOCode"].ToString();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        #region Local Functions
        /// <summary>
        /// Get the Pao STo Code
        /// </summary>
        private void GetPAOSTO()
        {
            // Only the first column of the first row is used. A database null is stored as an
            // empty string, which later selects the STO layout because it does not equal "PAO".
            // When no row comes back, the session value is left unchanged.
            using (SqlDataReader dr = this.earth.GetPAOSTO(Session["TOCode"].ToString()))
            if (dr.Read())
            {
                string goffice;
                if (dr.IsDBNull(0) == true)
                    goffice = "";
                else
                    goffice = dr.GetString(0);
                Session["goffice"] = goffice;
            }
        }
        #endregion
      
        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                // Fills _chText and sets chkflg1 and chkflg2, so it has to run before the flags
                // are tested below.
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
                    // Wrapping the text in pre keeps the spaces and line breaks of the
                    // fixed-column layout. HTML encoding stops characters such as < in payee names
                    // from being read as markup.
                    lblChequetext.Text = "<pre>" + HttpUtility.HtmlEncode(_chText.ToString()) + "".PadRight(2, ' ') + "</pre>";
                    lblMessage.Text = "Cheques are Generated Successfully";
                    // ErrorAlert is used for the success popup too, not only for errors.
                    ErrorAlert("Cheques are Generated Successfully");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Deletes any earlier file for the current set and opens a new one with append off, so
        /// each set starts from an empty file. The file is created only while flgfilecreation is
        /// true. On failure the writer is closed and the message is shown, without rethrowing.
        /// </summary>
        private void openWriter()
        {
            try
            {
                if (whichtable == 1 && flgfilecreation == true)
                {
                    if (System.IO.File.Exists("c:\\temp1\\Chequeindprint.txt") == true)
                    {
                        System.IO.File.Delete("c:\\temp1\\Chequeindprint.txt");
                    }
                    writer = new StreamWriter("C:\\temp1\\Chequeindprint.txt", false);
                }
                if (whichtable != 1 && flgfilecreation == true)
                {
                    if (System.IO.File.Exists("c:\\temp1\\Chequeddoprint.txt") == true)
                    {
                        System.IO.File.Delete("c:\\temp1\\Chequeddoprint.txt");
                    }
                    writer = new StreamWriter("C:\\temp1\\Chequeddoprint.txt", false);
                }
            }
            catch (Exception exception)
            {
                closeWriter();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exception.Message;
            }
        }

        /// <summary>
        /// Closes whatever writer openWriter last assigned.
        /// </summary>
        private void closeWriter()
        {
            writer.Close();
        }

        /// <summary>
        /// Writes the Header Info for Cheque Printing.
        /// </summary>
        private void writePageHead()
        {
            try
            {
                // Set before the individual query so the layout routine reads the rows as
                // individual cheques.
                whichtable = 1;

                #region Individual

                _chText = new StringBuilder();

                string tocode = Session["TOCode"].ToString();
                // This first Read only tests whether any rows exist. A data reader cannot be
                // rewound, so it is disposed and the same query runs again, letting the layout
                // routine start at the first row.
                dr1 = cheque.LineChequePrinting(tocode);
                if (dr1.Read() == true)
                {
                    flgfilecreation = true;
                    dr1.Dispose();
                    dr1 = cheque.LineChequePrinting(tocode);
                    // Upper-cased, so any casing of PAO picks the PAO layout.
                    if (Session["goffice"].ToString().ToUpper() == "PAO")
                    {
                        ChequePrinting4PAO();
                    }
                    else
                    {
                        ChequePrinting4STO();
                    }
                   
                    chkflg1 = 1;
                }
                else
                {
                    chkflg1 = 0;
                }

                #endregion
                #region DO
                // Set to 2 from here on, so the layout routines treat column 0 as the DO code and
                // call ChequeDOUpd.
                whichtable = 2;
                dr2 = cheque.GetChequeDoTokenNo(Session["TOCode"].ToString());

                // Every DO token returned is moved to stage 8 before any DO cheque is laid out.
                // The last token read stays in the token field and is reused by the layout
                // routine's own CounterStagePrnUpd calls on DO rows.
                while (dr2.Read())
                {
                    token = Convert.ToInt64(dr2.GetValue(0));
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), tocode);

                }

                // Releases the individual-set reader before dr1 is reused for the DO query,
                // following the same read-then-requery pattern as above.
                dr1.Dispose();
                dr1 = cheque.LineChequeDOPrinting(Session["TOCode"].ToString());
                if (dr1.Read() == true)
                {
                    flgfilecreation = true;
                    dr1.Dispose();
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
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception, and btnGenerate_Click shows
                // that message.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Disposes whichever readers were assigned, including when a step above failed.
                if (dr1 != null)
                    dr1.Dispose();
                if (dr2 != null)
                    dr2.Dispose();
            }
        }

        /// <summary>
        /// Returns the index of the last space at or before lastind. For example, with spaces at 3,
        /// 11 and 47 and lastind 49, it returns 47. Because j is a page field, when no space lies
        /// in range the function returns the value left by an earlier call, which is 0 on the first
        /// call.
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

        /// <summary>
        /// Converts a whole-number amount to words through Amount2Words. The line splitting below
        /// depends only on the length of the returned string.
        /// </summary>
        public string Getinwords(Int64 amt)
        {
            Amount2Words w = new Amount2Words();
            return w.amt2Word(amt);
        }

        /// <summary>
        /// Prints Cheque
        /// </summary>
        public void printcheque()
        {
            string tmpstr = "";
            try
            {
                #region PaoSto
            // Compares "PAO" exactly, without the upper-casing that writePageHead applies.
            if(Session["goffice"].ToString()=="PAO")
            {
                while (dr1.Read())
                {
                    line1 = "";
                    line2 = "";
                    line3 = "";
                    // Called for every row, but it creates the file only on the first row, because
                    // flgfilecreation is cleared just after.
                    openWriter();

                    flgfilecreation = false;
                    docode = dr1.GetValue(0).ToString();
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        // Substring(8, 7) needs the token text to be at least 15 characters long.
                        // A shorter value throws, and the catch below wraps the error.
                        line1 = dr1.GetString(0) + "/" + dr1.GetValue(1).ToString().Substring(8, 7) + "         " + dr1.GetString(3);
                    }
                    else
                    {
                        line1 = dr1.GetString(0) + "/NOT:" + dr1.GetValue(1).ToString() + "         " + dr1.GetString(3);
                    }
                    amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
                    line = amountinwords.Length;
                    // Amounts in words up to 50 characters fit on one line. Longer text is split
                    // near index 49 and, beyond 100 characters, again near index 99.
                    if (line <= 50)
                    {
                        line2 = amountinwords;
                    }
                    else if (line > 50 && line <= 100)
                    {
                        // A non-space at index 49 means a cut there would split a word. The cut
                        // moves back to the last space instead. Example: with length 60 and the
                        // last space at 45, line2 is characters 0 to 44, len is 15, and line3 is
                        // Substring(46, 14), the remaining characters 46 to 59.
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
                        // Over 100 characters, the words go on three lines, with the same
                        // move-back-to-space rule applied at 49 and at 99.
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
                    // A width of 37 plus the length adds exactly 37 leading spaces.
                    writer.WriteLine(line1.PadLeft(37 + line1.Length, space));
                    if (whichtable == 1)
                    {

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
                        writer.WriteLine(dr1.IsDBNull(5)==true?"":dr1.GetValue(5).ToString());
                        writer.WriteLine();
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                        writer.Write("\t" + dr1.GetString(6).ToString());
                    }
                    writer.WriteLine();
                    // The control sequence from AppGlobal.GetCtrl followed by 'E' is written
                    // before the words line. GetCtrl followed by 'F' is written after the amount
                    // when the words take two lines.
                    writer.Write(AppGlobal.GetCtrl());
                    writer.Write('E');
                    // "only" is appended to whichever line holds the end of the words.
                    if (line3 == "")
                    {
                        writer.WriteLine(line2 + "only");
                    }
                    else
                    {
                        writer.WriteLine(line2);
                        line3 = line3 + "only";
                    }
                    amt = dr1.GetValue(4).ToString();
                    if (line3 == "")
                    {
                        writer.WriteLine();
                        writer.WriteLine(amt.PadLeft(52 + amt.Length, space) + "/-");
                    }
                    else
                    {
                        writer.WriteLine();
                        // Reducing the pad width by the length of line3 keeps the amount at the
                        // same column as in the one-line case. Example: amount "1500" with a
                        // 20-character line3 gives PadLeft(36), which is 32 spaces plus 1500, so
                        // the line is 56 characters, the same as 52 plus 4.
                        writer.WriteLine(line3 + amt.PadLeft((52 + amt.Length) - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                    }
                    // Thirteen blank lines move output to the next cheque form.
                    for (int i = 0; i < 13; i++)
                    {
                        writer.WriteLine();
                    }
                }
                // In this branch the stage update runs once, after the loop, with the token from
                // the last row.
                cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
            }
            #endregion
            #region StoPao
                else
            {
                // The first cheque gets two leading blank lines and later cheques get one.
                bool tmpflg = true; 
                while (dr1.Read())
                {
                    line0 = "";
                    line1 = "";
                    line2 = "";
                    line3 = "";
                    openWriter();

                    // The office location is trimmed, and its first six characters are dropped
                    // when it is longer than six.
                    tmpstr = Session["gOfficeloc"].ToString().Trim();
                    if (tmpstr.Length > 6)
                        tmpstr = tmpstr.Substring(6);

                    flgfilecreation = false;
                    docode = dr1.GetValue(0).ToString();
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        // line0 ends in "\n" and WriteLine adds another line break, so an extra
                        // line follows it.
                        line0 = "   " + dr1.GetValue(1).ToString().Substring(8, 7)+"\n";
                        line1 = "   " + tmpstr + "\t\t       " + dr1.GetString(3);
                    }
                    else
                    {
                        line0 = "   " + dr1.GetString(0) + "-" + "(" + dr1.GetValue(1) + "T)\n";
                        line1 = "   " + tmpstr + "\t\t       " + dr1.GetString(3);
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
                            line3 = amountinwords.Substring(line2pos + 1, 99 - line2pos - 1);
                            line3pos = 99;
                        }
                        line4 = amountinwords.Substring(line3pos + 1, amountinwords.Length - line3pos - 1);
                    }
                    // Both whichtable branches write the same leading blank lines.
                    if (whichtable == 1)
                    {
                        if(tmpflg==true)
                        {
                        writer.WriteLine();
                        writer.WriteLine();
                        tmpflg = false;
                        }
                        else
                       { 
                           writer.WriteLine();           
                       }
                    }
                    if (whichtable != 1)
                    {
                        if (tmpflg == true)
                        {
                            writer.WriteLine();
                            writer.WriteLine();
                            tmpflg = false;
                        }
                        else
                        {
                            writer.WriteLine();
                        }
                    }
                    writer.WriteLine();
                    writer.WriteLine(line0);
                    writer.WriteLine();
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
                        writer.WriteLine(dr1.GetValue(7).ToString());
                        writer.WriteLine();
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                    }
                    writer.Write(AppGlobal.GetCtrl());
                    writer.Write('E');
                    if (line3 == "")
                    {
                        if (whichtable == 1)
                        { writer.WriteLine(); }
                        writer.WriteLine("\t" + line2+"only");
                        writer.WriteLine();
                       
                    }
                    else
                    {
                        if (whichtable == 1)
                        { writer.WriteLine(); }
                        writer.WriteLine("\t" + line2);
                        line3 = line3 + "only";
                    }
                    amt = dr1.GetValue(4).ToString();
                    if (line3 == "")
                    {
                        // With a single words line, the amount follows 58 leading spaces.
                        writer.WriteLine("  " + amt.PadLeft(56 + amt.Length, space) + "/-");                   
                    }
                    else
                    {
                        writer.WriteLine();
                        // With two words lines, line3 and the amount share one line, and the pad
                        // width shrinks by the length of line3 to keep the amount roughly in the
                        // same column.
                        writer.WriteLine("   " + line3 + "   " + amt.PadLeft(53 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                    }

                    writer.WriteLine();
                    writer.WriteLine();
                    writer.WriteLine();
                    writer.WriteLine();
                    writer.WriteLine();
                    writer.WriteLine();
                    string tmp = " ";
                    writer.WriteLine(tmp);
                    // In this branch the stage update runs for every row, not once after the loop.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }
            }
            #endregion
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The reader and the file writer are released even when a row fails.
                if (dr1 != null)
                    dr1.Dispose();
                if (writer != null)
                    writer.Close();
            }
        }
        #region Line Printing Implementation


        /// <summary>
        /// Appends one PAO-format cheque per dr1 row to _chText, marks the cheque printed, and
        /// moves its token to stage 8. It expects whichtable and dr1 to have been set by
        /// writePageHead.
        /// </summary>
        private void ChequePrinting4PAO()
        {
            try
            {
               

                string tmpStoreBillNo = "";
                string DD = "";
                int tmplen = 0;

                while (dr1.Read())
                {
                    // Every line field is reset per row. FormatRuppees only assigns line6 for long
                    // amounts, so without this reset an earlier row's second words line would
                    // carry over.
                    line1 = "";
                    line2 = "";
                    line3 = "";
                    line4 = "";
                    line5 = "";
                    line6 = "";
                    line7 = "";
                    dtline = "";

                   

                    // Individual rows show seven characters of the token. DO rows show the code
                    // and column 1 in the form code-(value).
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 =" "+ dr1.GetValue(1).ToString().Substring(8, 7);
                    }
                    else
                    {
                        tmpStoreBillNo = dr1.GetString(0) + "-" + "(" + dr1.GetValue(1)+")";
                        docode = dr1.GetValue(0).ToString();
                        line1 = " "+tmpStoreBillNo;
                    }
                    dtline = dr1.GetString(3);
                    DD = dr1.GetString(2).ToString();
                    // The payee wraps at 70 characters. Example: an 85-character payee puts the
                    // first 70 on line3 and, with tmplen 15, the last 15 on line4.
                    if(DD.Length <71)
                    {
                        line3 =string.Format( "\r\n\r\n{0,10}{1,-70}","",dr1.GetValue(2).ToString()); 
                    }
                    else
                    {
                        tmplen = DD.Length-70;
                        line3 =string.Format( "\r\n\r\n{0,10}{1,-70}","",DD.Substring(0,70)); 
                        line4 =DD.Substring(70,tmplen);
                    } 
                    // Reads column 4 of the current dr1 row, so it must run while that row is
                    // current.
                    FormatRuppees();
                                    // The number and date line starts after 50 spaces.
                                    _chText.Append(string.Format("\r\n{0,50}{1,-15}{2,-15}", "" ,line1 ,dtline));
                                    _chText.Append(line3);
                    if (line4.Length > 0)
                    {
                        _chText.Append(string.Format("\r\n{0,10}{1,-25}", "", line4));
                    }
                    else
                    {
                        // When the payee has no overflow, a bare line break keeps the vertical
                        // spacing the same.
                        line4 = "\r\n";
                        _chText.Append(line4);
                    }
                    // " Only" goes on line5 when the amount words fit on one line, and otherwise
                    // on line6.
                    if (line6 == "")
                    {
                        line5 = line5 + " Only";
                        _chText.Append(string.Format("\r\n\r\n{0,9}{1,-50}", "", line5));
                    }
                    else
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,9}{1,-50}", "", line5));
                        line6 = line6 + " Only";
                    }
                    
                    amt = dr1.GetValue(4).ToString();
                    if (line6 == "")
                    {
                        // {0,58} right-aligns a single space in 58 columns, so the amount and "/-"
                        // start at column 59.
                        _chText.Append(string.Format("\r\n{0,58}{1,-16}", " ", amt + "/-"));                      
                        
                    }
                    else
                    {
                        _chText.Append(
                           string.Format("\r\n{0,5}{1,-52}{2,-16}", " ",
                                line6,
                                amt + "/-" + AppGlobal.GetCtrl() + 'F'));
                    }
                   
                    #region Extra Space for everysecond check
                    // Fixed blank lines advance to the next cheque form. From the fifth cheque
                    // onward, TotalCheque adds one more line break per cheque; the test runs
                    // before the increment.
                    _chText.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
                    _chText.Append("\n");
                    if (TotalCheque > 4)
                    {
                        _chText.Append("\n");
                        
                    }



                    #endregion
                    TotalCheque++;
                    if (whichtable == 1)
                    {
                        cheque.ChequeUpd(token);
                    }
                    else

                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());

                    // On DO rows token is not read in this loop, so this call uses the value token
                    // already held.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }
                
            }
            catch (Exception ex)
            {
                // Shows the error and rethrows, and writePageHead then wraps it in an
                // ApplicationException.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Appends one STO-format cheque per dr1 row to _chText. It follows the same update
        /// sequence as ChequePrinting4PAO, but uses a different column layout and adds a footer
        /// line built from the office location and the configured location.
        /// </summary>
        private void ChequePrinting4STO()
        {
            try
            {
                string tmpstr = "";
                string lpstr = "";
                string tmpStoreBillNo = "";
                string DD = "";
                int tmplen = 0;
                // The full office location is used here, without the trimming done in printcheque.
                tmpstr += Session["gOfficeloc"].ToString();
                 // Comes from the "location" appSettings key. If the key is missing, ToString
                 // throws and the catch reports the error.
                 lpstr = System.Configuration.ConfigurationManager.AppSettings["location"].ToString();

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

                    docode = dr1.GetValue(0).ToString();
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 = dr1.GetValue(1).ToString().Substring(8, 7);
                        line2 = lpstr;
                        dtline = dr1.GetString(3);
                    }
                    else
                    {
                        tmpStoreBillNo = dr1.GetString(0) + "-" + "(" + dr1.GetValue(1)+")";
                        line1 = tmpStoreBillNo;
                        line2 = lpstr;
                        dtline = dr1.GetString(3);
                        // On DO rows, line4 first holds column 6. A payee of 71 characters or more
                        // replaces it with the payee overflow.
                        line4 = dr1.GetValue(6).ToString();
                    }
                    // A null payee is treated as empty, so it takes the short-payee path.
                    DD = dr1.IsDBNull(2)==true?"":dr1.GetString(2).ToString();
                    if(DD.Length <71)
                    {
                        line3 =string.Format( "\r\n{0,4}{1,-70}","",dr1.GetValue(2).ToString()); 
                    }
                    else
                    {
                        tmplen = DD.Length-70;
                        line3 =string.Format( "\r\n{0,4}{1,-70}","",DD.Substring(0,70)); 
                        line4 =DD.Substring(70,tmplen);
                    }
                      // Eight line breaks, then the configured location and the office location
                      // twice, placed in fixed-width fields.
                      line7 = string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n{0,2}{1,-18}{2,10}{3,-15}{4,17}{5,-15}", "", lpstr, " ", tmpstr, " ", tmpstr);
                    FormatRuppees();
                    _chText.Append(string.Format("\r\n{0,1}{1,-25}", "", line1));
                    _chText.Append(string.Format("\r\n\r\n\r\n{0,35}{1,-15}{2,10}{3,-10}", "", line2, "", dtline));
                    _chText.Append("\r\n");
                    _chText.Append(line3);
                    if (line4.Length > 0)
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,2}{1,-65}", "", line4));
                    }
                    else
                    {
                        line4 = "\r\n\r\n";
                        _chText.Append(line4);
                    }
                    if (line6 == "")
                    {
                        line5 = line5 + " Only";
                        _chText.Append(string.Format("\r\n\r\n{0,5}{1,-40}", "", line5));
                    }
                    else
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,5}{1,-40}", "", line5));
                        line6 = line6 + " Only";
                    }
                    amt = dr1.GetValue(4).ToString();
                    if (line6 == "")
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,56}{1,-16}", "", amt + "/-"));
                    }
                    else
                    {
                        // With two words lines, line6 sits in a 54-column field ahead of the
                        // amount.
                        _chText.Append(string.Format("\r\n\r\n{0,2}{1,-54}{2,-16}", "", line6, amt + "/-"));
                    }
                    if (whichtable == 1)
                    {
                        cheque.ChequeUpd(token);
                    }
                    else
                        cheque.ChequeDOUpd(docode, Session["TOCode"].ToString());
                    _chText.Append(line7);
                    _chText.Append("\r\n");
                    _chText.Append("\r\n");
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                }
                
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
            finally
            {
                // Disposes dr1 on exit. writePageHead queries again before it reads any further
                // rows.
                if (dr1 != null)
                    dr1.Dispose();
            }
        }

        /// <summary>
        /// Splits the current row's amount in words into line5, line6 and line8 using the same
        /// break rules as printcheque. Callers reset line5 and line6 beforehand, because the line6
        /// == "" tests that follow rely on it.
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
                // A cut at index 49 would split a word here, so the break moves back to the last
                // earlier space, and line6 takes everything after that space.
                if (amountinwords.Substring(49, 1) != " ")
                {
                    line2pos = spaceposition(amountinwords, 49);
                    line5 = amountinwords.Substring(0, line2pos);
                    int len = line - line2pos;
                    line6 = amountinwords.Substring(line2pos + 1, len - 1);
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
        #region Alert Message Function
        /// <summary>
        /// Error Box
        /// </summary>
        /// <param name="errMessage"></param>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes are swapped for double quotes so the message cannot close the
            // JavaScript string literal early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder alrt = new StringBuilder();
            alrt.Append("<script language='JavaScript'>\n");
            alrt.Append("alert('");
            alrt.Append(errMessage);
            alrt.Append("');");
            alrt.Append("\n </script>");

            // Registered under the key "change". ASP.NET does not add a second script with the
            // same type and key in one request.
            ClientScript.RegisterStartupScript(this.GetType(), "change", alrt.ToString());

        }

		#endregion 
    }
}
