/*
 * Builds a fixed-width text report of budget-coded payment rows for a period, grouped and totalled
 * at several levels of the department code. A caller sets the title properties, calls
 * GenerateBLeafReport and then reads ReportText. That call fetches rows through clsBLeafDB and
 * filters each one through ReportConditions into the in-memory table dtbleaf. It then walks
 * dtbleaf sorted by DPCode and TokenNo, writing headings, detail lines and subtotals into one
 * StringBuilder. Prefixes of DPCode of length 14, 11, 9 and 4 mark the nested groups, and each
 * subtotal rolls into the next outer one when printed, ending in a grand total. Page layout
 * depends on lineCount: every heading, detail and total writer adds to it, and a new page heading
 * is written once it exceeds 60. Nothing clears the builder, the column heading or the totals, so
 * each instance serves one report.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsBLeafBZ
    {
        #region Class level fields

        /// <summary>
        /// Title, subtitle and report head are written left-aligned in 70 columns on every page
        /// heading, so set them before GenerateBLeafReport, which builds the headings.
        /// </summary>
        String m_title;
        String m_subtitle;
        String m_reporthead;
        /// <summary>
        /// Lines written on the current page. PageHeading resets it to 5, and each writer adds its
        /// own count. Every check in GenerateReport starts a new page once the count exceeds 60.
        /// </summary>
        float lineCount;
        /// <summary>
        /// Number shown on the next page heading; PageHeading prints it and then adds one.
        /// GetHeading discards the heading built at the start of GenerateBLeafReport, so the first
        /// printed page reads 1.
        /// </summary>
        float pageNo;
        String tokenno;
        /// <summary>
        /// Finished report text, copied from strrpttext at the end of GenerateReport.
        /// </summary>
        String m_rptText;
        /// <summary>
        /// Column heading block, built once by ReportColumnHeading and appended after every page
        /// heading by GetHeading.
        /// </summary>
        String m_rptcolhead;
        /// <summary>
        /// Page heading text; GetHeading clears it before each PageHeading call so that only the
        /// current page's heading is appended.
        /// </summary>
        String m_rptpagehead;
        /// <summary>
        /// Major and sub-major head lines from GroupHead. Callers append it and then clear it,
        /// because GroupHead appends with +=.
        /// </summary>
        String m_grouphead;
        /// <summary>
        /// Set to "N" at the start of each row in GenerateReport and to "Y" by DispMajorhead. This
        /// lets a row know whether a page heading in its own iteration has already written the
        /// subheading line.
        /// </summary>
        String printed;

        /// <summary>
        /// DataTable to store the intermediate results.
        /// </summary>
        DataTable dtbleaf;

        /// <summary>
        /// DataTable to store the intermediate results.
        /// </summary>
        DataTable dtTemp;
        /// <summary>
        /// For 14 digit total
        /// </summary>
        decimal i14digittot;
        /// <summary>
        /// For 11 digit total
        /// </summary>
        decimal i11digittot;
        /// <summary>
        /// For 9 digit total
        /// </summary>
        decimal i9digittot;
        /// <summary>
        /// For MH total(4Digit)
        /// </summary>
        decimal iMHtotal;
        /// <summary>
        /// For Grand total
        /// </summary>
        decimal Gtotal;

        /// <summary>
        /// Kept for PageHeading, which reads characters 0–1, 3–4 and 6–9 of each, so both dates
        /// must have at least 10 characters.
        /// </summary>
        string fromdate1, todate1;
        char spaceChar = ' ';
        /// <summary>
        /// Width of every dashed rule; Getline and ReportColumnHeading pad a single dash out to 110
        /// dashes.
        /// </summary>
        int lineLength = 110;
        /// <summary>
        /// The whole report is appended here by GenerateReport and DispMajorhead and is only copied
        /// to m_rptText at the end.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();


        #endregion

        #region Public fields

        public clsBLeafBZ()
        {
        }

        public String Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public String SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }

        public String ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }

        /// <summary>
        /// Holds the report only after GenerateBLeafReport has completed without an exception.
        /// </summary>
        public String ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }

        #endregion

        #region Private Methods

         /// <summary>
        /// This function builds the table holding the report rows to be traversed when printing the
        /// result.
        /// </summary>
        private void CreateBLeafReport()
        {
            // Every column is a string. The DPCode and TokenNo sort in GenerateReport is therefore
            // text order, not numeric (token "10" sorts before "9"), and Amount is parsed back to
            // decimal wherever it is summed or printed.
            try
            {
                
                // A fresh table replaces any earlier one, so rows from a previous call on the same
                // instance are dropped here, unlike the text already in strrpttext.
                dtbleaf = new DataTable();

                // Defining Date Cloumn

                DataColumn dtCol = new DataColumn("Date", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);
                // Defining TokenNo Cloumn

                dtCol = new DataColumn("TokenNo", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining TOCode Cloumn

                dtCol = new DataColumn("TOCode", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining voucherno Cloumn

                dtCol = new DataColumn("voucherno", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining DPCode column
                dtCol = new DataColumn("DPCode", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining Natire column
                dtCol = new DataColumn("Nature", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);
                // Defining Type column
                dtCol = new DataColumn("Type", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);
                // Defining Amount column
                dtCol = new DataColumn("Amount", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);
                // Defining part column
                dtCol = new DataColumn("Part", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining MajorHead column
                dtCol = new DataColumn("MajorHead", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining SubMajor Head column
                dtCol = new DataColumn("SubMajorHead", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining SubHead column
                dtCol = new DataColumn("SubHead", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining MinorHead column
                dtCol = new DataColumn("MinorHead", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);

                // Defining DetailSubHead column
                dtCol = new DataColumn("DetailSubHead", typeof(System.String));
                dtbleaf.Columns.Add(dtCol);
            }
                
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace do not
                // reach the caller. The other catch blocks in this class do the same.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// This function generates the report text for the given account and period.
        /// </summary>
        public void GenerateBLeafReport(string sacno, string fromdate, string todate, string rptType, string TOCode)
        {
            // The dates are stored before PageHeading runs, because PageHeading formats them from
            // these fields.
            fromdate1 = fromdate;
            todate1 = todate;
            try
            {
                // Order matters. The table must exist before records are inserted, PageHeading
                // sets lineCount and pageNo, the column heading must be built before GetHeading
                // appends it, and GenerateReport needs the filtered rows.
                CreateBLeafReport();
                PageHeading();
                ReportColumnHeading();
                getBLeafRecords(sacno, fromdate, todate, rptType, TOCode);
                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }



        private void GenerateReport()
        {
            // f1flag marks the first row, which has no previous code in maj to compare with.
            bool f1flag = true;
            // maj, nature and s1 hold the previous row's trimmed DPCode, Nature and TokenNo. Every
            // group comparison below tests the current row against maj, so a total always prints
            // the group that has just ended.
            string maj = "";
            string nature = "";
            string s1 = "";
            string dpc1 = "";
            try
            {
                strrpttext.Append("\r\n");
                // With no rows nothing inside runs. The text then holds only a blank line, the
                // grand total block with empty amounts (#### prints zero as an empty string) and a
                // page break, with no page heading.
                if (dtbleaf.Rows.Count > 0)
                {
                    // An empty filter selects every row. The string sort on DPCode then TokenNo
                    // keeps all rows that share a DPCode prefix together, so each prefix
                    // comparison sees a group only once.
                    foreach (DataRow dtrow in dtbleaf.Select("", "DPCode, TokenNo"))
                    {
                        printed = "N";
                        dpc1 = dtrow["DPCode"].ToString().Trim();

                        // Each repeated check inserts a page break before the next block once the
                        // line count has passed 60. DispMajorhead then reprints the heading for
                        // the previous row's code, and lineCount ends at 12: 5 from PageHeading, 2
                        // from GroupHead and 5 of its own.
                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }
                        // On the first row maj is set to the row's own code, so none of the group
                        // comparisons below fire and only the opening heading is written.
                        if (f1flag == true)
                        {
                            maj = dtrow["DPCode"].ToString().Trim();
                            nature = dtrow["nature"].ToString().Trim();
                            tokenno = dtrow["tokenno"].ToString();
                            DispMajorhead(maj, dpc1, nature);
                            f1flag = false;
                        }
                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }

                        // Every DPCode must be at least 14 characters, or Substring throws and the
                        // report ends in an ApplicationException. A change in the 14-character
                        // code prints the closed group's total. Print14digitTotal rolls that total
                        // into the 11-level sum and zeroes it before the new row's amount is
                        // added.
                        if (maj.Substring(0, 14) != dtrow["DPCode"].ToString().Substring(0, 14))
                        {
                            strrpttext.Append("\r\n");
                            lineCount += 1;
                            strrpttext.Append(this.Print14digitTotal());

                            // Rows sharing the previous row's TokenNo within a group are not
                            // added again; a new group starts with no previous token, so its
                            // first row is added and printed even when the closed group's last
                            // row had the same TokenNo.
                            s1 = "";
                            if (s1 != dtrow["TokenNo"].ToString())
                            {
                                i14digittot += Convert.ToDecimal(dtrow["Amount"]);
                            }
                        }
                        else
                        {
                            // Example: rows in one group with tokens T1 100, T1 100, T2 50 add
                            // only 100 and 50, so the group total is 150.
                            if (s1 != dtrow["TokenNo"].ToString())
                            {
                                i14digittot += Convert.ToDecimal(dtrow["Amount"]);
                            }
                        }

                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }

                        // An 11-character change always comes with a 14-character change, so the
                        // inner total has already been rolled into i11digittot. The label shows
                        // the previous row's 11-character prefix.
                        if (maj.Substring(0, 11) != dtrow["DPCode"].ToString().Substring(0, 11))
                        {
                            strrpttext.Append(this.Print11digitTotal(maj.Substring(0, 11)));
                        }

                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }

                        // A change at 9 characters prints the 9-level total, labelled with the
                        // previous row's 11-character prefix, and rolls it into iMHtotal.
                        if (maj.Substring(0, 9) != dtrow["DPCode"].ToString().Substring(0, 9))
                        {
                            strrpttext.Append(this.Print9digitTotal(maj.Substring(0, 11)));
                            // Within the same major head, the new minor head line is written here,
                            // indented by a tab. When the major head also changes, the major head
                            // block below writes it instead.
                            if (maj.Substring(0, 4) == dtrow["DPCode"].ToString().Substring(0, 4))
                            {
                                strrpttext.Append(string.Format("\r\n\t{0,3}{1,2}{2,-60}", dtrow["DPCode"].ToString().Substring(6, 3), this.spaceChar, clsReportUtil.GetBudMINIDescription(dtrow["DPCode"].ToString().Substring(0, 9))));
                                lineCount += 2;
                            }
                        }

                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }

                        // Compares the 2-character part at offset 9 and the 3-character part at
                        // offset 11; when either changes, the subheading and pay-breakup line is
                        // printed unless a page heading in this iteration has already printed it
                        // (printed is "Y") or the major head changes, whose block below prints it.
                        if (maj.Substring(11, 3) != dtrow["DPCode"].ToString().Substring(11, 3) || maj.Substring(9, 2) != dtrow["DPCode"].ToString().Substring(9, 2))
                        {
                            if (printed == "N" && maj.Substring(0, 4) == dtrow["DPCode"].ToString().Substring(0, 4))
                            {
                                strrpttext.Append(string.Format("\r\n\t{0,-60}{1,30}", dtrow["DPCode"].ToString().Substring(9, 2) + this.spaceChar + clsReportUtil.GetmBudSubheading(dtrow["DPCode"].ToString().Substring(0, 11)), dtrow["DPCode"].ToString().Substring(11, 3) + this.spaceChar + clsReportUtil.GetPayBreakupdescription(dtrow["DPCode"].ToString().Substring(11, 3), dtrow["Nature"].ToString())));
                                strrpttext.Append("\r\n");
                                lineCount += 2;
                            }
                        }

                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }
                        // A change in the first 4 characters closes the major head. The group
                        // head, the 9-character description and the subheading of the new head are
                        // printed here, after the old head's total.
                        if (maj.Substring(0, 4) != dtrow["DPCode"].ToString().Substring(0, 4))
                        {
                            // The checks above have already printed the inner totals, innermost
                            // first. iMHtotal therefore holds every amount of the old major head
                            // before PrintMHTotal adds it to Gtotal.
                            strrpttext.Append(this.PrintMHTotal(maj.Substring(0, 4)));
                            // GroupHead writes the new head's major and sub-major lines into
                            // m_grouphead and adds 2 to lineCount, on top of the 4 added below.
                            this.GroupHead(dtrow["DPCode"].ToString().Substring(0, 4), dtrow["DPCode"].ToString().Substring(0, 6));
                            strrpttext.Append(m_grouphead);
                            m_grouphead = "";

                            strrpttext.Append(string.Format("\r\n{0,3}{1,2}{2,-60}", dtrow["DPCode"].ToString().Substring(6, 3), this.spaceChar, clsReportUtil.GetBudMINIDescription(dtrow["DPCode"].ToString().Substring(0, 9))));
                            strrpttext.Append("\r\n");
                            strrpttext.Append(string.Format("\r\n{0,-60}{1,30}", dtrow["DPCode"].ToString().Substring(9, 2) + this.spaceChar + clsReportUtil.GetmBudSubheading(dtrow["DPCode"].ToString().Substring(0, 11)), dtrow["DPCode"].ToString().Substring(11, 3) + this.spaceChar + clsReportUtil.GetPayBreakupdescription(dtrow["DPCode"].ToString().Substring(11, 3), dtrow["nature"].ToString())));
                            strrpttext.Append("\r\n");
                            lineCount += 4;
                        }

                        if (lineCount > 60)
                        {
                            strrpttext.Append(this.Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            DispMajorhead(maj, dpc1, nature);
                        }
                        // Amount is parsed from text with Convert.ToDecimal and formatted with
                        // ####, which rounds to a whole number: 1234.56 prints as 1235, and zero
                        // prints as blank.
                        if (s1 != dtrow["TokenNo"].ToString())
                        {
                            strrpttext.Append(string.Format("\r\n{0,2}{1,-20}{2,-20}{3,3}{4,-25}{5,10}{6,3}{7,-30}","" ,dtrow["Date"].ToString(),
                                                                dtrow["TokenNo"].ToString(),
                                                                "",dtrow["voucherno"].ToString(),string.Format("{0:####}", Convert.ToDecimal(dtrow["Amount"].ToString())),
                                                                this.spaceChar, clsReportUtil.GetSubTreasuryName(dtrow["TOCode"].ToString())));
                            lineCount += 1;
                        }

                        // Updating maj, nature and s1 last keeps them pointing at this row while
                        // the next row is compared.
                        maj = dtrow["DPCode"].ToString().Trim();
                        nature = dtrow["Nature"].ToString().Trim();
                        s1 = dtrow["TokenNo"].ToString();
                    }

                    // After the loop the last open groups are closed in the same inner-to-outer
                    // order, using the last row's code for the labels.
                    if (lineCount > 60)
                    {
                        strrpttext.Append(this.Getline());
                        strrpttext.Append(clsReportUtil.PageBreak());
                        DispMajorhead(maj, dpc1, nature);
                    }
                    strrpttext.Append(this.Print14digitTotal());

                    if (lineCount > 60)
                    {
                        strrpttext.Append(this.Getline());
                        strrpttext.Append(clsReportUtil.PageBreak());
                        DispMajorhead(maj, dpc1, nature);
                    }
                    strrpttext.Append(this.Print11digitTotal(maj.Substring(0, 11)));

                    if (lineCount > 60)
                    {
                        strrpttext.Append(this.Getline());
                        strrpttext.Append(clsReportUtil.PageBreak());
                        DispMajorhead(maj, dpc1, nature);
                    }

                    strrpttext.Append(this.Print9digitTotal(maj.Substring(0, 11)));
                    if (lineCount > 60)
                    {
                        strrpttext.Append(this.Getline());
                        strrpttext.Append(clsReportUtil.PageBreak());
                        DispMajorhead(maj, dpc1, nature);
                    }

                    strrpttext.Append(this.PrintMHTotal(maj.Substring(0, 4)));
                }
            }
                                                                                                     
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // The grand total and closing page break are added only when the try block has
            // finished; any exception above leaves m_rptText unchanged.
            strrpttext.Append(this.PrintGTotal());
            strrpttext.Append(this.Getline());
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }

        private string Getline()
        {
            // Returns a line break followed by 110 dashes.
            return "\r\n" + "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// For 14 Digit Total
        /// </summary>
        private string Print14digitTotal()
        {
            // Writes a rule, the total line and a second rule. The widths 10 + 52 + 10 make the
            // amount end at column 72, the same column as the other total lines, whose 25 + 37 +
            // 10 also sum to 72.
            string s = "";
            s += this.Getline();
            s += string.Format("\r\n{0,-10}{1,52}{2,10}", "Total", this.spaceChar, string.Format("{0:####}", this.i14digittot));
            s += this.Getline();
            s += "\r\n";
            // The group total is rolled into the 11-level sum before it is cleared, so this call
            // must come before Print11digitTotal for the outer total to include it.
            this.i11digittot += this.i14digittot;
            lineCount += 4;
            this.i14digittot = 0;
            return s;
        }
        /// <summary>
        /// For 11 digit Total
        /// </summary>
        private string Print11digitTotal(string sDPCode)
        {
            string s = "";
            s += this.Getline();
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Total(" + sDPCode + ")", this.spaceChar, string.Format("{0:####}", this.i11digittot));
            s += this.Getline();
            s += "\r\n";
            lineCount += 5;
            this.i9digittot += this.i11digittot;
            this.i11digittot = 0;
            return s;
        }

        /// <summary>
        /// For 9 digit Total
        /// </summary>
        private string Print9digitTotal(string sDPCode)
        {
            string s = "";
            s += this.Getline();
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Total", this.spaceChar, string.Format("{0:####}", this.i9digittot));
            // Cash Recovery always prints 0: a string argument ignores the #### format, so the
            // text "0" appears as it is.
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Cash Recovery", this.spaceChar, string.Format("{0:####}", "0"));
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Total(" + sDPCode + ")", this.spaceChar, string.Format("{0:####}", this.i9digittot));
            s += this.Getline();
            s += "\r\n";
            lineCount += 5;
            // Rolls the 9-level total into the major head total, then clears it for the next
            // group.
            this.iMHtotal += this.i9digittot;
            this.i9digittot = 0;
            return s;
        }

        /// <summary>
        /// For MH Total
        /// </summary>
        private string PrintMHTotal(string dpc)
        {
            string s = "";
            s += this.Getline();
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "MH Total :" + dpc, this.spaceChar, string.Format("{0:####}", this.iMHtotal));
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Cash Recovery", this.spaceChar, string.Format("{0:####}", "0"));
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Total", this.spaceChar, string.Format("{0:####}", this.iMHtotal));
            s += this.Getline();
            s += "\r\n";
            lineCount += 5;
            // Gtotal grows with each major head total and is never cleared, so it covers every
            // major head in the report.
            this.Gtotal += this.iMHtotal;
            this.iMHtotal = 0;
            return s;
        }


        /// <summary>
        /// For Grand Total
        /// </summary>
        private string PrintGTotal()
        {
            string s = "";
            s += this.Getline();
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Grand Total ", this.spaceChar, string.Format("{0:####}", this.Gtotal));
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Cash Recovery ", this.spaceChar, string.Format("{0:####}", "0"));
            s += string.Format("\r\n{0,-25}{1,37}{2,10}", "Total ", this.spaceChar, string.Format("{0:####}", this.Gtotal));
            s += this.Getline();
            s += "\r\n";
            // Gtotal is not reset here, so a second call would print the same sum again.
            lineCount += 5;
            return s;
        }

        /// <summary>
        /// This function creates the column header.
        /// </summary>
        private void ReportColumnHeading()
        {
            // Built with += and never cleared, so this method must run once per instance.
            // GetHeading appends the block after every page heading.
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,5}{1,-20}{2,-18}{3,3}{4,-25}{5,-15}{6,-30}", "", "Date", "Token No", "", "Vr.No", "Amount", "Sub Treasury");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // GetHeading's PageHeading call later resets lineCount to 5, so this addition does not
            // carry into the first printed page.
            lineCount += 3;
        }

        /// <summary>
        /// This function prints the page heading including the date info.
        /// </summary>
        private void PageHeading()
        {

            m_rptpagehead += string.Format("\r\n{0,85}", "Page No :" + pageNo.ToString());
            m_rptpagehead +="\r\n";
            m_rptpagehead += string.Format("\r\n{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n{0,-70}", m_subtitle);
            m_rptpagehead += string.Format("\r\n{0,-70}", m_reporthead);
            // Each date is rebuilt from characters 3–4, then 0–1, then 6–9, which swaps its first
            // two 2-character fields: AA/BB/CCCC prints as BB/AA/CCCC. The from date is padded to
            // 15 characters before "To:".
            this.m_rptpagehead += "\r\n" + "From:".PadLeft(1, this.spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, this.spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptpagehead += "\r\n";
            // lineCount is reset rather than added to, so each page counts its lines from 5.
            lineCount = 5;
            pageNo += 1;
        }

        /// <summary>
        /// This function prints the group head details.
        /// </summary>
        private void GroupHead(String sMHCode,String sSubMajor)
        {
            // Descriptions are looked up with 9-character keys. The 4-character major head is
            // padded with five zeros and the 6-character sub-major code with three, e.g. major
            // head AAAA looks up AAAA00000.
            m_grouphead += string.Format("\r\n{0,5}:{1,2}{2,-50}", sMHCode, this.spaceChar, clsReportUtil.GetBudMINIDescription(sMHCode + "00000"));
            m_grouphead += string.Format("\r\n{0,5}:{1,2}{2,-50}", sSubMajor.Substring(4, 2), this.spaceChar, clsReportUtil.GetBudMINIDescription(sSubMajor + "000"));
            lineCount += 2;
        }

        /// <summary>
        /// This function prints the header part rows for the report. This is called whenever a page heading is to be printed.
        /// </summary>
        private string GetHeading(String sMHCode,String sSubMajor)
        {
            // Both builders are cleared first because PageHeading and GroupHead append with +=;
            // otherwise earlier headings would repeat.
            m_rptpagehead = "";
            m_grouphead = "";
            PageHeading();
            GroupHead(sMHCode,sSubMajor);
            return m_rptpagehead + m_grouphead + "\r\n" + m_rptcolhead;
        }

        /// <summary>
        /// This function gets the BLeaf report data from database.
        /// </summary>
        private void getBLeafRecords(string sacno, string fromdate, string todate, string rptType, string TOCode)
        {
            try
            {
                clsBLeafDB objBLeafDB = new clsBLeafDB();
                // Raw rows are only read here. ReportConditions judges each one and may add zero,
                // one or two rows to dtbleaf.
                dtTemp = objBLeafDB.GetBleafReportRecords(sacno, fromdate, todate, rptType, TOCode);
                if (dtTemp.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtTemp.Rows)
                    {
                        ReportConditions(dtrow);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// This function applies the the required conditions to do the BLeaf Report function.
        /// </summary>
        /// <returns>No values or variables are returned</returns>
        private void ReportConditions(DataRow drow)
        {
            String dpcpart1;
            try
            {
                // Early exclusions by sano and nature: rows of 27B, 27C, 27D or 27E with nature Q,
                // and rows of 15B or 26C with nature S, add nothing.
                if (drow["sano"].ToString() == "27B" || drow["sano"].ToString() == "27C" || drow["sano"].ToString() == "27D"
                   || drow["sano"].ToString() == "27E")
                {
                    if (drow["nature"].ToString() == "Q")
                    {
                        return;
                    }
                }
                if (drow["sano"].ToString() == "15B")
                {
                    if (drow["nature"].ToString() == "S")
                    {
                        return;
                    }
                }

                if (drow["sano"].ToString() == "26C")
                {
                    if (drow["nature"].ToString() == "S")
                    {
                        return;
                    }

                    // For 26C rows of nature C, O or P, the row is dropped when SPF26CExists
                    // returns true for its p2dpcode.
                    if (drow["nature"].ToString() == "C" || drow["nature"].ToString() == "O" || drow["nature"].ToString() == "P")
                    {
                        if (drow["p2dpcode"] != null)
                        {
                            clsBLeafDB objBLeafDB = new clsBLeafDB();
                            if (objBLeafDB.SPF26CExists(drow["p2dpcode"].ToString()))
                            {
                                return;
                            }
                        }

                    }
                }
                // Only natures C, Q, O, W and S go further; any other nature produces no report
                // row. The p2dpcode part is tried first with tblid 1, then the p4dpcode part with
                // tblid 2, so one source row can yield two report rows.
                if (drow["nature"].ToString() == "C" || drow["nature"].ToString() == "Q" || drow["nature"].ToString() == "O"
                                || drow["nature"].ToString() == "W" || drow["nature"].ToString() == "S")
                {
                    if (drow["p2dpcode"] != null)
                    {
                        // Characters 11–13 of p2dpcode choose the rule, so p2dpcode must be at
                        // least 14 characters.
                        dpcpart1 = drow["p2dpcode"].ToString().Substring(11, 3);
                        // The three special cases below insert and return at once, so the p4dpcode
                        // part is not examined for those rows.
                        if (dpcpart1 == "040")
                        {
                            if (drow["nature"].ToString() == "O")
                            {
                                InsertRecord(drow, 1);
                                return;
                            }
                        }

                        if (dpcpart1 == "030")
                        {
                            if (drow["nature"].ToString() == "O" && drow["sano"].ToString() == "27A")
                            {
                                InsertRecord(drow, 1);
                                return;
                            }
                        }

                        if (dpcpart1 == "029" || dpcpart1 == "01A" || dpcpart1 == "02B")
                        {
                            if (drow["nature"].ToString() == "W")
                            {
                                InsertRecord(drow, 1);
                                return;
                            }


                        }

                        // Codes not in this list are inserted without returning, so the p4dpcode
                        // part is still checked. Listed codes add nothing for the p2 part unless a
                        // special case above matched; for example, 040 with nature C adds nothing
                        // here.
                        if (dpcpart1 != "011" && dpcpart1 != "014" && dpcpart1 != "030" && dpcpart1 != "017"
                            && dpcpart1 != "013" && dpcpart1 != "012" && dpcpart1 != "040" && dpcpart1 != "015"
                            && dpcpart1 != "016" && dpcpart1 != "018" && dpcpart1 != "01A" && dpcpart1 != "120"
                            && dpcpart1 != "02B")
                        {
                            InsertRecord(drow, 1);
                        }
                    }
                    // Only a non-null p4dpcode is used. Its first four characters must parse as an
                    // integer, or Convert.ToInt32 throws.
                    if (drow["p4dpcode"] != DBNull.Value)
                    {
                        // Major heads below 2000 or above 6000 end processing: 1999 and 6001 are
                        // dropped, while 2000 and 6000 pass.
                        if ((Convert.ToInt32(drow["p4dpcode"].ToString().Substring(0, 4)) < 2000)
                              || (Convert.ToInt32(drow["p4dpcode"].ToString().Substring(0, 4)) > 6000))
                        {
                            return;
                        }
                        dpcpart1 = drow["p4dpcode"].ToString().Substring(11, 3);

                        // 040 is in the exclusion list below, so a 040 part is inserted only here,
                        // and only for natures O and C.
                        if (dpcpart1 == "040")
                        {
                            if ((drow["nature"].ToString() == "O") || (drow["nature"].ToString() == "C"))
                            {
                                InsertRecord(drow, 2);
                            }
                        }

                        if (dpcpart1 != "011" && dpcpart1 != "014" && dpcpart1 != "030" && dpcpart1 != "017"
                         && dpcpart1 != "013" && dpcpart1 != "012" && dpcpart1 != "491" && dpcpart1 != "040"
                         && dpcpart1 != "019" && dpcpart1 != "015" && dpcpart1 != "120" && dpcpart1 != "016"
                         && dpcpart1 != "018" && dpcpart1 != "01A" && dpcpart1 != "043" && dpcpart1 != "02B")
                        {

                            // && binds tighter than ||. The row is dropped when nature is not W
                            // and the part is 492, or nature is not C and the part is 492, 772 or
                            // 773, or the part is 772 and sano differs from rsano. Example: part
                            // 772 with nature C and equal sano and rsano is inserted; the same row
                            // with nature O is dropped.
                            if (drow["nature"].ToString() != "W" && dpcpart1 == "492" || (drow["nature"].ToString() != "C"
                                            && (dpcpart1 == "492" || dpcpart1 == "772" || dpcpart1 == "773"))
                                            || (dpcpart1 == "772" && drow["sano"].ToString() != drow["rsano"].ToString()))
                            {
                                return;
                            }
                            InsertRecord(drow, 2);

                        }
                    }
                }
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// This function insert a row in DataTable dtbleaf
        /// </summary>
        /// <param name="_dtrow">represents the Row against which the insertion is to be made</param>
        /// <param name="tblid">represents the table id for which the row is to be updated</param>
        /// <returns>No values or variables are returned</returns>
        private void InsertRecord(DataRow _dtrow, int tblid)
        {
            try
            {
                DataRow dtrow = dtbleaf.NewRow();
                dtrow["Date"] = _dtrow["Trdate"].ToString();
                // tblid 1 takes the p2 code and amount along with the voucher number. Any other
                // value takes the p4 code and amount with an empty voucher number. The head
                // columns of dtbleaf are left unset.
                dtrow["DPCode"] = tblid == 1 ? _dtrow["p2dpcode"].ToString() : _dtrow["p4dpcode"].ToString();
                dtrow["TokenNo"] = _dtrow["TokenNo"].ToString();
                dtrow["Nature"] = _dtrow["Nature"].ToString();
                dtrow["Amount"] = tblid == 1 ? _dtrow["p2amt"].ToString() : _dtrow["p4amt"].ToString();
                dtrow["Type"] = _dtrow["PaymentType"].ToString();
                dtrow["TOCode"] = _dtrow["TOCode"].ToString();
                dtrow["Part"] = _dtrow["part"].ToString();
                dtrow["voucherno"] = tblid == 1 ? _dtrow["voucherno"].ToString():"";
                dtbleaf.Rows.Add(dtrow);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void DispMajorhead(String dpcode, String dpcode1, String nature)
        {
            // Marking printed lets the subheading check in GenerateReport skip a line this heading
            // has already written.
            printed = "Y";
            // The page heading, group head and minor head come from dpcode, the previous row's
            // code, because a page break happens before the current row's group changes are
            // handled.
            this.strrpttext.Append(this.GetHeading(dpcode.ToString().Substring(0, 4), dpcode.ToString().Substring(0, 6)));
            m_grouphead = "";
            this.strrpttext.Append(string.Format("\r\n{0,3}{1,2}{2,-60}", dpcode.Substring(6, 3), this.spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 9))));
            this.strrpttext.Append("\r\n");
            // When the current row's code (dpcode1) has a different subheading or detail part, its
            // line is written indented with a tab. Otherwise the previous code's line is written
            // without one.
            if (dpcode.Substring(11, 3) != dpcode1.ToString().Substring(11, 3) || dpcode.Substring(9, 2) != dpcode1.ToString().Substring(9, 2))
            {
                strrpttext.Append(string.Format("\r\n\t{0,-60}{1,30}", dpcode1.ToString().Substring(9, 2) + this.spaceChar + clsReportUtil.GetmBudSubheading(dpcode1.ToString().Substring(0, 11)), dpcode1.ToString().Substring(11, 3) + this.spaceChar + clsReportUtil.GetPayBreakupdescription(dpcode1.ToString().Substring(11, 3), nature.ToString())));
                strrpttext.Append("\r\n");
            }
            else
            {
                strrpttext.Append(string.Format("\r\n{0,-60}{1,30}", dpcode.Substring(9, 2) + this.spaceChar + clsReportUtil.GetmBudSubheading(dpcode.Substring(0, 11)), dpcode.Substring(11, 3) + this.spaceChar + clsReportUtil.GetPayBreakupdescription(dpcode.Substring(11, 3), nature.ToString())));
            }
            strrpttext.Append("\r\n");
            // Adds 5 on top of the 7 that GetHeading leaves, giving 12 for a fresh page.
            lineCount += 5;
        }



        #endregion
    }
}
