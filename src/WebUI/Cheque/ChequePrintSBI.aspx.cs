/*
 * Prints the pending cheques for the treasury code stored in session, in two passes: rows from
 * LineChequePrinting (whichtable 1) and rows from LineChequeDOPrinting (whichtable 2). Page_Load
 * stores the code in TOCode and puts the office type in Session["goffice"]. The Generate click
 * then runs writePageHead, which hands the shared reader dr1 to the PAO or STO layout routine.
 * Those routines append fixed-column text with printer control codes to _chText and mark each
 * cheque as printed in the database. printcheque lays out the same rows into a text file opened by
 * openWriter. State lives in instance fields, so whichtable, dr1 and _chText must be set before
 * any layout routine reads them.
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
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.SystemFrameworks;
using System.IO;
using System.Text;

namespace bravoDor.WebUI.Cheque
{
    public partial class ChequePrintSBI : System.Web.UI.Page
    {
        Int32[] myArray1 = new Int32[20];
        /// <summary>
        /// Data-access object behind every cheque query and status update on this page.
        /// </summary>
        ChequeBZ cheque = new ChequeBZ();
        char space = ' ';
        /// <summary>
        /// Token of the cheque being laid out. The PAO branch of printcheque also reads it after
        /// its loop, when it holds the last cheque's token.
        /// </summary>
        long token;
        string docode;
        string amountinwords;
        string line1, amt, line0;
        /// <summary>
        /// Set by writePageHead: 1 while line cheques are laid out, 2 for the second query. The
        /// layout routines use it to choose reader columns and the status update to call.
        /// </summary>
        int whichtable;
        /// <summary>
        /// j is written by spaceposition and returned from there. line2pos and line3pos hold the
        /// word-wrap break indexes that spaceposition finds.
        /// </summary>
        int line, i, j, line2pos, line3pos;
        string line2;
        string line3;
        string line4;
        string line5;
        string line6;
        string line7;
        string dtline;
        /// <summary>
        /// Reader shared between writePageHead, which opens it, and the layout routines, which read
        /// it to the end.
        /// </summary>
        SqlDataReader dr1;
        SqlDataReader dr2;
        StreamWriter writer;
        /// <summary>
        /// Set by writePageHead to 1 when the line query (chkflg1) or the second query (chkflg2)
        /// returned at least one row. btnGenerate_Click reads them.
        /// </summary>
        protected int  chkflg1, chkflg2;
        /// <summary>
        /// Set true by writePageHead when a query has rows. openWriter creates the file only while
        /// it is true, and printcheque clears it after the first row.
        /// </summary>
        protected bool flgfilecreation;
        /// <summary>
        /// Holds all cheque text built during one Generate click. writePageHead replaces it with a
        /// new builder, and both passes append to it.
        /// </summary>
        protected StringBuilder _chText;
        EarthBZ earth = new EarthBZ();
        /// <summary>
        /// Filled in Page_Load and passed to CounterStagePrnUpd by the layout routines.
        /// </summary>
        private string TOCode;

        /// <summary>
        /// Runs on every request, including the button postback, so TOCode and Session["goffice"]
        /// are refreshed before btnGenerate_Click runs. If the session has no TOCode, ToString
        /// throws a NullReferenceException, which is caught here and shown in ErrorLabel1.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                TOCode = Session["TOCode"].ToString();
                ErrorLabel1.Visible = false;
                GetPAOSTO();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Stores the first column of the first row from EarthBZ.GetPAOSTO in Session["goffice"]. A
        /// DBNull becomes an empty string, so the office is not "PAO" and the STO layouts are used
        /// later. If no row comes back, the session value is left as it was.
        /// </summary>
        private void GetPAOSTO()
        {
            using (SqlDataReader sqlDataReader = earth.GetPAOSTO(Session["TOCode"].ToString()))
            if (sqlDataReader.Read())
            {
                string gOffice = sqlDataReader.IsDBNull(0) ? "" : sqlDataReader.GetString(0);
                Session["goffice"] = gOffice;
            }
        }
              
        /// <summary>
        /// Builds the cheque text through writePageHead and then decides what to show. Errors,
        /// including the ApplicationException that writePageHead rethrows, are shown in
        /// ErrorLabel1.
        /// </summary>
        protected void btnGenerate_Click(object sender, EventArgs e)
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
                    // The text holds raw control codes and database text, so it is HTML-encoded.
                    // The <pre> block keeps the space padding that places each field in its
                    // column.
                    lblChequetext.Text = "<pre>" + HttpUtility.HtmlEncode(_chText.ToString()) + "".PadRight(4, ' ') + "</pre>";
                    lblChequetext.Font.Size = 12;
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
        
        /// <summary>
        /// Opens the output file for printcheque. Line cheques go to Chequeindprint.txt and the
        /// other table to Chequeddoprint.txt. Any existing file is deleted first, and append is
        /// false, so each run starts an empty file. Nothing happens unless flgfilecreation is true.
        /// </summary>
        private void openWriter()
        {
            try
            {
                if (whichtable == 1 && flgfilecreation == true)
                {
                    if (File.Exists("c:\\temp1\\Chequeindprint.txt"))
                    {
                        File.Delete("c:\\temp1\\Chequeindprint.txt");
                    }
                    writer = new StreamWriter("C:\\temp1\\Chequeindprint.txt", false);
                }
                if (whichtable != 1 && flgfilecreation == true)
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
                // On failure the writer is closed and the message shown, and the exception is not
                // passed on to printcheque.
                closeWriter();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
              }
        }

        private void closeWriter()
        {
            writer.Close();
        }
        /// <summary>
        /// Returns "(R)" when GetChequeRevalidation finds a row for the token, cheque number,
        /// office code and treasury code. In that case it first calls ChequeRevalidationUpd once.
        /// Otherwise it returns "". Callers append the result to the cheque's header line.
        /// </summary>
        private string ChequeRevalidation(long TokenNo, string ChequeNo, string DOCode, string TOCode)
        {
            string ReVal = "";
            SqlDataReader dr1 = null;
            // The local dr1 hides the shared field, so the reader the caller is walking is not
            // replaced. The using block disposes this reader on both return paths.
            using (dr1=cheque.GetChequeRevalidation(TokenNo,ChequeNo,DOCode,TOCode))
            if (dr1.Read())
            {
                cheque.ChequeRevalidationUpd(TokenNo, ChequeNo, DOCode, TOCode);
                ReVal = "(R)";
                return ReVal;
            }
            return  ReVal;
        }

        /// <summary>
        /// Builds the full cheque text in two passes, both laid out by the PAO or STO routine. Pass
        /// one takes the line-cheque rows; pass two first moves the tokens from GetChequeDoTokenNo
        /// to counter stage 8 and then takes the rows from LineChequeDOPrinting. It sets chkflg1
        /// and chkflg2 for the click handler. Any failure is rethrown as an ApplicationException
        /// that keeps only the message.
        /// </summary>
        private void writePageHead()
        {
           try
            {
                whichtable=1;
                _chText = new StringBuilder();
                string toCode= Session["TOCode"].ToString();
                // This first Read only checks for rows. Because it uses up the first row, the
                // reader is disposed and the query run again, so the layout routine starts from
                // row one.
                dr1 = cheque.LineChequePrinting(toCode);
                if (dr1.Read())
                {
                    flgfilecreation = true;
                    dr1.Dispose();
                    dr1 = cheque.LineChequePrinting(toCode);
                    // ToUpper makes this check case-insensitive. printcheque compares the session
                    // value as it stands.
                    if (Session["goffice"].ToString().ToUpper() == "PAO")
                    {
                        ChequePrinting4PAO();
                    }
                    else
                    {
                        ChequePrinting4STO();
                    }
                    // Set to 1 once rows existed, even if the layout routine caught an error part
                    // way and showed it in ErrorLabel1.
                    chkflg1 = 1;
                }
                else
                {
                    chkflg1 = 0;
                }
                // Switches the layout routines to the second table's columns. It must be set
                // before the second reader is handed over.
                whichtable=2;
                dr2 = cheque.GetChequeDoTokenNo(Session["TOCode"].ToString());
                // Each token from GetChequeDoTokenNo is moved to stage 8 under the session user.
                // This happens before the second query's cheques are laid out.
                while (dr2.Read())
                {
                    token = Convert.ToInt64(dr2.GetValue(0));
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), toCode);
                }
                // Disposes the first reader before dr1 is pointed at the second query.
                dr1.Dispose();
                dr1 = cheque.LineChequeDOPrinting(Session["TOCode"].ToString());
                if (dr1.Read())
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
           }
           catch (Exception ex)
           {
                throw new ApplicationException(ex.Message);
           }
           finally
           {
               // Disposes both shared readers on success and on failure. The layout routines may
               // already have read them to the end.
               if (dr1 != null)
                   dr1.Dispose();
               if (dr2 != null)
                   dr2.Dispose();
           }
            
        }
        /// <summary>
        /// Returns the index of the last space at or before lastind. For "One Lakh Twenty" with
        /// lastind 10, spaces sit at 3 and 8, so it returns 8. The result lives in the field j, so
        /// if the range holds no space the value from an earlier call is returned, or 0 on a new
        /// page instance.
        /// </summary>
        private int spaceposition(string inwords, int lastind)
        {
            for (int k = 0; k <= lastind; k++)
                if (inwords.Substring(k, 1) == " ")
                    j = k;
            return j;
        }

        /// <summary>
        /// Converts a whole amount to words through Amount2Words. The wrapping code below splits
        /// this text into print lines.
        /// </summary>
        public string Getinwords(long amt)
        {
            Amount2Words amt2w = new Amount2Words();
            return amt2w.amt2Word(amt);

        }

        /// <summary>
        /// Writes the rows in dr1 to the text file from openWriter instead of _chText. It uses one
        /// layout for a "PAO" office and another for the rest, and updates each cheque's status as
        /// it goes. The caller must set dr1, whichtable and flgfilecreation first. Errors are
        /// rethrown as ApplicationException, and dr1 is disposed at the end.
        /// </summary>
        public void printcheque()
        {
            try
            {
                if (Session["goffice"].ToString() == "PAO")
                {
                    while (dr1.Read())
                    {
                        line1 = ""; line2 = ""; line3 = "";
                        // openWriter creates the file only on the first row. flgfilecreation is
                        // cleared right after, so later rows append to the same writer.
                        openWriter();
                        flgfilecreation = false;
                        docode = dr1.GetValue(0).ToString();

                        if (whichtable == 1)
                        {
                            token = Convert.ToInt64(dr1.GetValue(1));
                            // Header: office code, "/", seven characters from index 8 of the
                            // token's text, the "(R)" mark, nine spaces and column 3. The
                            // Substring needs a token text of at least 15 characters, or it throws
                            // ArgumentOutOfRangeException.
                            line1 = dr1.GetString(0) + "/" + dr1.GetValue(1).ToString().Substring(8, 7)+ ChequeRevalidation(token,dr1.GetString(6),dr1.GetString(0),Session["TOCode"].ToString()) + "         " + dr1.GetString(3);
                        }
                        else
                        {
                            line1 = dr1.GetString(0) + "/NOT:" + dr1.GetValue(1).ToString()+ ChequeRevalidation(0,dr1.GetString(7),dr1.GetString(0),Session["TOCode"].ToString()) + "         " + dr1.GetString(3);
                        }

                        amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
                        line = amountinwords.Length;
                        // Wraps the amount in words at about 50 characters. Up to 50 characters
                        // stays on line2. Up to 100 characters splits into line2 and line3. Longer
                        // text also gets a break near index 99.
                        if (line <= 50)
                        {
                            line2 = amountinwords;
                        }
                        else
                            if ((line > 50) && (line <= 100))
                            {
                                // Index 49 exists because the text is longer than 50. If it is not
                                // a space, the break moves back to the last space at or before 49.
                                // Example: length 70 with that space at 44 gives line2 =
                                // characters 0–43 and line3 = characters 45–69 (length 70-44-1 =
                                // 25).
                                if (amountinwords.Substring(49, 1) != " ")
                                {
                                    line2pos = spaceposition(amountinwords, 49);
                                    line2 = amountinwords.Substring(0, line2pos);
                                    int x = line - line2pos;
                                    line3 = amountinwords.Substring(line2pos + 1, x - 1);
                                }
                                else
                                {
                                    line2 = amountinwords.Substring(0, 49);
                                    line3 = amountinwords.Substring(50, (amountinwords.Length) - 50);
                                }
                            }
                            else // more than 100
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
                                line4 = amountinwords.Substring(line3pos + 1, (amountinwords.Length) - line3pos - 1);
                            }

                        // PadLeft to 37 + length adds exactly 37 leading spaces, whatever the
                        // header's length.
                        writer.WriteLine(line1.PadLeft(37 + line1.Length, space));
                        if (whichtable == 1)
                        {
                            // Line cheques: blank line, payee, then three blank lines. ChequeUpd
                            // then marks the token as printed.
                            writer.WriteLine();
                            writer.WriteLine(dr1.GetString(2)); //payee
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
                            // Written without a line end; the WriteLine after the branch finishes
                            // this line.
                            writer.Write("\t"+ dr1.GetString(6).ToString());
                        }
                        writer.WriteLine();

                        // A control sequence from AppGlobal.GetCtrl followed by 'E' comes before
                        // the words. The two-line branch below ends with the same sequence plus
                        // 'F'.
                        writer.Write(AppGlobal.GetCtrl());
                        writer.Write('E');

                            // "only" is appended to whichever words line is printed last.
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

                        // On a single words line the amount follows 52 spaces. In the two-line
                        // case the padding is shortened by line3's length, so line3 plus padding
                        // is again 52 characters and the amount starts in the same column.
                        // Example: line3 of 20 characters and amount "1500" gives 32 spaces of
                        // padding.
                        if (line3 == "")
                        {
                            writer.WriteLine();
                            writer.WriteLine(amt.PadLeft(52 + amt.Length, space) + "/-");
                        }
                        else
                        {
                            writer.WriteLine();
                            writer.WriteLine(line3 + amt.PadLeft(52 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F');
                        }

                        // Thirteen blank lines feed the paper to the next cheque.
                        for (i = 0; i < 13; i++)
                        {
                            writer.WriteLine();
                        }
                    }
                    // Runs once after the loop, so only the last token read is moved to stage 8
                    // here.
                    cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);

                }
                else
                {
                    // True only for the first cheque, which gets two leading blank lines; later
                    // cheques get one.
                    bool flgIdent = true;
                    while (dr1.Read())
                    {
                        line0 = ""; line1 = ""; line2 = ""; line3 = "";
                        openWriter();
                        // A session office location longer than six characters loses its first
                        // six. "ABCDEFGHI" becomes "GHI".
                        string Office = Session["gOfficeloc"].ToString().Trim();
                        if (Office.Length > 6)
                        {
                            Office = Office.Substring(6);
                        }
                        flgfilecreation = false;
                        docode = dr1.GetValue(0).ToString();

                        if (whichtable == 1)
                        {
                            token = Convert.ToInt64(dr1.GetValue(1));
                            // line0 ends in "\n", and WriteLine adds its own line end, so an extra
                            // line break follows it. For the other table the header is built from
                            // office code, "-(", column 1 and "T)".
                            line0 = "   " + dr1.GetValue(1).ToString().Substring(8, 7) + ChequeRevalidation(token, dr1.GetString(6), dr1.GetString(0), Session["TOCode"].ToString()) + @"" + "\n";
                            line1 = "   " + Office + "\t\t       " + dr1.GetString(3);
                        }
                        else
                        {
                            line0 = "   " + dr1.GetString(0) + "-(" + dr1.GetValue(1) + "T)" + ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString()) + @"" + "\n";
                            line1 = "   " + Office + "\t\t       " + dr1.GetString(3);

                        }

                        amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
                        line = amountinwords.Length;
                        if (line <= 50)
                        {
                            line2 = amountinwords;
                        }
                        else
                            if ((line > 50) && (line <= 100))
                            {
                                if (amountinwords.Substring(49, 1) != " ")
                                {
                                    line2pos = spaceposition(amountinwords, 49);
                                    line2 = amountinwords.Substring(0, line2pos);
                                    int x = line - line2pos;
                                    line3 = amountinwords.Substring(line2pos + 1, x - 1);
                                }
                                else
                                {
                                    line2 = amountinwords.Substring(0, 49);
                                    line3 = amountinwords.Substring(50, (amountinwords.Length) - 50);
                                }
                            }
                            else // more than 100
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
                                line4 = amountinwords.Substring(line3pos + 1, (amountinwords.Length) - line3pos - 1);
                            }
                       
                        if (whichtable == 1)
                        {
                            if (flgIdent)
                            {
                                writer.WriteLine(); ;
                                writer.WriteLine();
                                flgIdent = false;
                            }
                            else
                            {
                                writer.WriteLine();
                            }
                        }
                        if (whichtable != 1)
                        {
                            if (flgIdent)
                            {
                                writer.WriteLine();
                                writer.WriteLine();
                                flgIdent = false;
                            }
                            else
                            {
                                writer.WriteLine();
                            }
                        }

                        writer.WriteLine();
                        writer.WriteLine(line0);
                        writer.WriteLine();

                        // Adds exactly 32 leading spaces in front of the office and column-3 line.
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
                            // Line cheques get an extra blank line before the words. Each words
                            // line starts with a tab.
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
                                writer.WriteLine( "\t" +  line2);
                                line3 = line3 + "only";

                            }

                        amt = dr1.GetValue(4).ToString();

                        // One words line: two spaces and 56 pad spaces put the amount after 58
                        // characters. With two lines, line3's length is taken off the padding, so
                        // the amount column does not depend on line3's length.
                        if (line3 == "")
                        {
                            writer.WriteLine( "  " + amt.PadLeft(56 + amt.Length, space) + "/-");
                        }
                        else
                        {
                                writer.WriteLine();
                            writer.WriteLine(@"" + "" + "   " + line3 + "   " + amt.PadLeft(53 + amt.Length - line3.Length, space) + "/-" + AppGlobal.GetCtrl() + 'F' + "");
                        }

                        for (i = 0; i < 13; i++)
                        {
                        }
                            // The six blank lines and a line holding one space end each cheque.
                            writer.WriteLine();
                            writer.WriteLine();
                            writer.WriteLine();
                            writer.WriteLine();
                            writer.WriteLine();
                            writer.WriteLine();
                            string spc = " ";
                            writer.WriteLine(spc); 
                        // Here each cheque's token is moved to stage 8 inside the loop, unlike the
                        // PAO branch above.
                        cheque.CounterStagePrnUpd(token, 8, Session["userid"].ToString(), TOCode);
                    }

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr1 != null)
                    dr1.Dispose();
            }
        }

        /// <summary>
        /// Lays out one cheque per dr1 row into _chText for a PAO office. Each cheque gets a
        /// header, date, payee, amount in words, amount and the token digits. ChequeUpd or
        /// ChequeDOUpd then marks it printed, and CounterStagePrnUpd moves it to stage 8. An
        /// exception stops the loop, leaving earlier rows updated, and is only shown in
        /// ErrorLabel1, not rethrown.
        /// </summary>
        private void ChequePrinting4PAO()
        {
            try
            {
                string payeeName="";
                while (dr1.Read())
                {
                    line1 = ""; line2 = ""; line3 = "";
                    line4 = ""; line5 = ""; line6 = ""; line7 = "";
                    dtline = "";
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 = "";
                    }
                    else
                    {
                        // Second-table rows print "code-(column 1)" plus the revalidation mark as
                        // the header, and take their token from column 6. Line-cheque rows have an
                        // empty header.
                        payeeName = dr1.GetString(0) + "-(" + dr1.GetValue(1) + ")";
                        docode = dr1.GetValue(0).ToString();
                        token = Convert.ToInt64(dr1.GetValue(6));
                        line1 = " " + payeeName + ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString());
                    }
                    // The format below takes characters 0–1, 3–4 and 6–9 and puts "/" between the
                    // groups. So "ab-cd-efgh" prints as "ab/cd/efgh". Text shorter than 10
                    // characters throws and ends the loop.
                    dtline = dr1.GetString(3);
                    string pyeNm = dr1.GetString(2).ToString();
                    // A payee of up to 70 characters is printed whole after 4 spaces. A longer one
                    // is cut to its first 70 characters after 5 spaces. Either way it is wrapped
                    // in the report utility's condensed-on and condensed-off codes after two blank
                    // lines.
                    if (pyeNm.Length <= 70)
                    {
                        line3 = clsReportUtil.Condensed() + string.Format("\r\n\r\n{0,4}{1,-58}", "", dr1.GetValue(2).ToString()) + clsReportUtil.CondensedOff();
                    }
                    else
                    {
                        line3 = clsReportUtil.Condensed() + string.Format("\r\n\r\n{0,5}{1,-40}", "", pyeNm.Substring(0, 70)) + clsReportUtil.CondensedOff();

                    }
                   
                    // Fills line5 with the amount in words from column 4 before it is written
                    // below.
                    FormatRuppees();
                    // Header at column 33, then the header text padded to at least 10 characters,
                    // then the eight date digits.
                    _chText .Append(string.Format("\r\n{0,33}{1,-10}{2,-1}{3,-1}/{4,-1}{5,-1}/{6,-1}{7,-1}{8,-1}{9,-1}", "", line1,
                        dtline.Substring(0, 1), dtline.Substring(1, 1), dtline.Substring(3, 1), dtline.Substring(4, 1),
                        dtline.Substring(6, 1), dtline.Substring(7, 1), dtline.Substring(8, 1), dtline.Substring(9, 1)));
                    _chText.ToString();
                    _chText.Append(line3);
                    // " Only" is added to line5. Up to 120 characters it prints condensed after 9
                    // spaces. Longer text prints uncondensed: the first 65 characters after 15
                    // spaces, then the rest after 10.
                    if (line6 == "")
                    {
                        line5 =  line5 + " Only";
                        if (line5.Length <= 120)
                        {
                            _chText.Append(string.Format("\r\n\r\n{0,9}{1,-30}", ""
                                 , clsReportUtil.Condensed() + line5 + clsReportUtil.CondensedOff()));
                        }
                        else
                        {
                            _chText.Append(string.Format("\r\n\r\n{0,15}{1,-30}", "",line5.Substring(0, 65)));
                            _chText.Append(string.Format("\r\n\r\n{0,10}{1,-30}", "", line5.Substring(65, line5.Length - 65)));
                        }
                    }
                    amt = dr1.GetValue(4).ToString();
                    // Stars fill the amount to 13 characters. Example: "25000" has 5 characters,
                    // so 8 stars give "********25000/-". An amount of 13 characters or more gets
                    // no stars.
                    long value = 13;
                    long lenOfAmtStr = amt.Length;
                    string fillStar = ""; 
                    for (int repValue = 1; repValue <= (value-lenOfAmtStr); repValue++)
                    {
                        fillStar += "*";
                    }
                    // The amount field starts after 58 spaces.
                    if (line6.TrimEnd() == "")
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,58}{1,-16}", "",
                            fillStar + amt + "/-"));
                        _chText.ToString();
                    }
                    else
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,60}{1,-52}{2,-16}", "", line6, amt + "/-" + AppGlobal.GetCtrl() + 'F'));
                    }
                    // Eight line breaks, then the seven token characters from index 8,
                    // right-aligned in width 8 after 22 spaces.
                    _chText.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n", ""));
                    _chText.Append(string.Format("{0,22}{1,8}", "", token.ToString().Substring(8, 7)));
                    for (i = 0; i < 13; i++)
                    {
                    }
                    _chText.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
                    // Line cheques are marked by token, other rows by office code and treasury
                    // code.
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
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Same flow as ChequePrinting4PAO with STO column offsets. The header starts at 40, the
        /// payee at 10 in both cases, single-line words at 12, the amount at 74 without star fill,
        /// and the token digits after 30 spaces. Errors are handled the same way: shown in
        /// ErrorLabel1, not rethrown.
        /// </summary>
        private void ChequePrinting4STO()
        {
            try
            {
                string payeeName = "";
                while (dr1.Read())
                {
                    line1 = ""; line2 = ""; line3 = "";
                    line4 = ""; line5 = ""; line6 = ""; line7 = "";
                    dtline = "";
                    if (whichtable == 1)
                    {
                        token = Convert.ToInt64(dr1.GetValue(1));
                        line1 = "";
                    }
                    else
                    {
                        payeeName = dr1.GetString(0) + "-(" + dr1.GetValue(1) + ")";
                        docode = dr1.GetValue(0).ToString();
                        token = Convert.ToInt64(dr1.GetValue(6));
                        line1 = " " + payeeName + ChequeRevalidation(0, dr1.GetString(7), dr1.GetString(0), Session["TOCode"].ToString());
                    }
                    dtline = dr1.GetString(3);
                    string pyeNm = dr1.GetString(2).ToString();
                    if (pyeNm.Length <= 70)
                    {
                        line3 = clsReportUtil.Condensed() + string.Format("\r\n\r\n{0,10}{1,-58}", "", dr1.GetValue(2).ToString()) + clsReportUtil.CondensedOff();
                    }
                    else
                    {
                        line3 = clsReportUtil.Condensed() + string.Format("\r\n\r\n{0,10}{1,-40}", "", pyeNm.Substring(0, 70)) + clsReportUtil.CondensedOff();

                    }

                    FormatRuppees();
                    _chText.Append(string.Format("\r\n{0,40}{1,-10}{2,-1}{3,-1}/{4,-1}{5,-1}/{6,-1}{7,-1}{8,-1}{9,-1}", "", line1,
                        dtline.Substring(0, 1), dtline.Substring(1, 1), dtline.Substring(3, 1), dtline.Substring(4, 1),
                        dtline.Substring(6, 1), dtline.Substring(7, 1), dtline.Substring(8, 1), dtline.Substring(9, 1)));
                    _chText.ToString();
                    _chText.Append(line3);
                    if (line6 == "")
                    {
                        line5 = line5 + " Only";
                        if (line5.Length <= 120)
                        {
                            _chText.Append(string.Format("\r\n\r\n{0,12}{1,-30}", ""
                                 , clsReportUtil.Condensed() + line5 + clsReportUtil.CondensedOff()));
                        }
                        else
                        {
                            _chText.Append(string.Format("\r\n\r\n{0,15}{1,-30}", "", line5.Substring(0, 65)));
                            _chText.Append(string.Format("\r\n\r\n{0,10}{1,-30}", "", line5.Substring(65, line5.Length - 65)));
                        }
                    }
                    amt = dr1.GetValue(4).ToString();
                    if (line6.TrimEnd() == "")
                    {
                        _chText.Append(string.Format("\r\n\r\n{0,74}{1,-16}", "",
                           amt + "/-"));
                        _chText.ToString();
                    }
                    else
                    {

                        _chText.Append(string.Format("\r\n\r\n{0,60}{1,-52}{2,-16}", "", line6, amt + "/-" + AppGlobal.GetCtrl() + 'F'));
                    }
                    _chText.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n", ""));
                    _chText.Append(string.Format("{0,30}{1,8}", "", token.ToString().Substring(8, 7)));
                    for (i = 0; i < 13; i++)
                    {
                    }
                    _chText.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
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
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// This fills line5 with the whole amount in words; the callers split a line5 longer than
        /// 120 characters in two. For texts over 80 characters line5 is first cut at the last
        /// space at or before index 80, and the rest is added after it at the end.
        /// </summary>
        private void FormatRuppees()
        {
            // Sets amountinwords, line, line2pos and line3pos as fields, so it overwrites the wrap
            // positions printcheque uses. It must run after dr1 is placed on a row.
            amountinwords = Getinwords(Convert.ToInt64(dr1.GetValue(4)));
            line = amountinwords.Length;
            if (line <= 80)
            {
                line5 = amountinwords;
            }
            else if ((line > 80) && (line <= 100))
            {
                // Example: for 90 characters with the last space before index 80 at 75, line5 is
                // first characters 0–74.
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
                // Index 80 exists because this branch is reached only for text longer than 80
                // characters.
                if (amountinwords.Substring(80, 1) != " ") // line2pos is the ending position of the ruppee message
                {
                    line2pos = spaceposition(amountinwords, 80);
                    line5 = amountinwords.Substring(0, line2pos);
                }
                else
                {
                    line5 = amountinwords.Substring(0, 80);
                    line2pos = 80;
                }
                // Reached only for text longer than 100 characters, so index 99 is in range.
                if (amountinwords.Substring(99, 1) != " ")
                {
                    line3pos = spaceposition(amountinwords, 99);
                }
                else
                {
                    line3pos = 99;
                }
            }
            // The remainder starts at line5.Length, so prefix and remainder join back into
            // amountinwords exactly. Example: a 90-character text cut at 75 gives characters 0–74
            // plus 75–89.
            line5 += amountinwords.Substring(line5.Length);
        }

        /// <summary>
        /// Shows a browser alert with the message when the page loads.
        /// </summary>
        private void ErrorAlert(String errMessage)
        {
            // A single quote would close the JavaScript string literal, so it is swapped for a
            // double quote.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // The script is registered under the type and the key "change", so a second call in
            // the same request adds no second alert.
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
    }
}
