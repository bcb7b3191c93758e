/*
 * Builds a fixed-width text report of funds for one transaction date, saves it as a file under the
 * TextReports folder, and lets the user open that file later. btnGenerate_Click opens the shared
 * StreamWriter, has rptfunds load the data for the reformatted date and the session's TOCode, and
 * then makes two passes over the same rows. The first pass (writePageHead, writedetail,
 * writeGrantdetail) prints voucher lines grouped by sub-account and major head, each group closed
 * by a footer. The second pass (writeabstract, writeGrantabstract) prints one summary block per
 * sub-account. All writers share the writer, the page and line counters, the previous-row keys and
 * the running totals, so they must run in that order. A form feed (char 12) and a fresh header
 * start a new page once the line count passes 66.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Reports
{
    public partial class Funds : System.Web.UI.Page
    {
        /// <summary>
        /// Column separator used between every fixed-width value and header cell.
        /// </summary>
        String pipe = "|";
        char spacechar = ' ';
        /// <summary>
        /// Starts at 1 for the first detail page. btnGenerate_Click sets it to 0 before the
        /// abstract so that the forced page break there makes the abstract's first page number 1.
        /// </summary>
        int pagecount = 1;
        /// <summary>
        /// Lines written on the current page. Each header sets it to 8, each printed line or block
        /// adds to it, and the page-check methods break the page once it exceeds 66.
        /// </summary>
        int linecount;
        /// <summary>
        /// Stays 'Y' until a data row has been processed. writeabstract reads it to skip the footer
        /// for the empty "previous" sub-account on its first row. It is set back to 'Y' before the
        /// abstract pass.
        /// </summary>
        char newpage = 'Y';
        /// <summary>
        /// Width of the detail rules. The abstract rules use linelength - 44, which gives 88
        /// dashes.
        /// </summary>
        int linelength = 132;
        /// <summary>
        /// Keys of the previously processed row: SANO is printed after "Sub Account No.", mhcd is
        /// the major-head code, and lcode is column 2. The group-change tests in writedetail and
        /// writeabstract compare each new row against these values.
        /// </summary>
        string SANO, mhcd, lcode;
        /// <summary>
        /// Created by openWriter and closed by closeWriter in btnGenerate_Click's finally block.
        /// Every write method assumes it is open.
        /// </summary>
        System.IO.StreamWriter writer;
        /// <summary>
        /// Data source for the report. Its getfundsData/getreceiptsData calls load the data, and
        /// its sp_ methods return the SqlDataReaders that the writers consume.
        /// </summary>
        rptFundsBZ rptfunds = new rptFundsBZ();

        /// <summary>
        /// Gross amount of the current row, read from column 4 as a double.
        /// </summary>
        double gpay;
        /// <summary>
        /// Deductions of the current row: column 23, plus column 24 when the row's column 2 value
        /// is 15 or more characters long.
        /// </summary>
        double total;
        /// <summary>
        /// gpay minus total for the current row. writeabstract sets it to 0 for short codes.
        /// </summary>
        double net;

        /// <summary>
        /// Running gross for the current sub-account, printed in the "SA TOTAL" footer and reset
        /// when the sub-account changes.
        /// </summary>
        double sgpay;
        /// <summary>
        /// Running gross for the current major-head group, printed in the "MH TOTAL" footer and
        /// reset after that footer is written.
        /// </summary>
        double mgpay;
        double snet;
        double mnet;
        /// <summary>
        /// Grand totals across all rows, printed by writeGrantdetail. Both passes add to them and
        /// nothing shown resets them, but they are printed only once, between the two passes. Each
        /// request starts from zero because ASP.NET creates a new page object per request.
        /// </summary>
        double tggpay;
        double tgnet;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hides any error shown on an earlier request. The handlers below show the label again
            // when they catch an exception.
            ErrorLabel1.Visible = false;
            try
            {
                // Fills the date only on the first load, so a date the user typed survives
                // postbacks. The fallback is today's date formatted dd/MM/yyyy, the format
                // FormateGivenDate expects.
                if (!Page.IsPostBack)
                {
                    txtdatTr.Text = (Session["TransacitonDate"] != null) ? Session["TransacitonDate"].ToString() : string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now));
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            // openWriter catches its own errors, so if the file cannot be created, writer stays
            // null and nothing is generated.
            openWriter();
            // Also guards closeWriter in the finally block below, which would throw on a null
            // writer.
            if (writer == null)
            {
                return;
            }

            try
            {



                // The date box holds dd/MM/yyyy, and FormateGivenDate swaps it to MM/dd/yyyy for
                // the data layer. Both loads must finish before any reader is opened below. A
                // missing TOCode session value throws here, and the catch reports it.
                rptfunds.getfundsData(FormateGivenDate(txtdatTr.Text), Session["TOCode"].ToString());
                rptfunds.getreceiptsData(FormateGivenDate(txtdatTr.Text), Session["TOCode"].ToString());

                // The detail header must come first: it sets linecount to 8, and the page checks
                // in writedetail count from there.
                writePageHead();

                writedetail();
                writeGrantdetail();
                // Forces the next check to break the page. With linecount 67 (> 66),
                // pageejectcheck1 writes a rule and a form feed, raises pagecount from 0 to 1, and
                // prints the abstract header, so the abstract starts on a new page numbered 1.
                linecount = 67;
                newpage = 'Y';
                pagecount = 0;

                pageejectcheck1();

                writeabstract();
                writeGrantabstract();
                // Final form feed, so the last page is ejected when printed.
                writer.Write((char)12);


                // The writer methods catch their own exceptions and only set ErrorLabel1. This
                // alert is therefore registered whenever no exception reaches this method, even if
                // one of those methods reported an error in the label.
                ErrorAlert("Fund Extract Report is generated successfully...");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Runs on success and on failure, so the file is flushed and released. The early
                // return above ensures writer is not null here.
                closeWriter();
            }

        }

        //********************************************
        //Function to change the Date Format
        //********************************************
        private string FormateGivenDate(string _strDate)
        {
            // Trim is used only for the emptiness test. The substrings are taken from the
            // untrimmed text, so any input shorter than 10 characters throws
            // ArgumentOutOfRangeException, and leading spaces shift the fields. Example:
            // "dd/MM/yyyy" becomes "MM/dd/yyyy" through positions 3–4, 0–1 and 6–9.
            if (_strDate.Trim().Length > 0)
            {
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            }
            else
            {
                // Blank or whitespace-only input yields an empty string instead of throwing.
                return "";
            }
        }

        /// <summary>
        /// Prints the grand-total block at the end of the detail section, in the detail column
        /// layout, followed by the overall miscellaneous fund lines and a closing rule.
        /// </summary>
        void writeGrantdetail()
        {
            string temp = "";
            string temp1 = "";
            string temp2 = "";

            // A 29-character label fills the "Vr. No." (7 + pipe) and "Drawing Officer" (20 +
            // pipe) columns of the detail header, so the next value starts under Gross.
            temp = "Grant Total :".PadRight(29, spacechar);
            // The gross figure comes from tggpay, not from this reader. Reader columns 0–4 and 15
            // fill the first line, 5–9 and 16 the second, and 10–14, 17 and 18 the third.
            SqlDataReader rs = rptfunds.sp_sumnfunds(Session["TOCode"].ToString());

            while (rs.Read())
            {
                // Each value is right-aligned to 10 and followed by a pipe, matching the
                // 11-character subject columns of the header.
                temp = temp + tggpay.ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(0).ToString().PadLeft(10, spacechar) + pipe
                    + rs.GetValue(1).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(2).ToString().PadLeft(10, spacechar) + pipe
                        + rs.GetValue(3).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe;
                temp = temp + rs.GetValue(15).ToString().PadLeft(10, spacechar) + pipe;


                // Padding to 50 aligns this first value with the first subject column on the line
                // above: 29 (label) + 10 (gross) + 1 (pipe) = 40, and the next 10-wide value ends
                // at 50.
                temp1 = temp1 + rs.GetValue(5).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(6).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(7).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(8).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(9).ToString().PadLeft(10, spacechar) + pipe;
                temp1 = temp1 + rs.GetValue(16).ToString().PadLeft(10, spacechar) + pipe;

                temp2 = temp2 + rs.GetValue(10).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(11).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(12).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(13).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(14).ToString().PadLeft(10, spacechar) + pipe;
                temp2 = temp2 + rs.GetValue(17).ToString().PadLeft(10, spacechar) + pipe;
                temp2 = temp2 + rs.GetValue(18).ToString().PadLeft(10, spacechar) + pipe;
                // The grand net goes in the last column, with no trailing pipe, matching the
                // header's final "Net Amount" cell.
                temp2 = temp2 + tgnet.ToString().PadLeft(10, spacechar);

                writer.WriteLine(temp);
                writer.WriteLine(temp1);
                writer.WriteLine(temp2);

                linecount = linecount + 3;

            }

            //Miscellaneous Funds

            SqlDataReader rsfunds = rptfunds.sp_SANO_summiscfunds("", Session["TOCode"].ToString());

            while (rsfunds.Read())
            {
                pageejectcheck();
                // Each miscellaneous line shows column 1 as a name padded to 25, a colon, then
                // column 0 right-aligned to 10. The page check before it reprints the detail
                // header if needed.
                writer.WriteLine("".PadLeft(50, spacechar) + rsfunds[1].ToString().PadRight(25, spacechar) + ":" + rsfunds[0].ToString().PadLeft(10, spacechar));
                linecount = linecount + 1;
            }

            // A full-width rule closes the detail section.
            writer.WriteLine("-".PadLeft(linelength, '-'));
            linecount = linecount + 1;
        }


        /// <summary>
        /// Prints the same grand totals in the abstract layout, which has no gross or net column,
        /// followed by the miscellaneous lines and a closing rule.
        /// </summary>
        void writeGrantabstract()
        {
            string temp = "";
            string temp1 = "";
            string temp2 = "";

            SqlDataReader rs = rptfunds.sp_sumnfunds(Session["TOCode"].ToString());

            while (rs.Read())
            {
                // The 11-character prefix "Grant Tot. " matches the abstract header's "SA. No.
                // |" column, so column 0 lands under the first subject heading.
                temp = "Grant Tot. " + rs.GetValue(0).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(1).ToString().PadLeft(10, spacechar) + pipe
                    + rs.GetValue(2).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(3).ToString().PadLeft(10, spacechar) + pipe
                        + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe;
                temp = temp + rs.GetValue(15).ToString().PadLeft(10, spacechar) + pipe;


                // Padding to 21 (11 for the first column + 10) aligns this value under the first
                // subject column of the line above.
                temp1 = temp1 + rs.GetValue(5).ToString().PadLeft(21, spacechar) + pipe + rs.GetValue(6).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(7).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(8).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(9).ToString().PadLeft(10, spacechar) + pipe;
                temp1 = temp1 + rs.GetValue(16).ToString().PadLeft(10, spacechar) + pipe;

                temp2 = temp2 + rs.GetValue(10).ToString().PadLeft(21, spacechar) + pipe + rs.GetValue(11).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(12).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(13).ToString().PadLeft(10, spacechar) + pipe
                       + rs.GetValue(14).ToString().PadLeft(10, spacechar) + pipe;
                temp2 = temp2 + rs.GetValue(17).ToString().PadLeft(10, spacechar) + pipe;
                temp2 = temp2 + rs.GetValue(18).ToString().PadLeft(10, spacechar) + pipe;
                // The check runs before the three lines are written. If the page already passed 66
                // lines, the block starts on a new abstract page instead of being split across
                // pages.
                pageejectcheck1();
                writer.WriteLine(temp);
                writer.WriteLine(temp1);
                writer.WriteLine(temp2);

                linecount = linecount + 3;

            }

            //Miscellaneous Funds

            SqlDataReader rsfunds = rptfunds.sp_SANO_summiscfunds("", Session["TOCode"].ToString());

            while (rsfunds.Read())
            {
                pageejectcheck1();
                writer.WriteLine("".PadLeft(50, spacechar) + rsfunds[1].ToString().PadRight(25, spacechar) + ":" + rsfunds[0].ToString().PadLeft(10, spacechar));
                linecount = linecount + 1;
            }

            // The 88-dash rule matches the abstract's row width: 11 + 5 × 11 + 11 + 11.
            writer.WriteLine("-".PadLeft(linelength - 44, '-'));
            linecount = linecount + 1;
        }

        //***************************************************
        //Function for creating an empty text file
        //***************************************************
        void openWriter()
        {
            try
            {
                string strFileName = "";
                string strReportName = ReportFileName();
                // A null name means the date text would not form a plain file name. Throwing sends
                // the message to the catch below, which leaves writer null so btnGenerate_Click
                // stops.
                if (strReportName == null)
                {
                    throw new ArgumentException("Invalid transaction date.");
                }
                // Reports are stored in the TextReports folder one level above this page.
                // cmdImport_Click builds the same path to locate the file.
                strFileName = Server.MapPath("../TextReports/") + strReportName;
                if (File.Exists(strFileName))
                {
                    // Any existing report for the same date is replaced, not appended to.
                    File.Delete(strFileName);
                }
                // The second argument false opens the file in overwrite mode.
                writer = new StreamWriter(strFileName, false);
            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
        }

        //***************************************************
        //Function for building the report file name from the date
        //***************************************************
        private string ReportFileName()
        {
            // Slashes in the date become dashes, so "dd/MM/yyyy" yields
            // "fundsextractdd-MM-yyyy.txt". openWriter and cmdImport_Click both use this method,
            // so they agree on the file name.
            string name = "fundsextract" + txtdatTr.Text.Replace("/", "-") + ".txt";
            // Returns null if the name contains any character not allowed in a file name, or if
            // Path.GetFileName would strip a directory part. The name therefore cannot point
            // outside the TextReports folder.
            return (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name != Path.GetFileName(name)) ? null : name;
        }

        //***********************************
        //Function for closing the text file
        //***********************************
        void closeWriter()
        {
            // Flushes buffered text to disk. Only reached after openWriter produced a writer.
            writer.Close();
        }

        //********************************************
        //Function to writing the page heading into the Text File
        //********************************************
        void writeabstracthead()
        {
            // Prints the eight-line abstract page header: title, office, date and page number, and
            // a three-line column caption built from subject names.
            SqlDataReader rs = null;
            try
            {

                string[] subname = new string[16];
                string rptDesc = "Funds Abtract";
                string temp;
                string temp1;
                string temp2;
                int i;
                rs = rptfunds.SP_GET_SUBJECT_REFP3();
                // Subject names fill slots 1–15, and slot 0 stays unused. Read() is evaluated
                // before the bound, so a 16th row is consumed but ignored. With fewer than 15
                // rows, the remaining slots stay null, PadRight throws, and the catch reports the
                // error with no header written.
                for (i = 1; rs.Read() && i <= 15; i++)
                {
                    subname[i] = rs.GetString(0);
                }

                // 10 spaces plus a pipe give the 11-character first column, which holds "SA. No."
                // on the middle line.
                temp = "|".PadLeft(11, spacechar);
                for (i = 1; i <= 5; i++)
                {
                    // Each subject cell is one space, the name padded to 9 and a pipe, 11
                    // characters in all, matching the 10-wide values plus pipe in the rows. A name
                    // longer than 9 characters is not cut and shifts later cells.
                    temp = temp.PadRight(temp.Length + 1, spacechar) + subname[i].PadRight(9, spacechar) + pipe;
                }
                // After the CR/FA/OR cell comes a 10-wide cell that is blank on this line and
                // reads Total and Deduction on the next two lines.
                temp = temp + "  CR".PadRight(10, spacechar) + pipe.PadRight(11, spacechar) + pipe;


                temp1 = "SA. No.   " + pipe;
                for (i = 6; i <= 10; i++)
                {
                    temp1 = temp1.PadRight(temp1.Length + 1, spacechar) + subname[i].PadRight(9, spacechar) + pipe;
                }
                temp1 = temp1 + "  FA (-)  " + pipe + "   Total  " + pipe;

                temp2 = pipe.PadLeft(11, spacechar);
                for (i = 11; i <= 15; i++)
                {
                    temp2 = temp2.PadRight(temp2.Length + 1, spacechar) + subname[i].PadRight(9, spacechar) + pipe;
                }
                temp2 = temp2 + "  OR      " + pipe + "Deduction " + pipe;

                writer.WriteLine(rptDesc.PadLeft(65, spacechar));
                writer.WriteLine("Name of Treasury :" + Session["gOffice"].ToString());
                // The date is padded to 90 characters, which pushes "Page No:" to the right side
                // of the line.
                writer.WriteLine("Date of Transaction :" + txtdatTr.Text.PadRight(90, spacechar) + "Page No:" + pagecount.ToString());
                writer.WriteLine("-".PadLeft(83, '-'));
                writer.WriteLine(temp);
                writer.WriteLine(temp1);
                writer.WriteLine(temp2);
                writer.WriteLine("-".PadLeft(83, '-'));
                // Eight lines were written above, so the page's line count restarts at 8.
                linecount = 8;

            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                // The reader is disposed even when the header fails, which releases its connection
                // resources before the next query.
                if (rs != null) { ((IDisposable)rs).Dispose(); }
            }
        }

        //********************************************
        //Function to writing the page heading into the Text File
        //********************************************
        void writePageHead()
        {
            // Prints the eight-line detail page header. It has the same subject columns as the
            // abstract header, preceded by voucher, drawing officer and gross columns and followed
            // by a net amount column.
            SqlDataReader rs = null;
            try
            {

                string[] subname = new string[16];
                string rptDesc = "Funds Extract";
                string temp;
                string temp1;
                string temp2;
                int i;
                rs = rptfunds.SP_GET_SUBJECT_REFP3();
                for (i = 1; rs.Read() && i <= 15; i++)
                {
                    subname[i] = rs.GetString(0);
                }

                // The leading cells are 8, 21 and 11 characters wide, 40 in all, matching the
                // voucher number, officer and gross cells that writedetail prints.
                temp = "|".PadLeft(8, spacechar) + pipe.PadLeft(21, spacechar) + pipe.PadLeft(11, spacechar);
                for (i = 1; i <= 5; i++)
                {
                    temp = temp.PadRight(temp.Length + 1, spacechar) + subname[i].PadRight(9, spacechar) + pipe;
                }
                temp = temp + "  CR".PadRight(10, spacechar) + pipe.PadRight(11, spacechar) + pipe;


                temp1 = "Vr. No." + pipe + "  Drawing Officer   " + pipe + "  Gross   " + pipe;
                for (i = 6; i <= 10; i++)
                {
                    temp1 = temp1.PadRight(temp1.Length + 1, spacechar) + subname[i].PadRight(9, spacechar) + pipe;
                }
                temp1 = temp1 + "  FA (-)  " + pipe + "   Total  " + pipe + "   Net    ";

                temp2 = pipe.PadLeft(8, spacechar) + pipe.PadLeft(21, spacechar) + pipe.PadLeft(11, spacechar);
                for (i = 11; i <= 15; i++)
                {
                    temp2 = temp2.PadRight(temp2.Length + 1, spacechar) + subname[i].PadRight(9, spacechar) + pipe;
                }
                temp2 = temp2 + "  OR      " + pipe + "Deduction " + pipe + "  Amount  ";

                writer.WriteLine(rptDesc.PadLeft(65, spacechar));
                writer.WriteLine("Name of Treasury :" + Session["gOffice"].ToString());
                writer.WriteLine("Date of Transaction :" + txtdatTr.Text.PadRight(90, spacechar) + "Page No:" + pagecount.ToString());
                writer.WriteLine("-".PadLeft(linelength, '-'));
                writer.WriteLine(temp);
                writer.WriteLine(temp1);
                writer.WriteLine(temp2);
                writer.WriteLine("-".PadLeft(linelength, '-'));
                // pageeject and pageejectcheck reset linecount to 0 and then call this method, so
                // every detail page's count starts at 8.
                linecount = 8;

            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
            }
        }


        //********************************************
        //Function to writing the first level headings into the Text File
        //********************************************
        void writeheadings1(string SANO, string MHCODE, string flag)
        {

            // Prints only the sub-account line and counts it.
            writer.WriteLine("Sub Account No. :" + SANO);
            linecount += 1;
        }


        //********************************************
        //Function to writing the second level headings into the Text File
        //********************************************
        void writeheadings2(string MHCODE, string flag)
        {
            SqlDataReader rs = null;
            try
            {

                // Gets the major-head description for the given flag and code, where the flag is
                // column 25 of the detail row, upper-cased.
                rs = rptfunds.sp_funds_mhdesc(flag, MHCODE);

                while (rs.Read())
                {
                    int len = rs.GetString(0).Length;
                    // The code is right-aligned to column 54, followed by the description with two
                    // leading spaces.
                    writer.WriteLine(MHCODE.PadLeft(54, spacechar) + rs.GetString(0).PadLeft(len + 2, spacechar));
                }
                // Counts one line regardless of how many description rows were printed, including
                // none.
                linecount += 1;
            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
            }
        }


        //********************************************
        //Function to writing the first level footings into the Text File
        //********************************************
        void writefooter1a(string SANO)
        {
            // Writes one abstract block for a sub-account from sp_SANO_sumnfunds: columns 0–5 and
            // 16 on the first line, 6–10 and 17 on the second, and 11–15, 18 and 19 on the third.
            // Its miscellaneous fund lines and a rule follow.
            SqlDataReader rs = null;
            SqlDataReader rsfunds = null;
            try
            {
                string temp = "";
                string temp1 = "";
                string temp2 = "";


                rs = rptfunds.sp_SANO_sumnfunds(SANO);
                while (rs.Read())
                {
                    temp = rs.GetValue(0).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(1).ToString().PadLeft(10, spacechar) + pipe
                        + rs.GetValue(2).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(3).ToString().PadLeft(10, spacechar) + pipe
                            + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(5).ToString().PadLeft(10, spacechar) + pipe;
                    temp = temp + rs.GetValue(16).ToString().PadLeft(10, spacechar) + pipe;


                    // Padding to 21 places this value under the first subject column: the first
                    // line's column 0 (10) plus its pipe occupy the first 11 characters.
                    temp1 = temp1 + rs.GetValue(6).ToString().PadLeft(21, spacechar) + pipe + rs.GetValue(7).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(8).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(9).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(10).ToString().PadLeft(10, spacechar) + pipe;
                    temp1 = temp1 + rs.GetValue(17).ToString().PadLeft(10, spacechar) + pipe;

                    temp2 = temp2 + rs.GetValue(11).ToString().PadLeft(21, spacechar) + pipe + rs.GetValue(12).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(13).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(14).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(15).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(18).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(19).ToString().PadLeft(10, spacechar) + pipe;

                    pageejectcheck1();
                    writer.WriteLine(temp);
                    writer.WriteLine(temp1);
                    writer.WriteLine(temp2);

                    linecount = linecount + 3;
                }

                //Miscellaneous Funds

                rsfunds = rptfunds.sp_SANO_summiscfunds(SANO, Session["TOCode"].ToString());

                while (rsfunds.Read())
                {
                    pageejectcheck1();
                    // Column 2 is the name and column 1 the amount, and a database null in either
                    // prints "-". The 20-space indent keeps these lines inside the narrower
                    // abstract layout.
                    writer.WriteLine("".PadLeft(20, spacechar) + ((rsfunds.IsDBNull(2)) ? "-" : rsfunds.GetString(2)) + ":" + ((rsfunds.IsDBNull(1)) ? "-" : rsfunds.GetValue(1)).ToString().PadLeft(10, spacechar));
                    linecount = linecount + 1;
                }

                writer.WriteLine("-".PadLeft(linelength - 44, '-'));
                linecount = linecount + 1;


            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
                if (rsfunds != null) { ((IDisposable)rsfunds).Dispose(); }
            }
        }



        /// <summary>
        /// Writes the "SA TOTAL" block that closes a sub-account in the detail section, followed by
        /// that sub-account's miscellaneous fund lines and a full-width rule.
        /// </summary>
        void writefooter1(string SANO)
        {
            SqlDataReader rs = null;
            SqlDataReader rsfunds = null;
            try
            {

                string temp = "";
                string temp1 = "";
                string temp2 = "";
                temp = "SA TOTAL :".PadRight(29, spacechar);

                rs = rptfunds.sp_SANO_sumnfunds(SANO);

                while (rs.Read())
                {
                    // The gross cell is sgpay, accumulated row by row in writedetail, and reader
                    // column 0 is not printed. The remaining cells follow the same column layout
                    // as writefooter1a.
                    temp = temp + sgpay.ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(1).ToString().PadLeft(10, spacechar)
                            + pipe + rs.GetValue(2).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(3).ToString().PadLeft(10, spacechar)
                                + pipe + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(5).ToString().PadLeft(10, spacechar) + pipe;
                    temp = temp + rs.GetValue(16).ToString().PadLeft(10, spacechar) + pipe;

                    temp1 = temp1 + rs.GetValue(6).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(7).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(8).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(9).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(10).ToString().PadLeft(10, spacechar) + pipe;
                    temp1 = temp1 + rs.GetValue(17).ToString().PadLeft(10, spacechar) + pipe;

                    temp2 = temp2 + rs.GetValue(11).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(12).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(13).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(14).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(15).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(18).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(19).ToString().PadLeft(10, spacechar) + pipe;

                    // snet, the sum of this sub-account's row nets, fills the Net cell with no
                    // trailing pipe.
                    temp2 = temp2 + snet.ToString().PadLeft(10, spacechar);

                    writer.WriteLine(temp);
                    writer.WriteLine(temp1);
                    writer.WriteLine(temp2);

                    linecount = linecount + 3;
                }
                //Miscellaneous Funds

                rsfunds = rptfunds.sp_SANO_summiscfunds(SANO, Session["TOCode"].ToString());

                while (rsfunds.Read())
                {
                    // Uses the detail page check, so a break here reprints the detail header, not
                    // the abstract one.
                    pageejectcheck();
                    writer.WriteLine("".PadLeft(50, spacechar) + ((rsfunds.IsDBNull(2)) ? "-" : rsfunds.GetString(2)) + ":" + ((rsfunds.IsDBNull(1)) ? "-" : rsfunds.GetValue(1)).ToString().PadLeft(10, spacechar));
                    linecount = linecount + 1;
                }

                writer.WriteLine("-".PadLeft(linelength, '-'));
                linecount = linecount + 1;

            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
                if (rsfunds != null) { ((IDisposable)rsfunds).Dispose(); }
            }

        }


        //********************************************
        //Function to writing the second level footings into the Text File
        //********************************************
        void writefooter2(string MHCODE, string sano)
        {
            SqlDataReader rs = null;
            SqlDataReader rsfunds = null;
            try
            {
                string temp = "";
                string temp1 = "";
                string temp2 = "";

                temp = "MH TOTAL :".PadRight(29, spacechar);
                // Totals are looked up for the pair of major head and sub-account, so the same
                // major head under another sub-account forms a separate group.
                rs = rptfunds.sp_funds_sumnfunds(MHCODE, sano);

                while (rs.Read())
                {
                    // The gross cell is mgpay, the running gross of this major-head group.
                    temp = temp + mgpay.ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(1).ToString().PadLeft(10, spacechar)
                            + pipe + rs.GetValue(2).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(3).ToString().PadLeft(10, spacechar)
                                + pipe + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(5).ToString().PadLeft(10, spacechar) + pipe;
                    temp = temp + rs.GetValue(16).ToString().PadLeft(10, spacechar) + pipe;

                    temp1 = temp1 + rs.GetValue(6).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(7).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(8).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(9).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(10).ToString().PadLeft(10, spacechar) + pipe;
                    temp1 = temp1 + rs.GetValue(17).ToString().PadLeft(10, spacechar) + pipe;

                    temp2 = temp2 + rs.GetValue(11).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(12).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(13).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(14).ToString().PadLeft(10, spacechar) + pipe
                           + rs.GetValue(15).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(18).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(19).ToString().PadLeft(10, spacechar) + pipe;

                    temp2 = temp2 + mnet.ToString().PadLeft(10, spacechar);

                    writer.WriteLine(temp);
                    writer.WriteLine(temp1);
                    writer.WriteLine(temp2);

                    linecount = linecount + 3;
                    // mgpay is cleared as soon as it is printed. writedetail also clears mgpay and
                    // mnet after calling this method.
                    mgpay = 0;
                }
                rsfunds = rptfunds.sp_funds_summiscfunds(MHCODE, sano);

                while (rsfunds.Read())
                {
                    pageejectcheck();
                    // The 49-space indent places these lines under the detail columns, the same
                    // indent writemiscfunddetail uses.
                    writer.WriteLine("".PadLeft(49, spacechar) + ((rsfunds.IsDBNull(2)) ? "-" : rsfunds.GetString(2)) + ":" + ((rsfunds.IsDBNull(1)) ? "-" : rsfunds.GetValue(1)).ToString().PadLeft(10, spacechar));
                    linecount = linecount + 1;
                }

                writer.WriteLine("-".PadLeft(linelength, '-'));
                linecount = linecount + 1;
            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
                if (rsfunds != null) { ((IDisposable)rsfunds).Dispose(); }
            }

        }

        //********************************************
        //Function to print the page eject
        //********************************************
        void pageeject()
        {
            // Unconditional page break used at group changes. Unlike pageejectcheck, it writes no
            // closing rule before the form feed.
            writer.Write((char)12);
            pagecount = pagecount + 1;
            linecount = 0;
            writePageHead();
        }

        //********************************************
        //Function to count the linecount and print the page eject
        //********************************************
        void pageejectcheck()
        {
            // Example: a block that brings linecount from 66 to 69 does not trigger a break. The
            // next check sees 69 > 66, so a page can run a few lines past 66 before ejecting.
            if (linecount > 66)
            {
                writer.WriteLine("-".PadLeft(linelength, '-'));
                writer.Write((char)12);
                pagecount = pagecount + 1;
                linecount = 0;
                writePageHead();
            }
        }


        void pageejectcheck1()
        {
            // Same rule as pageejectcheck, but the new page gets the abstract header. Use it only
            // while the abstract section is being written.
            if (linecount > 66)
            {
                writer.WriteLine("-".PadLeft(linelength, '-'));
                writer.Write((char)12);
                pagecount = pagecount + 1;
                linecount = 0;
                writeabstracthead();
            }
        }


        //*************************************************
        //Function for writing the details of the lcode
        //*************************************************
        void writemiscfunddetail(string lcode)
        {
            // The reader is opened before the try, so a failed query propagates to writedetail's
            // catch instead of being reported here.
            SqlDataReader rs = rptfunds.sp_miscfunds_rpt(lcode);
            try
            {
            // Checks once before the loop so the first miscellaneous line does not start an
            // overfull page.
            pageejectcheck();
            while (rs.Read())
            {
                pageejectcheck();
                // Column 0 is the name and column 1 the amount, and a database null in either
                // prints "-".
                writer.WriteLine("".PadLeft(49, spacechar) + ((rs.IsDBNull(0)) ? "-" : rs.GetString(0)) + ":" + ((rs.IsDBNull(1)) ? "-" : rs.GetValue(1)).ToString().PadLeft(10, spacechar));
                linecount = linecount + 1;
            }
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
            }



            // A full-width rule follows each voucher's miscellaneous lines, even when there were
            // none.
            writer.WriteLine("-".PadLeft(linelength, '-'));
            linecount = linecount + 1;
        }


        //********************************************
        //Function to writing the abstract into the Text File
        //********************************************
        void writeabstract()
        {
            // Second pass over the same rows as writedetail. No per-row lines are printed here:
            // rows are only summed, and one writefooter1a block is written each time the
            // sub-account changes.
            SqlDataReader rs = null;
            try
            {
                rs = rptfunds.sp_nfunds_rpt();


                SANO = "";
                mhcd = "";
                lcode = "";

                while (rs.Read())
                {
                    // A new sub-account closes the previous one. On the first row newpage is still
                    // 'Y' (reset by btnGenerate_Click), so no footer is written for the empty
                    // starting key.
                    if (rs.GetString(0) != SANO)
                    {
                        if (newpage != 'Y')
                            writefooter1a(SANO);
                        sgpay = 0;
                        snet = 0;
                    }



                    gpay = Convert.ToDouble(rs.GetValue(4).ToString());
                    sgpay += gpay;
                    tggpay += gpay;

                    // Short codes (under 15 characters) take only column 23 as total, and their
                    // net is forced to 0. Longer codes add column 24, so gross 1000 with columns
                    // 23 = 100 and 24 = 50 gives a total of 150 and a net of 850.
                    if (rs.GetValue(2).ToString().Length < 15)
                    {
                        total = (Convert.ToDouble((rs.GetValue(23).ToString().Length == 0 ? "0" : rs.GetValue(23).ToString())));
                        net = 0;
                    }
                    else
                    {
                        total = (Convert.ToDouble((rs.GetValue(23).ToString().Length == 0 ? "0" : rs.GetValue(23).ToString())));
                        total += (Convert.ToDouble((rs.GetValue(24).ToString().Length == 0 ? "0" : rs.GetValue(24).ToString())));
                        net = gpay - total;
                    }
                    // tgnet and tggpay already hold the detail pass's sums, so these additions
                    // stack on them. They are not printed after this pass.
                    tgnet += net;
                    snet += net;

                    lcode = rs[2].ToString();
                    SANO = rs.GetString(0);
                    mhcd = rs.GetString(1);

                    newpage = 'N';
                }

                // Closes the last sub-account. With no rows, it runs with SANO still "".
                writefooter1a(SANO);

            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
            }
        }



        //********************************************
        //Function to writing the detail part into the Text File
        //********************************************
        void writedetail()
        {
            // First pass: for each row, prints a three-line voucher entry and its miscellaneous
            // fund lines, and writes major-head and sub-account footers and page breaks when the
            // keys change. Rows must arrive grouped by sub-account and then major head, or a group
            // would be printed more than once.
            SqlDataReader rs = null;
            try
            {
                rs = rptfunds.sp_nfunds_rpt();

                SANO = "";
                mhcd = "";
                lcode = "";
                bool first = true;

                while (rs.Read())
                {

                    string temp = "";
                    string temp1 = "";
                    string temp2 = "";

                    if (first)
                    {
                        // The flag is the second character of column 2, upper-cased, so that value
                        // must be at least two characters long. Column 25, upper-cased, is the
                        // flag for the description lookup.
                        writeheadings1(rs.GetString(0), rs.GetString(1), rs[2].ToString().Substring(1, 1).ToUpper());
                        writeheadings2(rs.GetString(1), rs[25].ToString().ToUpper());

                        first = false;
                    }
                    // A change of major head or sub-account closes the previous MH group. The mhcd
                    // check skips this on the first row, when no group is open yet.
                    if ((rs.GetString(1) != mhcd || rs.GetString(0) != SANO) && (mhcd != ""))
                    {
                        writefooter2(mhcd, SANO);
                        mgpay = 0;
                        mnet = 0;

                        // Same sub-account but a new major head: the new group starts on a fresh
                        // page with both headings. For rows (A,X),(A,Y),(B,Y), the second row
                        // lands here and the third falls through to the next block.
                        if (rs.GetString(0) == SANO && (SANO != ""))
                        {
                            pageeject();
                            writeheadings1(rs.GetString(0), rs.GetString(1), rs[2].ToString().Substring(1, 1).ToUpper());
                            writeheadings2(rs.GetString(1), rs[25].ToString().ToUpper());
                        }
                    }
                    // A new sub-account: its major-head footer was already written just above, so
                    // the order is MH footer, SA footer, new page, then headings for the new
                    // sub-account.
                    if (rs.GetString(0) != SANO && (SANO != ""))
                    {
                        writefooter1(SANO);
                        pageeject();
                        sgpay = 0;
                        snet = 0;
                        writeheadings1(rs.GetString(0), rs.GetString(1), rs[2].ToString().Substring(1, 1).ToUpper());
                        writeheadings2(rs.GetString(1), rs[25].ToString().ToUpper());
                    }

                    int strlcode = rs[2].ToString().Length;
                    string per = ((rs[3].ToString().Length == 0 ? "" : rs[3].ToString()));

                    // Column 2 must be at least 8 characters long, because Substring(8) throws
                    // otherwise. A 15-character code shows 7 characters plus a pipe, and the
                    // officer cell is padded to 20. A 14-character code shows 6 characters, and
                    // the cell is padded to 21. Both put the gross cell at 29.
                    if (strlcode == 15)
                    {
                        temp = temp + rs[2].ToString().Substring(8) + pipe + per.PadLeft(20, spacechar) + pipe + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe;
                    }
                    else
                    {
                        temp = temp + rs[2].ToString().Substring(8) + pipe + per.PadLeft(21, spacechar) + pipe + rs.GetValue(4).ToString().PadLeft(10, spacechar) + pipe;
                    }
                    // Subject values from columns 5–9 and the CR value from column 20 complete the
                    // first line.
                    temp = temp + rs.GetValue(5).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(6).ToString().PadLeft(10, spacechar) + pipe
                        + rs.GetValue(7).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(8).ToString().PadLeft(10, spacechar)
                            + pipe + rs.GetValue(9).ToString().PadLeft(10, spacechar) + pipe;
                    temp = temp + rs.GetValue(20).ToString().PadLeft(10, spacechar) + pipe;


                    // Columns 10–14 and 21 form the second line, and columns 15–19 and 22 the
                    // third. Padding to 50 aligns each with the first subject column.
                    temp1 = temp1 + rs.GetValue(10).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(11).ToString().PadLeft(10, spacechar)
                           + pipe + rs.GetValue(12).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(13).ToString().PadLeft(10, spacechar)
                                 + pipe + rs.GetValue(14).ToString().PadLeft(10, spacechar) + pipe;
                    temp1 = temp1 + rs.GetValue(21).ToString().PadLeft(10, spacechar) + pipe;


                    temp2 = temp2 + rs.GetValue(15).ToString().PadLeft(50, spacechar) + pipe + rs.GetValue(16).ToString().PadLeft(10, spacechar)
                           + pipe + rs.GetValue(17).ToString().PadLeft(10, spacechar) + pipe + rs.GetValue(18).ToString().PadLeft(10, spacechar)
                                 + pipe + rs.GetValue(19).ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + rs.GetValue(22).ToString().PadLeft(10, spacechar) + pipe;
                    gpay = (Convert.ToDouble(rs.GetValue(4).ToString()));
                    sgpay += gpay;
                    mgpay += gpay;
                    tggpay += gpay;

                    // Both branches compute net as gross minus total and differ only in whether
                    // column 24 counts. Example: gross 500 with column 23 = 40 gives net 460 for a
                    // short code; adding column 24 = 10 gives 450 for a 15-character code.
                    if (strlcode < 15)
                    {
                        total = (Convert.ToDouble((rs.GetValue(23).ToString().Length == 0 ? "0" : rs.GetValue(23).ToString())));
                        net = gpay - total;
                    }
                    else
                    {
                        total = (Convert.ToDouble((rs.GetValue(23).ToString().Length == 0 ? "0" : rs.GetValue(23).ToString())));
                        total += (Convert.ToDouble((rs.GetValue(24).ToString().Length == 0 ? "0" : rs.GetValue(24).ToString())));
                        net = gpay - total;
                    }

                    snet += net;
                    mnet += net;
                    tgnet += net;


                    // This voucher's total deduction and net end the third line under the
                    // Total/Deduction and Net Amount headings.
                    temp2 = temp2 + total.ToString().PadLeft(10, spacechar) + pipe;
                    temp2 = temp2 + net.ToString().PadLeft(10, spacechar);

                    // The check runs before the three lines are written. A break here reprints
                    // only the page header, not the sub-account or major-head headings.
                    pageejectcheck();
                    writer.WriteLine(temp);
                    writer.WriteLine(temp1);
                    writer.WriteLine(temp2);

                    lcode = rs[2].ToString();
                    linecount = linecount + 3;
                    // Each voucher's miscellaneous lines follow it directly, looked up by its
                    // column 2 value.
                    writemiscfunddetail(lcode);
                    // The keys are updated only after the row is printed, so the next row's change
                    // tests compare against this row.
                    SANO = rs.GetString(0);
                    mhcd = rs.GetString(1);

                    newpage = 'N';
                }

                // Closes the last major-head group and then its sub-account. With no rows, both
                // run with empty keys.
                writefooter2(mhcd, SANO);
                writefooter1(SANO);

            }
            catch (Exception ee)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ee.Message;
            }
            finally
            {
                if (rs != null) { ((IDisposable)rs).Dispose(); }
            }
        }



        //********************************************
        //Function for showing the applcation level error message to the user
        //********************************************
        private void ErrorAlert(string errMessage)
        {
            // Single quotes would end the JavaScript string literal below, so they are turned into
            // double quotes.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // ClientScript keeps only the first script registered under the same type and key
            // "change", so a second alert in the same request is dropped.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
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
        /// Sends the browser to the stored report for the date currently in the box, so the report
        /// must have been generated for that same date first.
        /// </summary>
        protected void cmdImport_Click(object sender, EventArgs e)
        {
            string strFileName = "";
            string strReportName = ReportFileName();
            if (strReportName != null)
            {
                strFileName = Server.MapPath("../TextReports/") + strReportName;
            }
            // An invalid date name or a missing file ends with the prompt to generate the report,
            // with no redirect.
            if (strReportName != null && File.Exists(strFileName))
            {
                Response.Redirect("../TextReports/" + strReportName);
            }
            else
            {
                ErrorAlert("Please Generate the Report");
                return;
            }
        }
    }
}
