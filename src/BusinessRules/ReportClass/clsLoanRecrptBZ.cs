/*
 * Produces a fixed-width summary with one block per sano, its amounts spread across up to 100 head
 * columns, followed by a grand total. GenerateLoanRecReport loads the records and the head list.
 * GenerateReport then maps each head row to a column position, adds each record's amount to the
 * column whose ordr matches its ord, and flushes the block whenever sano changes. FindGrTot folds
 * each block into the grand arrays before ClearArr empties it. Heads 0 to 19 print as two rows of
 * ten columns; heads 20 to 99 print as label:amount lines.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;

namespace bravoDor.BusinessRules.ReportClass {
    public class clsLoanRecrptBZ {
        #region Fields and Properties

        /// <summary>
        /// spfarray holds the current sano's amounts by column, and HTotal holds the grand amounts.
        /// ordr and subj hold each column's ord and description in dtReport1 row order. The loops
        /// use only indices 0 to 99.
        /// </summary>
        private int[] spfarray = new int[150];
        private int[] ordr = new int[150];
        private long[] HTotal = new long[150];
        private string[] subj = new string[150];

        private int lineLength = 132;
        private string m_title;
        private string m_head;
        /// <summary>
        /// Grand sum of all blocks; DispGrTotal prints only when it is positive.
        /// </summary>
        private long Grtot = 0;
        private bool flag;
        private bool gflag = false;
        private string m_subtitle;
        private string m_reporthead;
        string sno;
        System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        private long lineCount = 0;
        private long pageNo = 0;
        private int tot = 0;
        private long VGTotal;
        private string m_rptText;
        private string m_rptcolhead;
        private DataTable dtReport;
        private DataTable dtReport1;

        /// <summary>
        /// The current row's values, passed to FindTot.
        /// </summary>
        private int ord1 = 0;
        private string Amount;
        private string sub;
        public string Head {
            get { return m_head; }
            set { m_head = value; }
        }
        public string Title {
            get { return m_title; }
            set { m_title = value; }
        }
        public string SubTitle {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }
        public string ReportHead {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }
        public string ReportText {
            get { return m_rptText; }
            set { m_rptText = value; }
        }

        #endregion
        /// <summary>
        /// Builds the two heading rows, subj 0 to 9 plus TOTAL and then subj 10 to 19, in the
        /// widths DispRecords uses; columns with no loaded head print blank. The added 5 lines are
        /// overwritten when NewPageHead resets lineCount.
        /// </summary>
        private void ReportColumnHeading() {
            m_rptcolhead = m_rptcolhead + "\r\n\t" + "-".PadLeft(lineLength, '-');
            m_rptcolhead +=
                string.Format(
                        "\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,11}",
                        "SA-NO", subj[0], subj[1], subj[2], subj[3],
                        subj[4], subj[5], subj[6], subj[7], subj[8], subj[9], "TOTAL");
            m_rptcolhead +=
                string.Format(
                        "\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}",
                        "", subj[10], subj[11], subj[12], subj[13],
                        subj[14], subj[15], subj[16], subj[17], subj[18], subj[19]);
            m_rptcolhead = m_rptcolhead + "\r\n\t" + "-".PadLeft(lineLength, '-');
            lineCount += 5;
        }
        #region Methods

        /// <summary>
        /// Head rows are fetched with flag "R". Every failure is rethrown as ApplicationException
        /// with the original message.
        /// </summary>
        public void GenerateLoanRecReport(string fromdate, string todate,string TOCode) {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptSP = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            try {
                dtReport = objrptSP.GetLoanRecRecords(fromdate, todate,TOCode);
                dtReport1 = objrptSP.Get7610HeadRecords("R");
                GenerateReport();
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message);
            }
        }
        private void GenerateReport() {
            try {
                int i = 0;
                bool first = true;

                // A column position is the head's row index. Example: the third head row fills
                // column 2, and records carrying that row's ord land there.
                if (dtReport1.Rows.Count > 0) {
                    foreach (DataRow drRecord in dtReport1.Rows) {
                        ordr[i] = Convert.ToInt32(drRecord["ord"].ToString());
                        subj[i] = drRecord["descr"].ToString().Trim();
                        i++;
                    }
                }
                for (int j = 0; j <= 99; j++) {
                    spfarray[j] = 0;
                }
                for (long l = 0; l <= 99; l++) {
                    HTotal[l] = 0;
                }
                // With no records, only the closing rule and page break are appended.
                if (dtReport.Rows.Count > 0) {
                    foreach (DataRow drRecord in dtReport.Rows) {
                        // The page check runs before the row; NewPageHead then sets lineCount to
                        // 5.
                        if (lineCount > 60) {
                            lineCount = 0;
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                            NewPageHead();
                        }
                        // The heading is built before NewPageHead because NewPageHead appends
                        // m_rptcolhead. lineCount ends at 15: 5 from NewPageHead plus 10.
                        if (first) {
                            sno = drRecord["sano"].ToString().Trim();
                            ord1 = Convert.ToInt32(drRecord["ord"].ToString());
                            sub = drRecord["subject"].ToString();
                            Amount = drRecord["amt"].ToString();
                            first = false;
                            ReportColumnHeading();
                            NewPageHead();
                            lineCount += 10;
                        }
                        // Compares the trimmed stored sano with the trimmed row value, so trailing
                        // spaces do not start a new block.
                        if (sno != drRecord["sano"].ToString().Trim()) {
                            // The block is printed and folded into the grand totals before
                            // ClearArr zeroes it.
                            DispRecords();
                            FindGrTot();
                            ClearArr();
                        }
                        sno = drRecord["sano"].ToString().Trim();
                        ord1 = Convert.ToInt32(drRecord["ord"].ToString());
                        sub = drRecord["ord"].ToString();
                        Amount = drRecord["amt"].ToString();
                        // FindTot runs after the break test, so this row counts toward the new
                        // sano's block.
                        FindTot(ord1, Amount, sub);
                    }
                    DispRecords();
                    FindGrTot();
                    DispGrTotal();
                }
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message);
            }
            // The closing rule and page break are appended whether or not any records printed.
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        /// Prints the current sano's block only if its columns sum to non-zero. The page is checked
        /// before and after the column rows. Non-zero extra heads 20 to 99 print one per line, with
        /// a blank line after every four. Example: six such heads give four lines, a blank line and
        /// two lines, adding 7 to lineCount.
        /// </summary>
        private void DispRecords() {
            int i = 0;
            int TSumhead = 0;
            for (int j = 0; j <= 99; j++) {
                TSumhead += spfarray[j];
            }
            if (lineCount > 60) {
                lineCount = 0;
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                NewPageHead();
            }
            if (TSumhead != 0) {

                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(
                   string.Format(
                           "\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,11}",
                           sno.ToString(), spfarray[0].ToString(), spfarray[1].ToString(), spfarray[2].ToString(), spfarray[3].ToString(),
                           spfarray[4].ToString(), spfarray[5].ToString(), spfarray[6].ToString(), spfarray[7].ToString(),
                           spfarray[8].ToString(), spfarray[9].ToString(), TSumhead));
                strrpttext.Append(
                    string.Format(
                            "\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}",
                            "", spfarray[10].ToString(), spfarray[11].ToString(), spfarray[12].ToString(), spfarray[13].ToString(),
                            spfarray[14].ToString(), spfarray[15].ToString(), spfarray[16].ToString(), spfarray[17].ToString(),
                            spfarray[18].ToString(), spfarray[19].ToString()
                            ));
                // The added 4 covers the rule, the two column rows and this spacer.
                strrpttext.Append(string.Format("\r\n\t{0,-3}", "")); lineCount += 4;

                if (lineCount > 60) {
                    lineCount = 0;
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    NewPageHead();
                }
                for (int j = 20; j <= 99; j++) {
                    if (spfarray[j].ToString() != "0") {
                        if (i == 4) {
                            strrpttext.Append(string.Format("\r\n"));
                            i = 0;
                            lineCount++;
                        }
                        strrpttext.Append(string.Format("\r\n\t{0,-10}:{1,10}", subj[j], spfarray[j].ToString()));
                        i += 1;
                        lineCount++;
                    }
                }
            }
        }
        /// <summary>
        /// Prints the grand block in the same layout as DispRecords, using HTotal and Grtot, and
        /// closes it with a rule; nothing prints when Grtot is not positive.
        /// </summary>
        private void DispGrTotal() {
            int i = 0;
            if (lineCount > 60) {
                lineCount = 0;
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                NewPageHead();
            }
            if (Grtot > 0) {
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(
                   string.Format(
                           "\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,11}",
                           "Gr Total", HTotal[0].ToString(), HTotal[1].ToString(), HTotal[2].ToString(), HTotal[3].ToString(),
                           HTotal[4].ToString(), HTotal[5].ToString(), HTotal[6].ToString(), HTotal[7].ToString(),
                           HTotal[8].ToString(), HTotal[9].ToString(), Grtot));
                strrpttext.Append(
                    string.Format(
                            "\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}",
                            "", HTotal[10].ToString(), HTotal[11].ToString(), HTotal[12].ToString(), HTotal[13].ToString(),
                            HTotal[14].ToString(), HTotal[15].ToString(), HTotal[16].ToString(), HTotal[17].ToString(),
                            HTotal[18].ToString(), HTotal[19].ToString()
                            ));
                strrpttext.Append(string.Format("\r\n\t{0,-10}", "")); lineCount += 4;
                for (int j = 20; j <= 99; j++) {
                    if (HTotal[j].ToString() != "0") {
                        if (i == 4) {
                            strrpttext.Append(string.Format("\r\n"));
                            i = 0;
                            lineCount++;
                        }
                        strrpttext.Append(string.Format("\r\n\t{0,-10}:{1,10}", subj[j], HTotal[j].ToString()));
                        i += 1;
                        lineCount++;
                    }
                }
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-')); lineCount++;
            }
        }
        /// <summary>
        /// Adds the block into HTotal and Grtot; this must run before ClearArr, which is the only
        /// thing that empties spfarray.
        /// </summary>
        private void FindGrTot() {
            tot = 0;
            for (int j = 0; j <= 99; j++) {
                tot += spfarray[j];
            }
            for (int j = 0; j <= 99; j++) {
                HTotal[j] += spfarray[j];
            }
            Grtot += tot;
        }
        /// <summary>
        /// Appends the page header followed by the column heading. lineCount is reset to 5 even
        /// though more lines are written.
        /// </summary>
        private void NewPageHead() {
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,70}", "Page No  :" + pageNo));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_head));
            strrpttext.Append(string.Format("\r\n\t{0,53}", m_reporthead));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
            lineCount = 5;
        }
        /// <summary>
        /// Adds amt to every column whose ordr equals ordrr; a blank amt counts as 0. Example: if
        /// column 3 has ord 12, a record with ord 12 and amt 500 adds 500 to spfarray[3].
        /// </summary>
        private void FindTot(int ordrr, string amt,string subject) {
            for (int j = 0; j <= 99; j++) {
                if (ordr[j] == ordrr) {
                    spfarray[j] += amt == "" ? 0 : Convert.ToInt32(amt.ToString());
                }
            }
        }
        /// <summary>
        /// Only the current block is cleared; HTotal and Grtot keep accumulating for the grand
        /// total.
        /// </summary>
        private void ClearArr() {
            for (int j = 0; j <= 99; j++) {
                    spfarray[j] = 0;
            }
        }

        #endregion
    }
}
