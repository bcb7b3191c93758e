/*
 * Builds two fixed-width text reports for sub account 27E from the rows that clsBlist27eDB returns
 * for a date range and office code: a detailed list and an abstract. GenerateBlist27eReport first
 * calls the data layer's allocation step, then GenerateReport walks the rows, printing one line
 * each and inserting sub-treasury and per-code totals when the STOCode or p2dpcode changes, before
 * the public method appends the closing totals. GenerateBlist27eAbstract reads the same rows
 * without the allocation step, and GenerateAbstractReport collapses them into one line per
 * p2dpcode. Both paths share one StringBuilder, page counter and set of running totals held in
 * fields, and the finished text is left in ReportText.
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

using bravoDor.DataAccess.ReportClass;
using bravoDor.SystemFrameworks;
using System.Text;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// The builder and page number are set only when the object is created, so a second generate
    /// call on the same instance appends to the earlier text and continues its page numbering.
    /// </summary>
    public class clsBList27eBZ
    {
        #region Private Variables

        string m_title;
        string m_subtitle;
        string m_reporthead;
        string m_rptText;
        string m_rptcolhead;
        DataTable dtBlist27e;
        DataTable dtrefp3;
        string temptokenno;
        string tempdate;
        string tempdocode;
        /// <summary>
        /// STOCode of the previous row, compared with the current row to close a sub-treasury
        /// group.
        /// </summary>
        string tempstocode;
        /// <summary>
        /// p2dpcode of the previous row; it stays null until the first row is processed, which is
        /// how the loops tell the first row apart from a change of group.
        /// </summary>
        string tempmhcode;
        string tempamount;
        /// <summary>
        /// Sub-treasury name printed in the last column of each detail row; it is looked up only
        /// when PAODTOFlag is true, otherwise it stays null and String.Format prints it as blank.
        /// </summary>
        string stoname;
        string fromdate1;
        string todate1;
        string msano;
        /// <summary>
        /// Rows printed so far across the whole detail report; it is zero only before the first
        /// row, which triggers the first code line, and it is printed as the final voucher count.
        /// The abstract reuses it as the serial number of each summary line.
        /// </summary>
        long slno;
        /// <summary>
        /// Rows in the current p2dpcode group; reset when that group's total is printed.
        /// </summary>
        long cnt;
        /// <summary>
        /// Sum of amounts in the current p2dpcode group.
        /// </summary>
        long mhamt;
        /// <summary>
        /// Sum for the current sub-treasury group; reset only when its total line is printed.
        /// </summary>
        long stamt;
        /// <summary>
        /// Sum over every row of the report.
        /// </summary>
        long gramt;
        /// <summary>
        /// Abstract-only count of rows in the current code group, reset after each summary line is
        /// printed.
        /// </summary>
        long noofvouchers;
        char spaceChar = ' ';
        /// <summary>
        /// Lines used on the current page. Starting above the limit makes the first row print a
        /// heading; every check uses lineCount &gt; 60 to start a new page.
        /// </summary>
        long lineCount = 61;
        /// <summary>
        /// Width of the dash rules: "-".PadLeft(75, '-') yields 75 dashes.
        /// </summary>
        int lineLength = 75;
        /// <summary>
        /// Printed by each heading and then incremented, so the first heading shows page 1; the
        /// loops test pageNo != 1 to skip a page break before the very first heading.
        /// </summary>
        long pageNo = 1;
        StringBuilder strrpttext = new StringBuilder();
        Amount2Words amtword = new Amount2Words();

        clsBlist27eDB objBlist27e = new clsBlist27eDB();

        #endregion

        #region Public Variables

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        public string SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }
        public string ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Produces the detailed list: loads the rows, prints them via GenerateReport, then appends
        /// the last sub-treasury total (only when PAODTOFlag is true), then the total, voucher
        /// count and amount in words for the last p2dpcode group, and finally the grand total and
        /// overall voucher count. Any exception is rethrown as an ApplicationException carrying
        /// only the message.
        /// </summary>
        public void GenerateBlist27eReport(string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            try
            {
                // Runs with the same range and office code before the rows are fetched, so the
                // fetch sees whatever this step has written.
                objBlist27e.AllocateVnoBList27E(fromdate, todate, TOCode);
                dtBlist27e = objBlist27e.GetBlist27EforNonGazOff(fromdate,todate,TOCode);

                GenerateReport(TOCode);

                // This page-overflow check is repeated before each closing block: past 60 lines,
                // the page is closed with a rule and a page break, and the heading is reprinted
                // (count reset to 0, then the heading adds 9).
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading(TOCode);
                }


                if (clsReportUtil.PAODTOFlag(TOCode))
                {
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    // Closes the last sub-treasury group, which the loop only closes on a change.
                    // The "{0:####}" custom format prints nothing for 0, so a zero total shows a
                    // blank amount.
                    strrpttext.Append(string.Format("\r\n{0,-25}{1,38}", "Sub Treasury Total", string.Format("{0:####}", stamt)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    lineCount = lineCount + 3;
                }
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading(TOCode);
                }
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // Total of the last p2dpcode group; the loop prints this block only when the code
                // changes, so the final group needs it here.
                strrpttext.Append(string.Format("\r\n{0,-25}{1,38}", "Total", string.Format("{0:####}", mhamt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                cnt = 0;
                // amt2Word is given the same group total that is printed on the Total line above.
                strrpttext.Append("\r\n Rupees " + amtword.amt2Word(mhamt) + " only");
                strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading(TOCode);
                }
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // Grand total over every row, followed by slno, which by now equals the number of
                // rows in the table.
                strrpttext.Append(string.Format("\r\n{0,-25}{1,38}", "Grand Total", string.Format("{0:####}", gramt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append("\r\nTotal number of Vouchers :  " + slno.ToString());
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                // Reached only when every step succeeded; on an exception ReportText keeps its
                // previous value.
                m_rptText = strrpttext.ToString();
            }
            catch
                (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Prints one line per row in table order and emits group totals when the key changes, so a
        /// code that reappears after another one starts a new group. With PAODTOFlag true, a change
        /// of STOCode or p2dpcode first prints the Sub Treasury Total. A change of p2dpcode then
        /// prints the code total, voucher count, amount in words and signature line, forces a new
        /// page and prints the new code's line.
        /// </summary>
        void GenerateReport(string TOCode)
        {
            try
            {
                foreach (System.Data.DataRow dr in dtBlist27e.Rows)
                {
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                        if (pageNo != 1)
                        {
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        ReportColumnHeading(TOCode);
                    }
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                    }
                    // Skipped on the first row, when there are no previous codes to compare
                    // against.
                    if (tempmhcode != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                            // The STOCode comparison is exact, while the p2dpcode comparison
                            // ignores letter case.
                            if (dr["STOCode"].ToString() != tempstocode || dr["p2dpcode"].ToString().ToUpper() != tempmhcode.ToUpper())
                            {
                                if (lineCount > 60)
                                {
                                    lineCount = 0;
                                    strrpttext.Append("\r\n");
                                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                                    strrpttext.Append(clsReportUtil.PageBreak());
                                    ReportColumnHeading(TOCode);
                                }
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(string.Format("\r\n{0,-25}{1,38}", "Sub Treasury Total", string.Format("{0:####}", stamt)));
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                lineCount = lineCount + 3;
                                stamt = 0;
                            }
                        }
                        // Case-insensitive, so codes that differ only in letter case stay in one
                        // group.
                        if (dr["p2dpcode"].ToString().ToUpper() != tempmhcode.ToUpper())
                        {
                            if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeading(TOCode);
                            }
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,38}", " Total", string.Format("{0:####}", mhamt)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append("\r\n Rupees " + amtword.amt2Word(mhamt) + " only");
                            strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");

                            // The closing block always ends the page, however many lines remain.
                            // The count is reset before the heading adds 9, and the 4 added below
                            // covers the code line, so the first row of the new group starts at
                            // 13.
                            lineCount = 0;
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading(TOCode);

                            // Code line for the new group: the code and a colon in 12 columns,
                            // then its description from GetRefPenDescription.
                            strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", dr["p2dpcode"].ToString()+":", clsReportUtil.GetRefPenDescription(dr["p2dpcode"].ToString())));
                            lineCount = lineCount + 4;
                            mhamt = 0;
                            cnt = 0;
                        }
                    }
                    // slno is still 0 only on the first row, so this prints the code line for the
                    // first group; later groups get theirs from the change block above.
                    if (slno == 0)
                    {
                        strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", dr["p2dpcode"].ToString() + ":", clsReportUtil.GetRefPenDescription(dr["p2dpcode"].ToString())));
                        strrpttext.Append("\r\n");
                        lineCount=lineCount+1;
                    }
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                        strrpttext.Append("\r\n");
                        strrpttext.Append("-".PadLeft(lineLength, '-'));
                        strrpttext.Append(clsReportUtil.PageBreak());
                        ReportColumnHeading(TOCode);
                    }
                    // Detail line: date, token, voucher and PPO number left-aligned in widths 12,
                    // 17, 10 and 12, the amount right-aligned in 12, then the sub-treasury name.
                    // The amount goes through Convert.ToInt32, the same conversion that feeds the
                    // three running totals below.
                    strrpttext.Append(string.Format("\r\n{0,-12}{1,-17}{2,-10}{3,-12}{4,12}{5,5}", dr["date1"].ToString(), dr["Tokenno"].ToString(), dr["Voucherno"].ToString(), dr["gpf_ppo"].ToString(), string.Format("{0:####}", Convert.ToInt32(dr["amt"])), stoname));

                    lineCount = lineCount + 1;
                    // Each row adds to the code, sub-treasury and grand totals alike; only mhamt
                    // and stamt are reset at group ends.
                    mhamt = mhamt + Convert.ToInt32(dr["amt"]);
                    stamt = stamt + Convert.ToInt32(dr["amt"]);
                    gramt = gramt+Convert.ToInt32(dr["amt"]);

                    // Stored after printing so the next row compares against this one. These
                    // column names differ only in case from the ones read above; DataRow lookup by
                    // name falls back to a case-insensitive match.
                    tempstocode = dr["stocode"].ToString();
                    tempmhcode = dr["p2dpcode"].ToString();
                    slno = slno + 1;
                    cnt = cnt + 1;
                }
            }
            catch
                (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }
        /// <summary>
        /// Appends the page heading: title with page number, subtitle, office name, date range, the
        /// fixed sub-account line, and column captions between dash rules. It advances pageNo and
        /// adds 9 to lineCount, so callers reset lineCount before calling it on a new page.
        /// </summary>
        void ReportColumnHeading(string TOCode)
        {
            // pageNo++ prints the current value and then advances it.
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", m_title, "\t\tPage No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,30}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // "From:" padded left to 45 puts 40 spaces before it, and the from-date is padded
            // right to 15, so a 10-character date is followed by 5 spaces before "To:". A null
            // date would throw here, which is why both generate methods set fromdate1 and todate1
            // first.
            m_rptcolhead = m_rptcolhead + "\r\n" + "From:".PadLeft(45, spaceChar) + fromdate1.PadRight(15, spaceChar) + "To:" + todate1 + "\n";
            m_rptcolhead += "\r\nSub. Account No.:27E";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-10}{1,-20}{2,-10}{3,-18}{4,-12}{5,5}", "Date", "Token Number", "Vr.No.", "P P O Number", "Amount", "STO");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount = lineCount + 9;
            
        }
        /// <summary>
        /// Same layout as ReportColumnHeading, but with a fixed title and the abstract's captions;
        /// it also advances pageNo and adds 9 lines.
        /// </summary>
        void ReportColumnHeadingAbstract(string TOCode)
        {
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", "B. List for Pension Payments(Other States)", "Page No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,30}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolhead = m_rptcolhead + "\r\n" + "From:".PadLeft(45,spaceChar) + fromdate1.PadRight(15,spaceChar) + "To:" + todate1 + "\n";
            m_rptcolhead += "\r\nSub. Account No.:27E";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-7}{1,-25}{2,-12}{3,-15}", "Sl. No", "Description", "Amount", "No of vouchers");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount = lineCount + 9;
        }
        /// <summary>
        /// Produces the abstract: one line per p2dpcode with its amount and voucher count, then the
        /// total amount, the count of all rows and the amount in words. It resets lineCount, mhamt,
        /// gramt, slno and tempmhcode so the first row starts a page and grouping starts fresh, and
        /// it makes no allocation call before reading the rows.
        /// </summary>
        public void GenerateBlist27eAbstract(string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            lineCount = 61;
            mhamt = 0;
            gramt = 0;
            slno = 0;
            tempmhcode = null;
            try
            {
                dtBlist27e = objBlist27e.GetBlist27EforNonGazOff(fromdate, todate, TOCode);
                GenerateAbstractReport(TOCode);

                
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeadingAbstract(TOCode);
                }
                // The loop prints a group only when the next code differs, so the last group is
                // printed here from the values left in tempmhcode, mhamt and noofvouchers.
                slno = slno + 1;
                strrpttext.Append(string.Format("\r\n{0,-7}{1,-25}{2,-10}{3,10}", slno.ToString(), clsReportUtil.GetRefPenDescription(tempmhcode), string.Format("{0:####}",mhamt),noofvouchers));
               
               
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeadingAbstract(TOCode);
                }
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // The third column is the number of vouchers: every row, as the head lines count them.
                strrpttext.Append(string.Format("\r\n{0,-15}{1,22}{2,15}", "Total", string.Format("{0:####}", gramt),dtBlist27e.Rows.Count));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // The words are for gramt, the grand total, not for a single group.
                strrpttext.Append("\r\n Rupees " + amtword.amt2Word(gramt) + " only");
                strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch
                (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }
        void GenerateAbstractReport(string TOCode)
        {
            try
            {
                foreach (System.Data.DataRow dr in dtBlist27e.Rows)
                {
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                        if (pageNo != 1)
                        {
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        ReportColumnHeadingAbstract(TOCode);
                    }
                    if (tempmhcode != null)
                    {
                        if (dr["p2dpcode"].ToString().ToUpper()!= tempmhcode.ToUpper())
                        {
                            if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeadingAbstract(TOCode);
                            }
                            // Here slno is the serial number of the summary line, not a row count.
                            slno = slno + 1;
                            strrpttext.Append(string.Format("\r\n{0,-7}{1,-25}{2,-10}{3,10}", slno.ToString(), clsReportUtil.GetRefPenDescription(tempmhcode), string.Format("{0:####}",mhamt),noofvouchers));
                            lineCount = lineCount + 1;
              
                            mhamt = 0;
                            noofvouchers = 0;
                        }
                    }
                    
                    mhamt = mhamt + Convert.ToInt32(dr["amt"]);
                    gramt = gramt + Convert.ToInt32(dr["amt"]);
                    
                    tempmhcode = dr["p2dpcode"].ToString();
                    noofvouchers = noofvouchers + 1;
                }
            }
            catch
                (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }
        #endregion

    }
}
