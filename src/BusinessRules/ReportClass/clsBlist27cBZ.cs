/*
 * Builds fixed-width plain-text B-List 27C reports from DataTables returned by clsBlist27cDB and
 * exposes the finished text through ReportText. Each public Generate method resets some shared
 * fields, runs a private loop over the rows and then prints the final group totals and the grand
 * total itself. The loop prints detail lines and emits subtotals whenever a row's grouping keys
 * differ from the previous row's, so a group stays together only if rows arrive sorted by those
 * keys. All formats share one StringBuilder, the running totals, the previous-row keys and a line
 * counter. Before each block is written, a page eject helper checks the counter against 60 and
 * starts a new page with column headings.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Business layer for B-List 27C reports
    /// </summary>
    public class clsBlist27cBZ
    {
        #region Variables and Properties

        /// <summary>
        /// Title, subtitle and report head are printed only in the abstract page heading built by
        /// PageHeading.
        /// </summary>
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        /// <summary>
        /// Final report text, assigned at the end of each public Generate method and again by
        /// GenerateAbsReport1.
        /// </summary>
        private string m_rptText;
        /// <summary>
        /// Column heading block, replaced rather than appended on every heading call.
        /// </summary>
        private string m_rptcolhead;
        /// <summary>
        /// Detail rows loaded by a public Generate method and walked by its matching private
        /// generator.
        /// </summary>
        private DataTable dtBlist27c;
        /// <summary>
        /// Adjustment rows fetched for one sub-account at a time inside
        /// GenerateReportforSAAbstract.
        /// </summary>
        private DataTable dtBlist27c1;
        private DataTable dtrefp3;
        private DataTable dtBList27c2;
        /// <summary>
        /// Keys of the previously printed row: DO code, sub-treasury code, the upper-cased first 11
        /// characters of p2dpcode, and p1dpcode for the sub-account abstract. A null tempmhcode
        /// means no row has been printed yet, so the first row closes no group.
        /// </summary>
        private string tempdocode;
        private string tempstocode;
        private string tempmhcode;
        private string tempmhcode1;
        /// <summary>
        /// Last sub-treasury name looked up; it is only refreshed when PAODTOFlag is true, and a
        /// null value prints as blank.
        /// </summary>
        private string stoname;
        private string fromdate1;
        private string todate1;
        /// <summary>
        /// Counts every detail row in the report; the value 0 marks the first row, which gets an
        /// extra heading line. Each public method resets it to 0 at the end.
        /// </summary>
        private double slno;
        /// <summary>
        /// cnt counts vouchers in the current major head (the current p1dpcode group in the
        /// sub-account abstract); dcnt counts vouchers in the current DO group of the cheque
        /// report.
        /// </summary>
        private double cnt;
        private double dcnt;
        private double amt1;
        private double amt2;
        private double amt3;
        /// <summary>
        /// mhamt1 is the p1dpcode group total in the sub-account abstract, mhamt the major-head
        /// total, doamt the DO total and gramt the grand total.
        /// </summary>
        private double mhamt1;
        private double mhamt;
        private double doamt;
        private double gramt;
        /// <summary>
        /// Nature O totals split into a cash column (c, rows of type "C") and an adjustment column
        /// (d), each kept at head, sub-treasury and grand level.
        /// </summary>
        private double mhamtc;
        private double stamtc;
        private double gramtc;
        private double mhamtd;
        private double stamtd;
        private double gramtd;
        /// <summary>
        /// Current row's amount, placed in exactly one of the two columns; the other is 0.
        /// </summary>
        private double amtc;
        private double amtd;
        /// <summary>
        /// Both strings are built with +=, so every call appends to what is already there instead
        /// of replacing it.
        /// </summary>
        private string m_rptcolhead1;
        private string m_rptpagehead;
        /// <summary>
        /// Vouchers in the current sub-treasury group, printed with the STO total and then reset.
        /// </summary>
        private int Vno;
        private char spaceChar = ' ';
        /// <summary>
        /// Starts above the 60-line limit, so the first page eject check (61 &gt; 60) prints
        /// headings before any data line.
        /// </summary>
        private double lineCount = 61d;
        /// <summary>
        /// Width of dashed dividers; 80 on a new instance, while the Nature O and sub-account entry
        /// points set it to 100 and 75 and leave it there.
        /// </summary>
        private int lineLength = 80;
        /// <summary>
        /// Next page number to print; heading methods print it and then post-increment it.
        /// </summary>
        private double pageNo = 1d;
        /// <summary>
        /// While this is true and pageNo is 1, the cheque page eject skips the divider and page
        /// break, so the cheque report does not open with an empty page.
        /// </summary>
        private bool bof = true;
        /// <summary>
        /// Collects all output; no method clears it, so successive Generate calls on one instance
        /// append to the same text.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        private clsBlist27cDB objBlist27cDB = new clsBlist27cDB();

        public clsBlist27cBZ()
        {
        }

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

        #region Public functions

        /// <summary>
        /// Generates the B-List 27C report for cheque payments
        /// </summary>
        public void GenerateBlist27CReportforCheque(string fromdate, string todate, string TOCode)
        {
            // Stored in fields because the heading builders read them. They must be at least 10
            // characters, with fields at positions 0-1, 3-4 and 6-9.
            fromdate1 = fromdate;
            todate1 = todate;
            tempmhcode = null;
            try
            {
                // Nature code "Q" selects cheque rows; allocation runs with the same arguments
                // before the fetch.
                objBlist27cDB.AllocateVnoBList27C(fromdate, todate, "Q", TOCode);
                dtBlist27c = objBlist27cDB.GetDataforBList27C(fromdate, todate, "Q", TOCode);
                GenerateReportforCheque(TOCode);
                // The loop closes a group only when a later row differs, so the last DO and head
                // groups are still open and are closed by the block below.
                pageejectcheque(TOCode);
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // tempdocode is still null when there were no rows. The #### custom format rounds
                // to a whole number and prints a zero total as an empty string.
                if (tempdocode != null)
                    strrpttext.Append(string.Format("\r\n{0,-35}{1,22}", "DO Code:(" + tempdocode.ToString() + ")" + clsReportUtil.GetDODescription(tempdocode.ToString(), tempstocode), string.Format("{0:####}", doamt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // Label left-aligned in 25 characters, four blanks, then the count right-aligned
                // in 5.
                strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", dcnt));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                doamt = 0d;
                dcnt = 0d;
                // Lines already written are added afterwards so the next eject check accounts for
                // them.
                lineCount += 6d;
                pageejectcheque(TOCode);
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // With no rows, tempmhcode is null and this prints "Total()".
                strrpttext.Append(string.Format("\r\n{0,-35}{1,35}", "Total(" + tempmhcode + ")", string.Format("{0:####}", mhamt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                lineCount += 6d;
                mhamt = 0d;
                cnt = 0d;
                pageejectcheque(TOCode);
                strrpttext.Append(string.Format("\r\n{0,-35}{1,38}", "Grand Total", string.Format("{0:####}", gramt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append("\r\nTotal number of Vouchers :  " + slno.ToString());
                gramt = 0d;
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                // Captured only after all totals are appended; slno is reset so a later run on
                // this instance treats its first row as first again.
                m_rptText = strrpttext.ToString();
                slno = 0d;
            }
            catch (Exception ex)
            {
                // Callers receive an ApplicationException carrying only the message; the original
                // exception type and stack trace are not attached.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Generates the B-List 27C report for non self drawing officers
        /// </summary>
        public void GenerateBlist27CReportforNatureO(string fromdate, string todate, string TOCode)
        {
            // Unlike the cheque entry point, this one resets layout and counters first: 61 forces
            // headings on the first check, and 100 widens dividers for the cash and adjustment
            // columns.
            fromdate1 = fromdate;
            todate1 = todate;
            lineCount = 61d;
            lineLength = 100;
            tempmhcode = null;
            mhamt = 0d;
            gramt = 0d;
            pageNo = 1d;
            try
            {
                // Nature code "O" selects rows for non self drawing officers.
                objBlist27cDB.AllocateVnoBList27C(fromdate, todate, "O", TOCode);
                dtBlist27c = objBlist27cDB.GetDataforBList27C(fromdate, todate, "O", TOCode);
                GenerateReportforNatureO(TOCode);
                pageejectNatureO(TOCode);
                // The sub-treasury total exists only when PAODTOFlag is true, matching the STO
                // grouping done in the loop.
                if (clsReportUtil.PAODTOFlag(TOCode))
                {
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n{0,-15}{1,56}{2,20}", "Sub Treasury Total", string.Format("{0:####.##}", stamtc), string.Format("{0:####.##}", stamtd)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    stamtc = 0d;
                    stamtd = 0d;
                    lineCount += 4d;
                }
                pageejectNatureO(TOCode);
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // Closes the last major head with separate cash and adjustment totals.
                strrpttext.Append(string.Format("\r\n{0,-15}{1,53}{2,20}", "Total(" + tempmhcode + ")", string.Format("{0:####.##}", mhamtc), string.Format("{0:####.##}", mhamtd)));
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                lineCount += 6d;
                mhamt = 0d;
                cnt = 0d;
                pageejectNatureO(TOCode);
                // gramtc and gramtd are printed here but not reset by this method.
                strrpttext.Append(string.Format("\r\n{0,-15}{1,56}{2,20}", "Grand Total", string.Format("{0:####.##}", gramtc), string.Format("{0:####.##}", gramtd)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append("\r\nTotal number of Vouchers :  " + slno.ToString());
                gramt = 0d;
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
                pageNo = 1d;
                slno = 0d;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Generates the B-List 27C sub account abstract report
        /// </summary>
        public void GenerateBlist27CReportforSAAbstract(string fromdate, string todate, string TOCode)
        {
            // No voucher number allocation runs for this report; only the abstract rows are
            // fetched.
            fromdate1 = fromdate;
            todate1 = todate;
            lineCount = 61d;
            lineLength = 75;
            tempmhcode = null;
            mhamt = 0d;
            gramt = 0d;
            try
            {
                dtBlist27c = objBlist27cDB.GetBlist27CAbstract(fromdate, todate, TOCode);
                GenerateReportforSAAbstract(TOCode);
                // Page ejects here label a new page with tempmhcode1, the last p1dpcode printed.
                pageejectSAAbstract(tempmhcode1, TOCode);
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                // Closes the last inner group (major head), then the last p1dpcode group, then
                // prints the grand total, in that order.
                strrpttext.Append(string.Format("\r\n{0,-20}{1,25}", "Total", string.Format("{0:####.##}", mhamt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                lineCount += 4d;
                mhamt = 0d;
                pageejectSAAbstract(tempmhcode1, TOCode);
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(string.Format("\r\n{0,-20}{1,25}", tempmhcode1 + ":Total", string.Format("{0:####.##}", mhamt1)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                lineCount += 2d;
                cnt = 0d;
                pageejectSAAbstract(tempmhcode1, TOCode);
                strrpttext.Append(string.Format("\r\n{0,-20}{1,25}", "Grand Total", string.Format("{0:####.##}", gramt)));
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append("\r\nTotal number of Vouchers :  " + slno.ToString());
                gramt = 0d;
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
                pageNo = 1d;
                slno = 0d;
                // The drawing-officer abstract follows the page break. GenerateAbsReport1
                // reassigns m_rptText with everything in strrpttext, so the text set above becomes
                // its prefix.
                dtBList27c2 = objBlist27cDB.GetBlist27CAbstract1(fromdate, todate, TOCode);
                ReportAbsColumnHeading();
                GenerateAbsReport1(TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Appends a divider, the S.No / Drawing Officer / Amount header line and a second divider;
        /// called once per sub-account run.
        /// </summary>
        private void ReportAbsColumnHeading()
        {
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
            m_rptcolhead1 += string.Format("\r\n\t{0,-10}{1,15}{2,10}{3,-10}", "S.No", "Drawing Officer", "", "     Amount");
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Appends the abstract page header: title, subtitle, date range, sub-account number from
        /// clsReportUtil.ReportSANO and report head. Each date swaps its first two fields, so
        /// "AA/BB/CCCC" prints as "BB/AA/CCCC".
        /// </summary>
        private void PageHeading()
        {
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead += "\r\n\t" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptpagehead = m_rptpagehead + "\r\n\tSub Account No.:" + clsReportUtil.ReportSANO;
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_reporthead);
            m_rptpagehead += "\r\n\t";
        }

        /// <summary>
        /// Lists each drawing officer's amount with serial numbers that restart per head, where a
        /// head is the first 11 characters of DPCode. It prints an MH Total when the head changes
        /// and a grand total after the last row. pageNo is set to 1 and incremented before
        /// printing, so this section's first page shows 2.
        /// </summary>
        private void GenerateAbsReport1(string TOCode)
        {
            bool isFirst = true;
            int serialNo = 0;
            pageNo = 1d;
            string doDescription = "";
            string prevDpCode = "";
            double mhTotal = 0d;
            double grandTotal = 0d;
            try
            {
                PageHeading();
                pageNo++;
                strrpttext.Append(string.Format("\r\n\t{0,-50}", "ABSTRACT REPORT"));
                strrpttext.Append(string.Format("\r\n\t{0,60}", "Page No :" + pageNo.ToString()));
                strrpttext.Append(m_rptpagehead);
                // With an empty table only the page heading is printed.
                if (dtBList27c2.Rows.Count > 0)
                {
                    foreach (DataRow row in dtBList27c2.Rows)
                    {
                        // lineCount carries over from the sub-account section, so the first row
                        // may already trigger a page break.
                        if (lineCount > 60d)
                        {
                            pageNo++;
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append(string.Format("\r\n\t{0,-50}", "ABSTRACT REPORT"));
                            strrpttext.Append(string.Format("\r\n\t{0,60}", "Page No :" + pageNo.ToString()));
                            strrpttext.Append(m_rptpagehead);
                        }
                        // The column header is printed on the first row and after every page
                        // break; lineCount restarts at 0 plus the 3 header lines.
                        if (isFirst || lineCount > 60d)
                        {
                            lineCount = 0d;
                            strrpttext.Append("\r\n\t" + m_rptcolhead1);
                            // Seeds prevDpCode so the first row never triggers an empty "MH Total"
                            // line. After a page break the previous row's code is kept, so no
                            // subtotal is lost.
                            if (isFirst)
                                prevDpCode = row["DPCode"].ToString().Trim();
                            doDescription = row["docode"].ToString().Trim();
                            isFirst = false;
                            lineCount += 3d;
                        }
                        // Only the first 11 characters are compared, so codes differing later stay
                        // in one group. A DPCode shorter than 11 characters throws
                        // ArgumentOutOfRangeException, which is wrapped below.
                        if (prevDpCode.Substring(0, 11) != row["DPCode"].ToString().Substring(0, 11))
                        {
                            strrpttext.Append(Getline());
                            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,20}{2,4}{3,15}", "MH Total", prevDpCode, "", string.Format("{0:####.##}", mhTotal)));
                            strrpttext.Append(Getline());
                            lineCount += 3d;
                            // Each closed head total is added to the grand total here; the last
                            // open head is added after the loop.
                            grandTotal += mhTotal;
                            serialNo = 0;
                            mhTotal = 0d;
                        }
                        serialNo++;
                        // amt must convert to double; a DBNull value throws InvalidCastException.
                        mhTotal += Convert.ToDouble(row["amt"]);
                        doDescription = clsReportUtil.GetDODescription(row["docode"].ToString().Trim(), TOCode);
                        // The printed name comes from GetDODescription, not the raw docode.
                        strrpttext.Append(string.Format("\r\n\t{0,-10}{1,20}{2,4}{3,15}", serialNo, doDescription, "", string.Format("{0:####.##}", Convert.ToDouble(row["amt"].ToString()))));
                        prevDpCode = row["DPCode"].ToString();
                        lineCount++;
                    }
                    strrpttext.Append(Getline());
                    strrpttext.Append(string.Format("\r\n\t{0,-10}{1,20}{2,4}{3,15}", "MH Total", prevDpCode, "", string.Format("{0:####.##}", mhTotal)));
                    strrpttext.Append(Getline());
                    grandTotal += mhTotal;
                    strrpttext.Append(Getline());
                    strrpttext.Append(string.Format("\r\n\t{0,-30}{1,15}", "Grand Total", string.Format("{0:####.##}", grandTotal)));
                    strrpttext.Append(Getline());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // Placed after the try, so it runs only when no exception was thrown.
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Newline, tab, then a dashed divider of the current lineLength.
        /// </summary>
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Walks the cheque rows, printing a DO total when the DO code or head changes and a head
        /// total when the head changes. The opening eject prints page 1 headings when lineCount is
        /// above 60, as on a new instance.
        /// </summary>
        private void GenerateReportforCheque(string TOCode)
        {
            pageejectcheque(TOCode);
            try
            {
                foreach (DataRow row in dtBlist27c.Rows)
                {
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(row["STOCode"].ToString());
                    }
                    // True once a row has been printed, because tempmhcode is set at the end of
                    // each iteration.
                    if (tempmhcode != null || tempdocode == "")
                    {
                        // A head change also closes the DO group, so the DO total is always
                        // printed before the head total.
                        if (row["docode"].ToString() != tempdocode || row["p2dpcode"].ToString().Substring(0, 11) != tempmhcode)
                        {
                            pageejectcheque(TOCode);
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-35}{1,22}", "DO Code:(" + tempdocode.ToString() + ")" + clsReportUtil.GetDODescription(tempdocode.ToString(), tempstocode), string.Format("{0:####}", doamt)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", dcnt));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            doamt = 0d;
                            dcnt = 0d;
                            lineCount += 6d;
                        }
                        // Head change: print the head total, then set lineCount to 62 so the next
                        // eject starts a new page before the new head label.
                        if (row["p2dpcode"].ToString().Substring(0, 11).ToUpper() != tempmhcode)
                        {
                            pageejectcheque(TOCode);
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-35}{1,35}", "Total(" + tempmhcode + ")", string.Format("{0:####.##}", mhamt)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            lineCount = 62d;
                            pageejectcheque(TOCode);
                            strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", row["p2dpcode"].ToString().Substring(0, 11), ":" + clsReportUtil.GetmBudSubheading(row["p2dpcode"].ToString().Substring(0, 11))));
                            lineCount += 5d;
                            mhamt = 0d;
                            cnt = 0d;
                        }
                    }
                    // First row only: prints its DO and head labels as a heading.
                    if (slno == 0d)
                    {
                        strrpttext.Append(string.Format("\r\n{0,-50}", row["docode"].ToString() + ":" + clsReportUtil.GetDODescription(row["docode"].ToString(), row["TokenNo"].ToString())));
                        strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", row["p2dpcode"].ToString().Substring(0, 11).ToUpper(), clsReportUtil.GetmBudSubheading(row["p2dpcode"].ToString().Substring(0, 11))));
                        strrpttext.Append("\r\n");
                        lineCount += 2d;
                    }
                    // Also true for the first row, because tempdocode is still null, so that row
                    // gets a DO line as well.
                    if (row["docode"].ToString() != tempdocode || row["p2dpcode"].ToString().Substring(0, 11) != tempmhcode)
                    {
                        strrpttext.Append(string.Format("\r\n{0,-50}", row["docode"].ToString() + ":" + clsReportUtil.GetDODescription(row["docode"].ToString(), row["STOCode"].ToString())));
                        lineCount++;
                    }
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(row["STOCode"].ToString());
                    }
                    pageejectcheque(TOCode);
                    // Detail columns: date, token, voucher number, cheque number, amount to two
                    // decimals, and sub-treasury name.
                    strrpttext.Append(string.Format("\r\n{0,-12}{1,-17}{2,-10}{3,-12}{4,12}{5,5}", row["date1"].ToString(), row["Tokenno"].ToString(), row["voucherno"].ToString(), row["cvno"].ToString(), string.Format("{0:####.##}", Convert.ToDouble(row["amt"])), stoname));
                    lineCount++;
                    // Each amount feeds the head, DO and grand totals.
                    mhamt += Convert.ToDouble(row["amt"]);
                    doamt += Convert.ToDouble(row["amt"]);
                    gramt += Convert.ToDouble(row["amt"]);
                    // Keys are updated after printing so the next row is compared with this one;
                    // the head is stored upper-cased.
                    tempdocode = row["docode"].ToString();
                    tempmhcode = row["p2dpcode"].ToString().Substring(0, 11).ToUpper();
                    tempstocode = row["STOCode"].ToString();
                    slno++;
                    cnt++;
                    dcnt++;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Walks the Nature O rows with up to three group levels: sub-treasury (when PAODTOFlag is
        /// true), major head, and the whole report.
        /// </summary>
        private void GenerateReportforNatureO(string TOCode)
        {
            pageejectNatureO(TOCode);
            try
            {
                foreach (DataRow row in dtBlist27c.Rows)
                {
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(row["STOCode"].ToString());
                    }
                    if (tempmhcode != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            // The STO group closes when the sub-treasury or the head changes, and
                            // it prints the voucher count for that group.
                            if (row["stocode"].ToString() != tempstocode || row["p2dpcode"].ToString().Substring(0, 11).ToUpper() != tempmhcode)
                            {
                                pageejectNatureO(TOCode);
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(string.Format("\r\n{0,-15}{1,46}{2,20}{3,10}{4,4}", "STO Total", string.Format("{0:####.##}", stamtc), string.Format("{0:####.##}", stamtd), "No.of Vrs.", Vno.ToString()));
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                stamtc = 0d;
                                stamtd = 0d;
                                Vno = 0;
                                lineCount += 4d;
                            }
                        }
                        if (row["p2dpcode"].ToString().Substring(0, 11).ToUpper() != tempmhcode)
                        {
                            pageejectNatureO(TOCode);
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-15}{1,43}{2,20}", "Total(" + tempmhcode + ")", string.Format("{0:####.##}", mhamtc), string.Format("{0:####.##}", mhamtd)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            // Forces a new page for the next head, as in the cheque report.
                            lineCount = 62d;
                            pageejectNatureO(TOCode);
                            strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", row["p2dpcode"].ToString().Substring(0, 11), ":" + clsReportUtil.GetmBudSubheading(row["p2dpcode"].ToString().Substring(0, 11))));
                            lineCount += 2d;
                            cnt = 0d;
                            mhamtc = 0d;
                            mhamtd = 0d;
                        }
                    }
                    if (slno == 0d)
                    {
                        strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", row["p2dpcode"].ToString().Substring(0, 11).ToUpper(), clsReportUtil.GetmBudSubheading(row["p2dpcode"].ToString().Substring(0, 11))));
                        strrpttext.Append("\r\n");
                        lineCount++;
                    }
                    pageejectNatureO(TOCode);
                    // Only type "C" counts as cash; any other value goes to the adjustment column.
                    // The zero side prints blank under ####.##.
                    if (row["type"].ToString() == "C")
                    {
                        amtc = Convert.ToDouble(row["amt"]);
                        amtd = 0d;
                    }
                    else
                    {
                        amtd = Convert.ToDouble(row["amt"]);
                        amtc = 0d;
                    }
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(row["STOCode"].ToString());
                    }
                    // The drawing officer column shows the description returned by
                    // GetDODescription.
                    strrpttext.Append(string.Format("\r\n{0,-12}{1,-17}{2,-10}{3,-20}{4,12}{5,20}{6,5}", row["date1"].ToString(), row["Tokenno"].ToString(), row["voucherno"].ToString(), clsReportUtil.GetDODescription(row["docode"].ToString(), row["STOCode"].ToString()), string.Format("{0:####.##}", amtc), string.Format("{0:####.##}", amtd), stoname));
                    lineCount++;
                    // The split amount feeds the head, sub-treasury and grand totals for both
                    // columns.
                    mhamtc += amtc;
                    stamtc += amtc;
                    gramtc += amtc;
                    mhamtd += amtd;
                    stamtd += amtd;
                    gramtd += amtd;
                    // Previous-row keys for the next comparison; the head is stored upper-cased.
                    tempstocode = row["stocode"].ToString();
                    tempmhcode = row["p2dpcode"].ToString().Substring(0, 11).ToUpper();
                    slno++;
                    cnt++;
                    Vno++;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Groups rows by p1dpcode (outer) and major head (inner). For each row it prints one line
        /// per sub-account, with the row amount corrected by its adjustment rows.
        /// </summary>
        private void GenerateReportforSAAbstract(string TOCode)
        {
            try
            {
                foreach (DataRow row in dtBlist27c.Rows)
                {
                    if (tempmhcode != null)
                    {
                        // The inner total also closes when only the outer key changes, so it
                        // always precedes the outer total.
                        if (row["p2dpcode"].ToString().Substring(0, 11).ToUpper() != tempmhcode || row["p1dpcode"].ToString() != tempmhcode1)
                        {
                            pageejectSAAbstract(tempmhcode1, TOCode);
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-20}{1,25}", "Total", string.Format("{0:####.##}", mhamt)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            lineCount += 3d;
                            mhamt = 0d;
                        }
                        // Outer change: print the outer total and voucher count, then always start
                        // a new page whose heading names the new p1dpcode; the heading adds 9 to
                        // the reset counter.
                        if (row["p1dpcode"].ToString() != tempmhcode1)
                        {
                            pageejectSAAbstract(row["p1dpcode"].ToString(), TOCode);
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-20}{1,25}", tempmhcode1 + ":Total", string.Format("{0:####.##}", mhamt1)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            lineCount = 0d;
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeadingforSAAbstract(row["p1dpcode"].ToString(), TOCode);
                            mhamt1 = 0d;
                            cnt = 0d;
                        }
                        if (row["p2dpcode"].ToString().Substring(0, 11).ToUpper() != tempmhcode)
                        {
                            strrpttext.Append(string.Format("\r\n{0,-12}{1,-50}", row["p2dpcode"].ToString().Substring(0, 11), ":" + clsReportUtil.GetmBudSubheading(row["p2dpcode"].ToString().Substring(0, 11))));
                        }
                    }
                    // The heading label uses this row's p1dpcode.
                    pageejectSAAbstract(row["p1dpcode"].ToString(), TOCode);
                    if (slno == 0d)
                    {
                        strrpttext.Append(string.Format("\r\n{0,-12}{1,-50}", row["p2dpcode"].ToString().Substring(0, 11).ToUpper(), clsReportUtil.GetmBudSubheading(row["p2dpcode"].ToString().Substring(0, 11))));
                        strrpttext.Append("\r\n");
                        lineCount++;
                    }
                    slno++;
                    cnt++;
                    // One database call per row, keyed by sub-account number, date range and head.
                    dtBlist27c1 = objBlist27cDB.GetAM_Blist27CAbstract(row["srsano"].ToString(), fromdate1, todate1, row["p2dpcode"].ToString().Substring(0, 11).ToUpper(), TOCode);
                    // Net amount: "+" rows add and any other sign subtracts. For example, 1000
                    // with +200 and -50 gives 1150.
                    amt1 = Convert.ToDouble(row["amt"]);
                    foreach (DataRow amRow in dtBlist27c1.Rows)
                    {
                        if (amRow["amsign"].ToString() == "+")
                        {
                            amt1 += Convert.ToDouble(amRow["amt"]);
                        }
                        else
                        {
                            amt1 -= Convert.ToDouble(amRow["amt"]);
                        }
                    }
                    // Six slots: padding, serial number, padding, sub-account number, padding, net
                    // amount.
                    strrpttext.Append(string.Format("\r\n{0,2}{1,3}{2,10}{3,10}{4,10}{5,10}", "", slno.ToString(), "", row["srsano"].ToString(), "", string.Format("{0:####.##}", amt1)));
                    lineCount++;
                    // The net amount feeds the inner, outer and grand totals.
                    mhamt += amt1;
                    mhamt1 += amt1;
                    gramt += amt1;
                    tempmhcode = row["p2dpcode"].ToString().Substring(0, 11).ToUpper();
                    tempmhcode1 = row["p1dpcode"].ToString();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Prints the title and current page number, then post-increments pageNo. It also prints
        /// the office name, the date range with its first two fields swapped, and the column
        /// captions, and counts 9 lines.
        /// </summary>
        private void ReportColumnHeadingforCheque(string TOCode)
        {
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", "B.LIST FOR CHEQUE PAYMENTS", "\t\tPage No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\n\t{0,30}", "LIST OF PAYMENTS"));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nSub. Account No.:27C";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-12}{1,-17}{2,-7}{3,-12}{4,10}{5,10}", "Date", "Token Number", "Vr. No.  ", "Cheque Number", "Amount", "STO");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9d;
            if (pageNo == 1d)
            {
                bof = false;
            }
        }

        /// <summary>
        /// Same layout as the cheque heading with cash and adjustment columns; it counts 9 lines
        /// and advances pageNo.
        /// </summary>
        private void ReportColumnHeadingforNatureO(string TOCode)
        {
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", "B.LIST FOR NON SELF DRAWING OFFICER", "\t\tPage No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,30}", "LIST OF PAYMENTS"));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nSub. Account No.:27C";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-10}{1,-20}{2,-10}{3,-25}{4,-15}{5,-12}{6,10}", "Date", "Token Number", "Vr. No.", "Drawing Officer", "Amount(Cash)", "Amount(Adj.)", "STO");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9d;
        }

        /// <summary>
        /// Heading for the sub-account abstract, titled with the p1dpcode passed in; it counts 9
        /// lines and advances pageNo.
        /// </summary>
        private void ReportColumnHeadingforSAAbstract(string mhcode, string TOCode)
        {
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", "", "\t\tPage No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,30}", "Sub Account Wise details for " + mhcode));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-15}{1,-15}{2,15}", "Sl. No.", "Sub Account No.", "Amount");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9d;
        }

        /// <summary>
        /// Starts a new page only once more than 60 lines are counted; the first cheque page gets
        /// its heading without a preceding break.
        /// </summary>
        private void pageejectcheque(string TOCode)
        {
            if (lineCount > 60d)
            {
                lineCount = 0d;
                if (pageNo != 1d || !bof)
                {
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                }
                ReportColumnHeadingforCheque(TOCode);
            }
        }

        /// <summary>
        /// Unlike the cheque version there is no first-page check, so even the first heading is
        /// preceded by a divider and page break.
        /// </summary>
        private void pageejectNatureO(string TOCode)
        {
            if (lineCount > 60d)
            {
                lineCount = 0d;
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                ReportColumnHeadingforNatureO(TOCode);
            }
        }

        /// <summary>
        /// Same threshold; mhcode becomes the title of the new page's heading.
        /// </summary>
        private void pageejectSAAbstract(string mhcode, string TOCode)
        {
            if (lineCount > 60d)
            {
                lineCount = 0d;
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                ReportColumnHeadingforSAAbstract(mhcode, TOCode);
            }
        }

        #endregion
    }
}
