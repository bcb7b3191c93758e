/*
 * Builds a fixed-width text voucher report for one sub-account over a date range and leaves it in
 * ReportText. GenerateBpenReport asks the data layer to allocate voucher numbers, then fetches the
 * rows. GenerateReport walks those rows and groups them by the first 11 characters of p2dpcode
 * and, when PAODTOFlag holds for the treasury code, by STO code, printing a subtotal whenever a
 * group changes. The closing subtotals, grand total and voucher count are printed back in
 * GenerateBpenReport. All methods share the builder, the line and page counters, the running
 * totals and the previous row's codes. None of these fields are reset between calls, so a second
 * call on the same instance appends to the earlier text and totals.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsBlistpenBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string m_rptText;
        private string m_rptcolhead;
        clsBlistpenDB objBpenDB = new DataAccess.ReportClass.clsBlistpenDB();
        DataTable dtBpen;
        DataTable dtrefp3;
        private char spaceChar = ' ';
        /// <summary>
        /// lineCount starts at 61, above the 60-line threshold, so the first row processed prints
        /// the column heading at once. pageNo starting at 1 keeps the rule and page break off the
        /// top of the first page.
        /// </summary>
        private Int64 lineCount = 61, pageNo = 1;
        private int lineLength = 90;
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// tempstocode and tempmhcode hold the STO code and 11-character head code of the last
        /// printed row and are compared with each new row to detect a group change. tempmhcode
        /// stays null until a row is printed.
        /// </summary>
        string temptokenno,tempdate,tempdocode,tempstocode,tempmhcode,tempamount,stoname;
        string fromdate1, todate1, msano;
        Int64 slno;
        /// <summary>
        /// mhamt totals the current head group, stamt the current sub-treasury group, and gramt
        /// every printed row. slno counts printed vouchers.
        /// </summary>
        double mhamt, stamt, gramt;

        public clsBlistpenBZ()
        {
        }

        #region Public Property

        public string Title
        {
            set { m_title = value; }
            get { return m_title; }
        }

        public string SubTitle
        {
            set { m_subtitle = value; }
            get { return m_subtitle; }
        }

        public string ReportHead
        {
            set { m_reporthead = value; }
            get { return m_reporthead; }
        }
        public string ReportText
        {
            set { m_rptText = value; }
            get { return m_rptText; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Only rows that GenerateReport prints reach the totals. After the loop, each pending
        /// total is checked against the page limit before it is printed.
        /// </summary>
        public void GenerateBpenReport(string sacno, string fromdate, string todate, string dotype, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate; msano = sacno;
            try
            {
                objBpenDB.AllocateVnoBpen(sacno,fromdate,todate,dotype,TOCode);
                dtBpen = objBpenDB.GetDataforBPen15B26CFA(sacno,fromdate,todate,dotype,TOCode);
                GenerateReport(TOCode);
                // Before each closing block, a page that has passed 60 lines is closed with a rule
                // and a page break, and a new heading follows, so the totals do not run past the
                // page.
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading(TOCode);
                }
                // GenerateReport prints a sub-treasury total only when the next row starts a new
                // group, so the last group's total is printed here.
                if (clsReportUtil.PAODTOFlag(TOCode) && stamt != 0)// if PAOTOFlag is true print last subtotal for last mh group
                {
                    strrpttext.Append("\r\n"); strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n{0,-27}{1,62}", "Sub Treasury Total", string.Format("{0:####.##}", stamt)));
                    lineCount+=2;
                }
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading(TOCode);
                }// print total at last mh group
                // A non-zero mhamt means the last head group has not been totalled. Unlike the
                // others, this block does not add to lineCount.
                if (mhamt != 0)
                {strrpttext.Append("\r\n");strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n{0,-25}{1,65}", "Total", string.Format("{0:####.##}", mhamt)));
                    strrpttext.Append("\r\n");strrpttext.Append("-".PadLeft(lineLength, '-'));
                }
                if (lineCount > 60)// grand total
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading(TOCode);
                }
                // The "{0:####.##}" pattern drops trailing zeros and prints an empty field for
                // zero. For example, 100 + 250.5 + 49.5 gives gramt 400, which prints as "400".
                strrpttext.Append(string.Format("\r\n{0,-25}{1,65}", "Grand Total", string.Format("{0:####.##}", gramt)));
                strrpttext.Append("\r\n");strrpttext.Append("-".PadLeft(lineLength, '-'));strrpttext.Append("\r\nTotal number of Vouchers :  "+(slno));
                strrpttext.Append("\r\n");strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (Exception e)
            {
                // Only the message is carried over. The original exception type and stack trace
                // are lost.
                throw new ApplicationException(e.Message);
            }
        }
        
        #endregion
        #region private methods

        /// <summary>
        /// Each row is either printed or skipped. A printed row updates all three totals and the
        /// previous-row codes, and these drive the group-change checks on the next row.
        /// </summary>
        private void GenerateReport(string TOCode)
        {
            try
            {
                foreach (DataRow dr in dtBpen.Rows)
                {    if (lineCount > 60)
                            {    lineCount = 0;
                            // On the first page the heading is printed without a closing rule or
                            // page break.
                            if (pageNo != 1)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                            }
                            ReportColumnHeading(TOCode);}
                    // Group-change checks are skipped until the first row has been printed.
                    if (tempmhcode!=null)
                    { 
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());

                            // Because && binds tighter than ||, the length guard applies only to
                            // the head comparison. Any change of STO code counts as a group change
                            // on its own.
                            if ((dr["STOCode"].ToString() != tempstocode || dr["p2dpcode"].ToString().Length >= 11 && dr["p2dpcode"].ToString().Substring(0, 11) != tempmhcode))
                                {
                                   if (lineCount > 60)
                                    {
                                        lineCount = 0;
                                        strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                        strrpttext.Append(clsReportUtil.PageBreak());
                                        ReportColumnHeading(TOCode);
                                    }
                                    // The subtotal is printed only when something has been added
                                    // to it since the last reset. Printing it adds 2 lines and
                                    // clears stamt.
                                    if (stamt != 0) // if PAOTOFlag true print subtotal amt
                                    {strrpttext.Append("\r\n");strrpttext.Append("-".PadLeft(lineLength, '-'));
                                        strrpttext.Append(string.Format("\r\n{0,-27}{1,63}", "Sub Treasury Total", string.Format("{0:####.##}", stamt)));
                                        lineCount+=2; stamt = 0;}}}
                        // A change in the first 11 characters of p2dpcode closes the head group.
                        // The " Total" line and its two rules add 3 lines, and mhamt is cleared.
                        if (dr["p2dpcode"].ToString().Length >= 11 && dr["p2dpcode"].ToString().Substring(0, 11) != tempmhcode)
                        {   if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeading(TOCode);
                            }// print total at last mh group
                            if (mhamt != 0)
                            {strrpttext.Append("\r\n"); strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(string.Format("\r\n{0,-25}{1,65}", " Total", string.Format("{0:####.##}", mhamt)));
                                strrpttext.Append("\r\n"); strrpttext.Append("-".PadLeft(lineLength, '-'));
                                mhamt = 0;lineCount+=3;}}}
                    // For sub-account "26C", a row is printed when p2dpcode is not null and either
                    // Nature is not P, O or C, or SPF26CExists returns true for the row's
                    // 11-character head.
                    if (msano == "26C")
                    {
                        if (dr["p2dpcode"] != DBNull.Value && (dr["Nature"].ToString() != "P" && dr["Nature"].ToString() != "O" && dr["Nature"].ToString() != "C" || objBpenDB.SPF26CExists(dr["p2dpcode"].ToString().Substring(0, 11))))
                        {
                            // The head code and its budget subheading are printed above the first
                            // voucher and again whenever the head changes.
                            if (slno == 0 || dr["p2dpcode"].ToString().Substring(0, 11) != tempmhcode) // print MH only once per group
                            {
                                strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", dr["p2dpcode"].ToString().Substring(0, 11), clsReportUtil.GetmBudSubheading(dr["p2dpcode"].ToString().Substring(0, 11))));
                                strrpttext.Append("\r\n");lineCount += 1;}
                            // When the flag is off, stoname keeps whatever value it already had.
                            // It is null before any assignment, so that column prints blank.
                            if (clsReportUtil.PAODTOFlag(TOCode)) //show sto name instead of sto code
                            { stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString()); }
                            // GetDODescription receives the docode together with characters 5 to 8
                            // of the token number.
                            strrpttext.Append(string.Format("\r\n{0,-12}{1,-17}{2,-10}{3,-27}{4,-12}{5,12}{6,5}", dr["date1"].ToString(), dr["Tokenno"].ToString(), dr["voucherno"].ToString(),
                                    clsReportUtil.GetDODescription(dr["docode"].ToString(), dr["Tokenno"].ToString().Substring(4, 4)), dr["gpf_ppo"].ToString(), string.Format("{0:####.##}", Convert.ToDouble(dr["amt"])), stoname));
                            lineCount += 1;
                            mhamt = mhamt + Convert.ToDouble(dr["amt"]);
                            stamt = stamt + Convert.ToDouble(dr["amt"]);
                            gramt = gramt + Convert.ToDouble(dr["amt"]);
                            tempstocode = dr["stocode"].ToString();
                            tempmhcode = dr["p2dpcode"].ToString().Substring(0, 11);
                            slno++;
                        }
                    }
                        else // sal 15 and sal 16
                        {
                            // For any other sub-account, only rows with Nature "S" are printed.
                            // These rows get no head line, but they still feed the totals and the
                            // group codes.
                            if (dr["Nature"].ToString() == "S") //Aid Account
                            {
                                strrpttext.Append(string.Format("\r\n{0,-12}{1,-17}{2,-10}{3,-27}{4,-12}{5,12}{6,5}", dr["date1"].ToString(), dr["Tokenno"].ToString(), dr["voucherno"].ToString(),
                                        clsReportUtil.GetDODescription(dr["docode"].ToString(), dr["Tokenno"].ToString().Substring(4, 4)), dr["gpf_ppo"].ToString(), string.Format("{0:####.##}", Convert.ToDouble(dr["amt"])), stoname));
                                lineCount += 1;
                                mhamt = mhamt + Convert.ToDouble(dr["amt"]);
                                stamt = stamt + Convert.ToDouble(dr["amt"]);
                                gramt = gramt + Convert.ToDouble(dr["amt"]);
                                tempstocode = dr["stocode"].ToString();
                                tempmhcode = dr["p2dpcode"].ToString().Substring(0, 11);
                                slno++;
                            }
                        }
                    
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Appends the title with the page number, the subtitle, the office name, the date range,
        /// the sub-account, and the column labels between two rules. Page numbers increase with
        /// each heading, and lineCount goes up by 9.
        /// </summary>
        private void ReportColumnHeading(string TOCode)
        {
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", m_title, "\t\tPage No.", pageNo++));
            strrpttext.Append( string.Format("\r\n\t{0,30}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // Each date must be at least 10 characters long. Characters 0–1 and 3–4 swap places,
            // and 6–9 are kept as the year, so "ab/cd/yyyy" prints as "cd/ab/yyyy".
            m_rptcolhead += "\r\n" + "From:".PadLeft(50, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(45, spaceChar);
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-10}{1,-20}{2,-10}{3,-25}{4,-15}{5,-12}{6,5}", "Date", "Token Number", "Vr. No.", "Drawing Officer", "P P O Number", "Amount","STO");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9;
        }
        #endregion
    }
}
