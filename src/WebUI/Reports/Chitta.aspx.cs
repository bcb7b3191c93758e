/*
 * Writes a fixed-width text extract of receipts for a date range to a file on the server, grouped
 * by the mhcode of each row that rptChittaBZ.GetChitta returns. The click handler opens the
 * writer, runs writedetail, closes the writer, then resets the line and page counters. writedetail
 * keeps its running state in instance fields: mhcd holds the current group, SA01 to SA06,
 * trowtotal, tdailytotal and tcomm hold group totals, and linecount drives the page breaks that
 * pageejectcheck makes. When the mhcode changes, the previous group's totals and GetMChitta
 * sub-totals are written before the new row, and the last group is closed after the loop.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using bravoDor.BusinessRules;
namespace bravoDor.WebUI.Reports
{
    public class Chitta : System.Web.UI.Page
    {
        /// <summary>
        /// Column separator used in every header and detail line.
        /// </summary>
        private string pipe = "|";
        private char spacechar = ' ';
        /// <summary>
        /// Counts the lines written on the current page; pageejectcheck starts a new page once it
        /// passes 66.
        /// </summary>
        private int linecount;
        /// <summary>
        /// Day of month of the previous detail row, used to spot a change of day.
        /// </summary>
        private int dayy;
        private int rowtotal;
        private int dailytotal;
        /// <summary>
        /// Per-group totals of columns A01 to A06, cleared when the group closes.
        /// </summary>
        private long SA01;
        private long SA02;
        private long SA03;
        private long SA04;
        private long SA05;
        private long SA06;
        private long trowtotal;
        private long tdailytotal;
        private long tcomm;
        /// <summary>
        /// Values of the current row's amount columns, with DBNull read as zero.
        /// </summary>
        private long a01;
        private long a02;
        private long a03;
        private long a04;
        private long a05;
        private long a06;
        private long oth;
        private long comm;
        /// <summary>
        /// Starts at 1 and is set to 2 after the first detail row, so writedetail uses it as a flag
        /// that a group is open and its totals must be written.
        /// </summary>
        private int pagecount = 1;
        /// <summary>
        /// Starts as a single space. A first row with a different mhcode enters the group-change
        /// test, which skips the totals because pagecount is still 1.
        /// </summary>
        private string mhcd = " ";
        /// <summary>
        /// Width of the dashed separator lines.
        /// </summary>
        private int linelength=132;
        /// <summary>
        /// Stays null until openWriter succeeds; closeWriter only closes it when it is set.
        /// </summary>
        private StreamWriter writer = null;
        rptChittaBZ rptchitta = new rptChittaBZ();

        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.ReportMenuItems ReportMenuItems1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label LblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label LblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Button btnGenerate1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
        }

        protected void btnGenerate1_Click(object sender, EventArgs e)
        {
            // On failure, openWriter reports the error on ErrorLabel1 and leaves writer null. If
            // any rows are then returned, writedetail fails on its first write and shows its own
            // error.
            this.openWriter();
            writedetail();
            closeWriter();
            linecount = 0;
            pagecount = 1;
        }
        private void openWriter()
        {
            try
            {
                // Opens a fixed local path, replacing any existing file there.
                writer = new StreamWriter("C:\\temp1\\chittaextract.txt");
            }
            catch(Exception ae)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ae.Message;
            }
        }
        private void closeWriter()
        {
            if (writer != null)
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Once more than 66 lines are written, ends the page with a dashed line and a form-feed
        /// character (code 12) and restarts the count for the next page at zero.
        /// </summary>
        private void pageejectcheck()
        {
            if (linecount > 66)
            {
                writer.WriteLine("-".PadLeft(linelength,'-'));
                writer.Write(Convert.ToChar(12));
                pagecount++;
                linecount = 0;
            }
        }
        /// <summary>
        /// Builds the heading from the from-date text. Its first two two-character parts are
        /// swapped and joined with dashes, so "ab/cd/efgh" becomes "cd-ab-efgh". The result is
        /// parsed with Convert.ToDateTime, so parsing depends on the server culture.
        /// </summary>
        private void writepagehead(DataRow row)
        {
           string dt = txtFromDate.Text.Substring(3, 2) + "-" + txtFromDate.Text.Substring(0, 2) + "-" + txtFromDate.Text.Substring(6, 4);
            DateTime dts = Convert.ToDateTime(dt);
            writer.WriteLine( "Receipt for the month of ".PadLeft(62, spacechar) + dts.ToString("MMM") + "   " + Convert.ToDateTime(dt).Year.ToString());
            writer.WriteLine("PAO/Treasury: " + Session["gPaoSto"] + " : " + Session["goffice"]);
            writer.WriteLine(row["mhcode"].ToString() + ":" + row["desc"].ToString());
            writer.WriteLine("-".PadLeft(linelength, '-'));
            writer.WriteLine(" ".PadRight(4, spacechar) + pipe.PadRight(36, spacechar) + "Particular of Remittance" + pipe.PadLeft(38, spacechar) +pipe.PadLeft(14, spacechar)+ " Daily Total " + pipe);
            writer.WriteLine(pipe.PadLeft(5, spacechar) + "-".PadRight( 98, spacechar) + "Daily".PadLeft(9, spacechar) + pipe.PadLeft(5,spacechar) + "Amt Carried");            
            // Column headings come from GetSubject for the row's mhcode. Rows 0 to 5 are read by
            // index, so whenever any rows are returned there must be at least six.
            DataTable subject1 = rptchitta.GetSubject(row["mhcode"].ToString());
            if (subject1.Rows.Count > 0)
            {
                writer.WriteLine("Date" +pipe+spacechar+ Convert.ToString(subject1.Rows[0]["subject"])+pipe+spacechar + Convert.ToString(subject1.Rows[1]["subject"])+pipe+spacechar + Convert.ToString(subject1.Rows[2]["subject"])+pipe+spacechar + Convert.ToString(subject1.Rows[3]["subject"])+pipe+spacechar + Convert.ToString(subject1.Rows[4]["subject"])+pipe+spacechar + Convert.ToString(subject1.Rows[5]["subject"]) +pipe+ spacechar);
                writer.Write("OTHER".PadLeft(9, spacechar) + pipe);
                writer.Write(pipe.PadLeft(5, spacechar));                
                writer.Write("Amount".PadLeft(10, spacechar));
                writer.Write(pipe.PadLeft(4,spacechar));
                writer.Write("Cash/Book Amt");
                writer.WriteLine();
                writer.WriteLine("-".PadLeft(linelength, '-'));
                // linecount is raised only when the subject headings were written.
                linecount = linecount + 8;
            }
        }
        private void writedetail()
        {
            // GetChitta is called outside the try block, so a failure there propagates to
            // btnGenerate1_Click instead of showing on ErrorLabel1.
            DataTable dt = rptchitta.GetChitta(txtFromDate.Text, txtToDate.Text);
            int i = dt.Rows.Count;
            try {
                foreach (DataRow row in dt.Rows)
                {
                    // Trace with rows whose mhcode is X, X, Y: row 1 has pagecount 1, so no totals
                    // are written, and pagecount becomes 2 after it. Row 2 matches mhcd. Row 3
                    // differs while pagecount is 2, so X's totals and sub-totals are written and
                    // the group sums are reset before Y's row.
                    if (row["mhcode"].ToString() != mhcd && pagecount > 1)
                    {
                        writer.WriteLine();
                        writer.WriteLine("-".PadLeft(linelength, '-'));
                        // The group total line holds the six column totals; the group's row total
                        // and daily total follow on the next line.
                        writer.WriteLine("Total" + pipe + Convert.ToString(SA01).PadLeft(11, spacechar) + pipe + Convert.ToString(SA02).PadLeft(11, spacechar) + pipe + Convert.ToString(SA03).PadLeft(12, spacechar) + pipe + Convert.ToString(SA04).PadLeft(12, spacechar) + pipe + Convert.ToString(SA05).PadLeft(12, spacechar) + pipe + Convert.ToString(SA06).PadLeft(12, spacechar) + pipe);
                        writer.Write(Convert.ToString(trowtotal).PadLeft(12, spacechar) + pipe + Convert.ToString(tdailytotal).PadLeft(12, spacechar));
                        // The stamp commission total is shown only for group "0030" and only when
                        // it is non-zero.
                        if (mhcd == "0030" && tcomm != 0)
                        {
                            writer.WriteLine("     Stamp Commission"+ Convert.ToString(tcomm).PadLeft(13, spacechar));
                            linecount = linecount + 1;
                        }
                        writer.WriteLine();
                        // The sub-totals are fetched with the old mhcode because mhcd is updated
                        // only after this block.
                        DataTable dt2 = rptchitta.GetMChitta(mhcd, txtFromDate.Text, txtToDate.Text);
                        foreach (DataRow row2 in dt2.Rows)
                        {
                            writer.WriteLine(new string(spacechar, 4) + Convert.ToString(row2["desc"]).PadLeft(12, spacechar) + ":" + Convert.ToString(row2["amount"]).PadLeft(11, spacechar));
                            linecount = linecount + 1;
                        }
                        writer.WriteLine("-".PadLeft(linelength, '-'));
                        linecount = linecount + 3;
                        pageejectcheck();
                        // Group sums restart at zero for the new mhcode.
                        SA01 = 0;
                        SA02 = 0;
                        SA03 = 0;
                        SA04 = 0;
                        SA05 = 0;
                        SA06 = 0;
                        tcomm = 0;
                        trowtotal = 0;
                        tdailytotal = 0;
                    }
                    this.mhcd = row["mhcode"].ToString();
                    // rowtotal is cleared when the day of month differs from the previous row's;
                    // dayy then takes this row's day.
                    if (Convert.ToDateTime(row["Date"]).Day != dayy)
                    {
                        rowtotal = 0;
                    }
                    this.dayy = Convert.ToDateTime(row["Date"]).Day;
                    // The page heading is written before each detail row, not once per page.
                    writepagehead(row);
                    // Detail line: the day of month, then A01 to A06 and OTHER as stored, padded
                    // to fixed widths. DBNull prints as blank because Convert.ToString gives an
                    // empty string for it.
                    writer.WriteLine(Convert.ToString(Convert.ToDateTime(row["Date"]).Day).PadLeft(4, spacechar) + pipe + Convert.ToString(row["A01"]).PadLeft(12, spacechar) + pipe + Convert.ToString(row["A02"]).PadLeft(11, spacechar) + pipe + Convert.ToString(row["A03"]).PadLeft(12, spacechar) + pipe + Convert.ToString(row["A04"]).PadLeft(12, spacechar) + pipe + Convert.ToString(row["A05"]).PadLeft(12, spacechar) + pipe + Convert.ToString(row["A06"]).PadLeft(12, spacechar) + pipe + Convert.ToString(row["OTHER"]).PadLeft(12, spacechar) + pipe);
                    pagecount = 2;
                    // Each amount column is read into its field, with DBNull treated as zero so
                    // the sums below stay numeric.
                    if (row["A01"] is System.DBNull)
                    {
                        a01 = 0;
                    }
                    else
                    {
                        a01 = Convert.ToInt64(row["A01"]);
                    }
                    if (row["A02"] is System.DBNull)
                    {
                        a02 = 0;
                    }
                    else
                    {
                        a02 = Convert.ToInt64(row["A02"]);
                    }
                    if (row["A03"] is System.DBNull)
                    {
                        a03 = 0;
                    }
                    else
                    {
                        a03 = Convert.ToInt64(row["A03"]);
                    }
                    if (row["A04"] is System.DBNull)
                    {
                        a04 = 0;
                    }
                    else
                    {
                        a04 = Convert.ToInt64(row["A04"]);
                    }
                    if (row["A04"] is System.DBNull)
                    {
                        a04 = 0;
                    }
                    else
                    {
                        a04 = Convert.ToInt64(row["A04"]);
                    }
                    if (row["A05"] is System.DBNull)
                    {
                        a05 = 0;
                    }
                    else
                    {
                        a05 = Convert.ToInt64(row["A05"]);
                    }
                    if (row["A06"] is System.DBNull)
                    {
                        a06 = 0;
                    }
                    else
                    {
                        a06 = Convert.ToInt64(row["A06"]);
                    }
                    if (row["other"] is System.DBNull)
                    {
                        oth = 0;
                    }
                    else
                    {
                        oth = Convert.ToInt64(row["other"]);
                    }
                    // commission is read the same way, but it feeds only the stamp commission line
                    // and tcomm, not rowtotal.
                    if (row["commission"] is System.DBNull)
                    {
                        comm = 0;
                    }
                    else
                    {
                        comm = Convert.ToInt64(row["commission"]);
                    }
                    // Each value is narrowed with Convert.ToInt32, which throws OverflowException
                    // beyond the Int32 range; that exception is caught below and shown on
                    // ErrorLabel1. Example: A01 is 100, A02 is 50 and the others are null, giving
                    // a rowtotal of 150.
                    rowtotal = Convert.ToInt32(a01) + Convert.ToInt32(a02) + Convert.ToInt32(a03) + Convert.ToInt32(a04) + Convert.ToInt32(a05) + Convert.ToInt32(a06) + Convert.ToInt32(oth);
                    SA01 = SA01 + Convert.ToInt32(a01);
                    SA02 = SA02 + Convert.ToInt32(a02);
                    SA03 = SA03 + Convert.ToInt32(a03);
                    SA04 = SA04 + Convert.ToInt32(a04);
                    SA05 = SA05 + Convert.ToInt32(a05);
                    SA06 = SA06 + Convert.ToInt32(a06);
                    // dailytotal is never reset in this method, so it carries over across days and
                    // groups.
                    dailytotal = dailytotal + rowtotal;
                    trowtotal = trowtotal + rowtotal;
                    tdailytotal = tdailytotal + rowtotal;
                    // Right-hand columns: this row's total and the running dailytotal.
                    writer.Write(Convert.ToString(rowtotal).PadLeft(12, spacechar) + pipe + Convert.ToString(dailytotal).PadLeft(12, spacechar));
                    writer.WriteLine();

                    linecount = linecount + 1;
                    pageejectcheck();
                     // For mhcode "0030", a non-zero commission gets its own line and is added to
                     // the group's tcomm.
                     if (row["mhcode"].ToString() == "0030" && Convert.ToInt32(comm) != 0)
                    {
                        writer.WriteLine("     Stamp Commission" + Convert.ToString(comm).PadLeft(13, spacechar));
                        tcomm = tcomm + Convert.ToInt32(comm); 
                        linecount = linecount + 1; pageejectcheck();
                    }
                    // Sub-totals from GetMChitta for the current mhcode and the whole date range
                    // are listed after every detail row.
                    DataTable dt1 = rptchitta.GetMChitta(mhcd, txtFromDate.Text, txtToDate.Text);
                    foreach (DataRow row1 in dt1.Rows)
                    {
                        writer.WriteLine(new string(spacechar, 4) + Convert.ToString(row1["desc"]).PadLeft(12, spacechar) + ":" + Convert.ToString(row1["amount"]).PadLeft(11, spacechar));
                        linecount = linecount + 1;
                    }
                    pageejectcheck();
                    
                }
                // No later mhcode closes the last group, so its totals are written here as above.
                if (pagecount > 1)
                {
                    writer.WriteLine();
                    writer.WriteLine("-".PadLeft(linelength, '-'));
                    writer.WriteLine("Total" + pipe + Convert.ToString(SA01).PadLeft(11, spacechar) + pipe + Convert.ToString(SA02).PadLeft(11, spacechar) + pipe + Convert.ToString(SA03).PadLeft(12, spacechar) + pipe + Convert.ToString(SA04).PadLeft(12, spacechar) + pipe + Convert.ToString(SA05).PadLeft(12, spacechar) + pipe + Convert.ToString(SA06).PadLeft(12, spacechar) + pipe);
                    writer.Write(Convert.ToString(trowtotal).PadLeft(12, spacechar) + pipe + Convert.ToString(tdailytotal).PadLeft(12, spacechar));
                    if (mhcd == "0030" && tcomm != 0)
                    {
                        writer.WriteLine("     Stamp Commission"+ Convert.ToString(tcomm).PadLeft(13, spacechar));
                    }
                    writer.WriteLine();
                    foreach (DataRow row2 in rptchitta.GetMChitta(mhcd, txtFromDate.Text, txtToDate.Text).Rows)
                    {
                        writer.WriteLine(new string(spacechar, 4) + Convert.ToString(row2["desc"]).PadLeft(12, spacechar) + ":" + Convert.ToString(row2["amount"]).PadLeft(11, spacechar));
                    }
                    writer.WriteLine("-".PadLeft(linelength, '-'));
                }
            }
            catch (Exception ae1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ae1.Message;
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
    }
}
