/*
 * Builds a fixed-width, page-broken text extract of fund amounts and writes it, wrapped in html
 * and pre tags, to a file on the server's disk; the view button only redirects the browser.
 * btnPrint_Click walks the rows of GetFund1 in order. It prints a heading for each sub account and
 * each major head, three amount lines for each lcode, and description/amount items two to a line.
 * It calls PrintSubTotal, PrintTotal and PrintGrantTotal when a group changes and at the end. All
 * output goes through the shared writer field, and lineCount is checked by pageejectcheck, which
 * breaks the page after 55 lines and reprints the heading through PrintColHead. Group changes are
 * found by comparing each row's codes with the o-prefixed fields, which hold the previous row's
 * values and start as blank-padded strings meaning no row seen yet.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using System.IO;
namespace bravoDor.WebUI.Reports
{
    /// <summary>
    /// Holds the state for one report run: the writer, the line and page counters, and the previous
    /// row's codes. ASP.NET creates a new page instance for each request, so these start from their
    /// initial values on every click.
    /// </summary>
    public class Funds1 : System.Web.UI.Page
    {
        protected Button btnPrint;
        protected Button btnView;
        protected TextBox txtrptdate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblrptdate;

        /// <summary>
        /// Business object that supplies every DataTable used by the report, the per-row lookups
        /// and all three levels of totals.
        /// </summary>
        rptFunds1BZ rptFund1 = new rptFunds1BZ();
        /// <summary>
        /// Two-space gap placed between columns throughout the layout.
        /// </summary>
        string spaceChar = "  ";
        /// <summary>
        /// Current row's lcode; olcode holds the previous row's, and a difference between them
        /// starts a new three-line block.
        /// </summary>
        string clcode = "       ";
        /// <summary>
        /// Starts as seven blanks, so the first row's lcode differs from it and opens a block.
        /// </summary>
        public string olcode = "       ";
        /// <summary>
        /// Previous row's major head; fifteen blanks means no head is open yet, and the major-head
        /// test in btnPrint_Click skips that case.
        /// </summary>
        public string omhcode = "               ";
        string oamt = "0";
        string camt = "0";
        string cmhcode = "               ";
        /// <summary>
        /// Three blanks marks "no row processed yet"; the first-row branch in btnPrint_Click tests
        /// for exactly this value.
        /// </summary>
        public string osano = "   ";
        string csano = "   ";
        /// <summary>
        /// Width of the rule lines: "-".PadLeft(132, '-') produces 132 dashes.
        /// </summary>
        int lineLength = 132;
        /// <summary>
        /// Incremented once per fund row and printed at the end as the voucher count, so it counts
        /// rows, not distinct voucher numbers.
        /// </summary>
        int  voucherno;
        /// <summary>
        /// Lines written on the current page, compared with 55 to decide a page break.
        /// </summary>
        long lineCount;
        StreamWriter writer;
        /// <summary>
        /// Page number printed in the heading; PrintColHead increments it before printing.
        /// </summary>
        long pageNo;
        /// <summary>
        /// Position of the next description/amount item within the current lcode block: odd values
        /// start a line at column 50, even values finish it. It is reset to 1 for each new lcode.
        /// The total methods declare their own local dum, so they leave this one unchanged.
        /// </summary>
        int dum = 1; 
        
        #region Page Event Handler
        /// <summary>
        /// Method for to declare page  Loading process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Method for to declare Init process
        /// </summary>
        /// <param name="e"></param>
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
        #endregion
        #region Method to print Funds in Text
        /// <summary>
        /// Method for to Generare funds1.html page 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPrint_Click(object sender, EventArgs e)
        {
            try 
            {
                // Fixed path on the server's drive; the StreamWriter replaces any existing file,
                // and a failure to open it goes to the catch below.
                writer = new StreamWriter("c:\\temp1\\funds.html");
                DataTable dt;
                DataTable dt1;
                DataRow dr;
                DataRow dr1;
                string total;
                // Grouping compares each row only with the row before it, so rows of one sano,
                // mhcode and lcode print as one group only when they are adjacent in this table.
                DataTable dt3 = rptFund1.GetFund1();
                writer.WriteLine("<html><pre>");
                // The html line and this seconds/milliseconds stamp are the two lines counted by
                // the next assignment.
                writer.WriteLine(DateTime.Now.Second + " " + DateTime.Now.Millisecond);
                lineCount = 2;
                PrintColHead();
                foreach (DataRow dr2 in dt3.Rows)
                {
                    voucherno++;
                    if (lineCount > 55)
                    {
                        lineCount = 1;
                        pageejectcheck();
                    }
                    // Current row's codes; they are compared with the o-prefixed previous values
                    // below and copied into them at the end of the iteration.
                    clcode = dr2["lcode"].ToString();
                    cmhcode = dr2["mhcode"].ToString();
                    csano = dr2["sano"].ToString();
                    camt = dr2["amt"].ToString();

                    // Only true before any row has set osano, so the first sub account gets its
                    // heading without any preceding totals.
                    if ((osano.CompareTo("   ") == 0))
                    {
                        writer.WriteLine("Sub Account No.:" + csano);
                        writer.WriteLine(cmhcode.PadLeft(50, ' ')+spaceChar+dr2["saname"]);
                        lineCount = lineCount + 2;
                        pageejectcheck();
                    }
                    // Sub account changed: the o-values still describe the previous row, so that
                    // row's major head and sub account are closed with their totals before the new
                    // heading is printed.
                    if ((osano.CompareTo("   ") != 0) && (csano != osano))
                    {
                        PrintSubTotal(osano, omhcode);
                        PrintTotal(osano);
                        writer.WriteLine("Sub Account No.:" + spaceChar+ csano);
                        writer.WriteLine(cmhcode.PadLeft(50, ' ')+spaceChar+dr2["saname"]);
                        lineCount = lineCount + 2;
                        pageejectcheck();
                        // Blanking the previous head stops the major-head test below from also
                        // firing for this row, which would print a second MH total and a duplicate
                        // heading.
                        omhcode = "               ";
                    }
                    // Major head changed within the same sub account: print the finished head's
                    // total, then the new head's line.
                    if ((omhcode.CompareTo("               ") != 0) && (cmhcode != omhcode))
                    {
                        PrintSubTotal(osano,omhcode);
                        writer.WriteLine(cmhcode.PadLeft(50, ' ')+spaceChar+dr2["saname"]);
                        lineCount = lineCount+1;
                    }
                    // Per-row lookups for the current sub account, major head and lcode; Rows[0]
                    // throws when a lookup returns no rows, which ends the report through the
                    // catch.
                    dt = rptFund1.GetFundsLcode(csano, cmhcode, clcode);
                    dt1 = rptFund1.GetDeduction(csano, cmhcode, clcode);
                    dr = dt.Rows[0];
                    dr1 = dt1.Rows[0];
                    // Number of items in this lcode block as text. "1" selects the single-item
                    // path below, and the value is later parsed with Convert.ToInt16 to close an
                    // odd last line.
                    total = dr["total"].ToString();

                    // First row of a new lcode: print the three amount lines, then this row's
                    // description/amount item.
                    if (clcode != olcode)
                    {
                        dum = 1;
                        // First line layout: 7+2 for lcode, 20+2 for the officer name and 9+2 for
                        // gross come to 42 characters. The 8-wide a01 field then ends at column
                        // 50, and lines two and three pad their first field to 50 to line up under
                        // it.
                        writer.Write((dr2["lcode"].ToString()).PadRight(7,' ')+spaceChar);
                        writer.Write((dr2["doname"].ToString()).PadRight(20,' ')+spaceChar);

                        // When gross1 is the string "0", the gross column shows this block's
                        // deduction amount instead.
                        if (dr2["gross1"].ToString() == "0")
                        {
                            writer.Write((dr1["deduction"].ToString()).PadLeft(9,' ')+spaceChar);
                        }
                        else
                        {
                            writer.Write((dr2["gross1"].ToString()).PadLeft(9,' ')+spaceChar);
                        }
                        writer.Write((dr2["a01"].ToString()).PadLeft(8,' '));
                        writer.Write((dr2["a02"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a03"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a04"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a05"].ToString()).PadLeft(9,' '));
                        writer.WriteLine((dr2["or"].ToString()).PadLeft(13,' '));
                        lineCount = lineCount + 1; 
                        pageejectcheck();
                        writer.Write((dr2["a06"].ToString()).PadLeft(50,' '));
                        writer.Write((dr2["a07"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a08"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a09"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a10"].ToString()).PadLeft(9,' '));
                        writer.WriteLine((dr2["fa"].ToString()).PadLeft(13,' '));
                        lineCount = lineCount + 1;
                        pageejectcheck();
                        writer.Write((dr2["a11"].ToString()).PadLeft(50,' '));
                        writer.Write((dr2["a12"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a13"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a14"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["a15"].ToString()).PadLeft(9,' '));
                        writer.Write((dr2["or"].ToString()).PadLeft(13,' '));
                        // Deduction and net amount from the GetDeduction row end the third line,
                        // under the Total and Net headings.
                        writer.WriteLine((dr1["deduction"].ToString()).PadLeft(9,' ')+spaceChar+(dr1["netamt"].ToString()).PadLeft(9,' '));
                        lineCount = lineCount+1;
                        pageejectcheck();
                        // An amt of "0" prints no item on the block's first row, and dum stays 1.
                        if (dr2["amt"].ToString()!= "0")                                                                               
                        {
                            // Single-item block: the item ends its own line.
                            if (total.ToString() == "1")
                            {
                                writer.Write((dr2["descr"].ToString()).PadLeft(50,' ')+spaceChar);
                                writer.WriteLine((dr2["amt"].ToString()).PadRight(9,' '));
                                lineCount = lineCount+1;
                                pageejectcheck();
                            }
                            else//if not the last line print this without newline
                            {
                                // The left-hand item is left open on the line, and dum becomes 2
                                // so the next row of this lcode completes it.
                                writer.Write((dr2["descr"].ToString()).PadLeft(50,' ')+spaceChar);
                                writer.Write((dr2["amt"].ToString()).PadRight(9,' '));
                                dum = dum + 1; 
                                lineCount = lineCount + 1;
                                pageejectcheck();
                            }
                        }
                    }
                    else
                    {
                        // Later rows of the same lcode alternate: an even dum writes the
                        // right-hand item, 15 wide, and ends the line; an odd dum starts a new
                        // line with a left-hand item padded to 50.
                        if (dum % 2 == 0)
                        {
                            writer.Write((dr2["descr"].ToString()).PadLeft(15,' ')+spaceChar);
                            writer.WriteLine((dr2["amt"].ToString()).PadRight(9,' '));
                            lineCount = lineCount + 1;
                            pageejectcheck();
                        }
                        else
                        {
                            writer.Write((dr2["descr"].ToString()).PadLeft(50,' ')+spaceChar);
                            writer.Write((dr2["amt"].ToString()).PadRight(9,' '));
                         }
                            dum = dum + 1;
                    }
                    // The current values become the previous ones for the next row's group tests.
                    olcode = clcode;
                    osano = csano;
                    omhcode = cmhcode;
                    oamt = camt;

                    // Closes a line left open by an odd last item. With total=3: the first row
                    // sets dum to 2, the second writes the right item and sets it to 3, and the
                    // third writes a left item and sets it to 4. Since 3 is odd and equals 4-1, a
                    // newline ends the line. A non-numeric total makes Convert.ToInt16 throw into
                    // the catch.
                    if (((Convert.ToInt16(total) % 2) != 0) && (Convert.ToInt16(total) == (dum - 1)))
                    {
                        writer.WriteLine();
                        lineCount = lineCount  +1;
                        pageejectcheck();
                    }
                    
                }
                if (lineCount > 55)
                {
                    lineCount = 1;
                    pageejectcheck();
                }
                // No group change follows the last row, so its major head and sub account totals
                // are printed here.
                PrintSubTotal(osano,omhcode);
                PrintTotal(osano);

                // The grand totals, the rule lines, the voucher count and the signature line close
                // the report.
                PrintGrantTotal();
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount = lineCount+1;
                writer.WriteLine("Total Number of Vouchers:" + voucherno);
                lineCount = lineCount + 1;
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                lineCount = lineCount + 1;
                pageejectcheck();
                writer.WriteLine();
                writer.WriteLine(("Officer").PadRight(20,' ')+spaceChar+("Supertindent(Input Section)")+spaceChar+("Assistant Pay and Accounts"));
                writer.WriteLine("</pre></html>");
             }
            catch (Exception ex)
            {
                // The error text goes to the response. The file keeps whatever was written before
                // the exception, because finally still closes the writer.
                Response.Write(ex.Message);
            }
            finally
            {
                // writer is null only when the exception happened before the StreamWriter was
                // assigned.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
        #endregion
        #region Page Ejection Method
        /// <summary>
        /// Method for to check the page ejection for the generated report
        /// </summary>
        private void pageejectcheck()
        {
            // Past 55 lines, the page ends with a rule and a form feed (character 12). The count
            // restarts at 0, and PrintColHead then adds its seven heading lines.
            if (lineCount > 55)
            {                
                writer.WriteLine("-".PadLeft(lineLength, '-'));
                writer.Write(Convert.ToChar(12));
                pageNo++;
                lineCount = 0;
                PrintColHead();
              }
        }
        #endregion
        #region Method to Print Grant Total
        /// <summary>
        /// Method for to declare Grant total for the Current Report
        /// </summary>
        private void PrintGrantTotal()
        {
            // dt supplies the grand amount rows, dt1 the description/amount items, and dt2's first
            // row the deduction and net amount. Rows[0] throws on an empty result, which is caught
            // in btnPrint_Click.
            DataTable dt = rptFund1.GetFundsGrant1();
            DataTable dt1 = rptFund1.GetFundsGrant2();
            DataTable dt2 = rptFund1.GetGrantDeduction();
            DataRow dr1 = dt2.Rows[0];
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 1;
            // "GR Total:" is 9 characters, and 23 spaces after it place the 9-wide gross field at
            // the same position as in the MH and Sub totals.
            writer.Write("GR Total:");
            foreach (DataRow dr in dt.Rows)
            {
                writer.Write(" ".PadLeft(23, ' ') + dr["gross"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.Write(dr["a1"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a2"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a3"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a4"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a5"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.WriteLine(dr["cr"].ToString().PadLeft(13, ' '));
                lineCount = lineCount + 1;
                // 9+23+9+2 = 43 characters precede a1 on the first line, so 43 spaces put a6 and
                // a11 under it.
                writer.Write(" ".PadLeft(43, ' ') + dr["a6"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a7"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a8"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a9"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a10"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.WriteLine(dr["fa"].ToString().PadLeft(13, ' '));
                lineCount = lineCount + 1;
                writer.Write(" ".PadLeft(43, ' ') + dr["a11"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a12"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a13"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a14"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a15"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.Write(dr["or"].ToString().PadLeft(13, ' ') + spaceChar);
                writer.WriteLine(dr1["deduction"].ToString().PadLeft(9, ' ') + spaceChar + dr1["netamt"].ToString().PadLeft(9, ' '));
                lineCount = lineCount + 1;
                pageejectcheck();
            }
            // Local dum pairs the items two per line, an odd left item padded to 58 and an even
            // right item padded to 12, without touching the field of the same name.
            int dum = 1;
            foreach (DataRow dr in dt1.Rows)
            {
                if (dum % 2 == 0)// Checks if this is second line 
                {
                    //and if so prints a new line after printing
                    writer.Write((dr["descr"].ToString()).PadLeft(12, ' ') + spaceChar);
                    writer.WriteLine(dr["amt"].ToString().PadRight(8, ' '));
                    lineCount = lineCount + 1;
                    pageejectcheck();
                }
                else
                {
                    writer.Write((dr["descr"].ToString()).PadLeft(58, ' ') + spaceChar);
                    writer.Write(dr["amt"].ToString().PadRight(8, ' ') + spaceChar);
                }
                dum = dum + 1;
            }
            // Ends an unpaired last item's line; when the item count is even, this writes an empty
            // line.
            writer.WriteLine();
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 1;
            pageejectcheck();
        }
        #endregion
        #region Method to Print Total
        /// <summary>
        /// Method for to declare Total for the Current Report
        /// </summary>
        /// <param name="sano"></param>
        private void PrintTotal(string sano)
        {
            DataTable dt = rptFund1.GetTotal1(sano);
            DataTable dt1 = rptFund1.GetTotal2(sano);
            DataTable dt2 = rptFund1.GetSubDeduction(sano);
            DataRow dr3 = dt2.Rows[0];
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 1;
            // "Sub Total:" is 10 characters, so 22 spaces bring gross to the same position as the
            // 9-character labels with 23.
            writer.Write("Sub Total:");
            // Total amounts for one sub account; unlike PrintSubTotal, it checks for a page break
            // only after the third line of each row.
            Boolean chk = false;
            foreach (DataRow dr in dt.Rows)
            {

                writer.Write(" ".PadLeft(22, ' ') + dr["gross"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.Write(dr["a1"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a2"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a3"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a4"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a5"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.WriteLine(dr["cr"].ToString().PadLeft(13, ' ') + spaceChar);
                lineCount = lineCount + 1;
                writer.Write(" ".PadLeft(43, ' ') + dr["a6"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a7"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a8"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a9"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a10"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.WriteLine(dr["fa"].ToString().PadLeft(13, ' ') + spaceChar);
                lineCount = lineCount + 1;
                writer.Write(" ".PadLeft(43, ' ') + dr["a11"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a12"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a13"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a14"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a15"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.Write(dr["or"].ToString().PadLeft(13, ' ') + spaceChar);
                writer.WriteLine(dr3["deduction"].ToString().PadLeft(9, ' ') + spaceChar + dr3["netamt"].ToString().PadLeft(9, ' '));
                lineCount = lineCount + 1;
                pageejectcheck();
            }
            // chk is true when the item loop starts, so the first dt1 row only clears it and is
            // not printed; every later row is printed in pairs.
            chk = true;
            int dum = 1;
            foreach (DataRow dr in dt1.Rows)
            {
                if (chk != true)
                {
                    if (dum % 2 == 0)// Checks if this is second line 
                    {
                        //and if so prints a new line after printing
                        writer.Write((dr["descr"].ToString()).PadLeft(12, ' ') + spaceChar);
                        writer.WriteLine(dr["totamt"].ToString().PadRight(8, ' '));
                        lineCount = lineCount + 1;
                        pageejectcheck();
                    }
                    else
                    {
                        writer.Write((dr["descr"].ToString()).PadLeft(58, ' ') + spaceChar);
                        writer.Write(dr["totamt"].ToString().PadRight(8, ' ') + spaceChar);
                    }
                    dum = dum + 1;
                }
                else
                {
                    chk = false;
                }
            }
            writer.WriteLine();
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 1;
             pageejectcheck();
        }
        #endregion
        #region Method to Print Sub Total
        /// <summary>
        /// Method for to declaration of Subtotal for the given Reports
        /// </summary>
        /// <param name="sano"></param>
        /// <param name="mhcode"></param>
        private void PrintSubTotal(string sano, string mhcode)
        { 
            // Totals for one major head within one sub account, laid out like PrintTotal and
            // checked for a page break after every line.
            DataTable dt = rptFund1.GetSubTotal1(sano, mhcode);
            DataTable dt1 = rptFund1.GetSubTotal2(sano, mhcode);
            DataTable dt2 = rptFund1.GetMHDeduction(sano, mhcode);
            DataRow dr3 = dt2.Rows[0];
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 1;
            writer.Write("MH Total:");
            Boolean chk = false;
            foreach (DataRow dr in dt.Rows)
            {
                
                writer.Write(" ".PadLeft(23, ' ') + dr["gross"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.Write(dr["a1"].ToString().PadLeft(8, ' ') + spaceChar);
                writer.Write(dr["a2"].ToString().PadLeft(6, ' ') + spaceChar);
                writer.Write(dr["a3"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a4"].ToString().PadLeft(7, ' ') + spaceChar);
                writer.Write(dr["a5"].ToString().PadLeft(9, ' ') + spaceChar);
                writer.WriteLine(dr["cr"].ToString().PadLeft(13, ' ') + spaceChar);
                lineCount = lineCount + 1;
                pageejectcheck();

                writer.Write(" ".PadLeft(43,' ') + dr["a6"].ToString().PadLeft(8,' ') + spaceChar);
                writer.Write(dr["a7"].ToString().PadLeft(6,' ') + spaceChar);
                writer.Write(dr["a8"].ToString().PadLeft(7,' ') + spaceChar);
                writer.Write(dr["a9"].ToString().PadLeft(7,' ') + spaceChar);
                writer.Write(dr["a10"].ToString().PadLeft(9,' ') + spaceChar);
                writer.WriteLine(dr["fa"].ToString().PadLeft(13,' ') + spaceChar);
                lineCount = lineCount + 1;
                pageejectcheck();
                writer.Write(" ".PadLeft(43,' ') + dr["a11"].ToString().PadLeft(8,' ') + spaceChar);
                writer.Write(dr["a12"].ToString().PadLeft(6,' ') + spaceChar);
                writer.Write(dr["a13"].ToString().PadLeft(7,' ') + spaceChar);
                writer.Write(dr["a14"].ToString().PadLeft(7,' ') + spaceChar);
                writer.Write(dr["a15"].ToString().PadLeft(9,' ') + spaceChar);
                writer.Write(dr["or"].ToString().PadLeft(13,' ') + spaceChar);                                                    
                writer.WriteLine(dr3["deduction"].ToString().PadLeft(9,' ') + spaceChar + dr3["netamt"].ToString().PadLeft(9,' '));
                lineCount = lineCount+1;
                pageejectcheck();
            }
            // As in PrintTotal, the first dt1 row only resets chk and is skipped; the remaining
            // rows are paired two per line.
            chk = true; 
            int dum = 1;        
            foreach (DataRow dr in dt1.Rows)
            {
                if (chk != true)
                {
                    if (dum % 2 == 0)// Checks if this is second line 
                        //and if so prints a new line after printing
                    {
                        writer.Write((dr["descr"].ToString()).PadLeft(12,' ') + spaceChar);
                        writer.WriteLine(dr["totamt"].ToString().PadRight(8,' '));
                        lineCount = lineCount +1;
                        pageejectcheck();
                    }
                    else
                    {
                        writer.Write((dr["descr"].ToString()).PadLeft(58,' ') + spaceChar);
                        writer.Write(dr["totamt"].ToString().PadRight(8,' ')+spaceChar);
                    }
                    dum = dum+1;
                }
                else
                {
                     chk = false; 
                }
            }
            writer.WriteLine();
            writer.WriteLine("-".PadLeft(lineLength,'-'));
            lineCount = lineCount +1;
            pageejectcheck();
           
        }
        #endregion


        #region Button Events Handler
        /// <summary>
        /// Method for to view Funds1.html page by btnview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnview_Click(object sender, EventArgs e)
        {
            // Sends the browser to a relative URL; it neither writes nor checks any report file.
            Response.Redirect("../Reports/funds.html");
        }
        #endregion
        #region Methods to print Printing columns Header
       /// <summary>
       /// Methods for to print Column Header
       /// </summary>
        private void PrintColHead()
        {
            // Prints seven lines in all (the title, the date label, two rules and three label
            // rows) to match the lineCount increase at the end.
            pageNo = pageNo + 1;
            writer.WriteLine("P.A.O:" + "Funds Extract".PadLeft(45,' ') + "pageNo.".PadLeft(15, ' ') + pageNo);
            writer.WriteLine("Date of Transaction:");
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            // The three label rows name the amount columns in the same order as the three detail
            // lines and total lines.
            writer.WriteLine(" ".PadLeft(45,' ') + ("GPF").PadRight(8,' ') + spaceChar + ("HBA_OSTF").PadRight(8,' ') + spaceChar + ("OCA").PadRight(8,' ') + spaceChar + ("HLA").PadRight(8,' ') + spaceChar + ("FBF").PadRight(8,' ') + spaceChar + ("CR").PadRight(8,' '));
            writer.Write(("Vr.no").PadRight(7,' ') + spaceChar);
            writer.Write(("Drawing Officer").PadRight(25,' ') + spaceChar);
            writer.WriteLine(("Gross").PadLeft(8,' ') + spaceChar + ("HB_FBF").PadRight(8,' ') + spaceChar + ("MA").PadRight(8,' ') + spaceChar + ("PLI").PadRight(8,' ') + spaceChar + ("SPF").PadRight(8,' ') + spaceChar + ("HDFC").PadRight(8,' ') + spaceChar + ("FA(-)").PadRight(8,' ') + spaceChar + ("Total").PadRight(8,' ') + spaceChar + ("Net"));
            writer.WriteLine(" ".PadLeft(45,' ') + ("TWA_ADV").PadRight(8,' ') + spaceChar + ("TPF").PadRight(8,' ') + spaceChar + ("IT").PadRight(8,' ') + spaceChar + ("HR.PWD").PadRight(8,' ') + spaceChar + ("AISPF").PadRight(8,' ') + spaceChar + ("OR").PadRight(8,' ') + spaceChar + ("Deduction")+ spaceChar + ("Amount"));
            writer.WriteLine("-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 7;
        }
        #endregion
    }
}
