/*
 * Builds a fixed-width text report of loan pay amounts grouped by sano, followed by a grand total.
 * GenerateLoanPayReport loads the amount rows and the ord-to-description rows, then hands control
 * to GenerateReport. GenerateReport fills subj from the descriptions, builds the column heading
 * once, and walks the amount rows. FindTot adds each amount into the spfarray slot for its ord;
 * when sano changes, DispRecords prints the finished group, FindGrTot folds it into HTotal and
 * Grtot, and ClearArr empties spfarray. DispGrTotal prints the totals last, all output goes
 * through the shared strrpttext builder and lineCount/pageNo counters, and the finished text is
 * left in ReportText.
 */
using System;
using System.Text;
using System.Data;
using bravoDor.DataAccess.ReportClass;
using System.Drawing.Printing;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Nothing resets strrpttext, pageNo, lineCount, Grtot or m_rptcolhead between calls, so a
    /// second GenerateLoanPayReport on the same instance appends a second report after the first
    /// and carries its grand total forward.
    /// </summary>
    public class clsLoanPayrptBz
    {
        string m_title;
        string m_head;

        /// <summary>
        /// Sum over every printed group of slots 0–59; it is printed as the TOTAL column of the
        /// grand total line.
        /// </summary>
        long Grtot = 0;
        /// <summary>
        /// flag asks DispRecords to list slots 20–59 for the current group and is cleared there;
        /// gflag asks DispGrTotal to do the same and is set if any row had ord 21 or more.
        /// </summary>
        bool flag = false;
        bool gflag = false;

        string m_subtitle;
        string m_reporthead;
        /// <summary>
        /// sano of the group being collected; each row's trimmed sano is compared with it to detect
        /// the end of a group.
        /// </summary>
        string sno;

        /// <summary>
        /// Lines written on the current page; once above 60, the next print closes the page with a
        /// rule and page break and writes a new heading, after which it is set to 10 for the
        /// heading lines.
        /// </summary>
        long lineCount = 0;
        long pageNo = 0;
        int tot = 0;
        long VGTotal = 0;
        string m_rptText;
        string m_rptcolhead;
        DataTable dtReport;
        DataTable dtReport1;
        int ord1;

        string Amount;
        string sub;
        int lineLength = 132;

        StringBuilder strrpttext = new StringBuilder();

        /// <summary>
        /// All three arrays are indexed by ord minus one: spfarray holds the current group's
        /// amounts, HTotal the sums across groups, subj the descriptions. Only slots 0–59 are
        /// summed, cleared or printed: 0–19 go into the two ten-column lines and 20–59 into the
        /// labelled list below them.
        /// </summary>
        int[] spfarray = new int[200];
        long[] HTotal = new long[200];
        string[] subj = new string[200];

        public clsLoanPayrptBz()
        {
        }

        #region Public Properities
        public string Head
        {
            get
            {
                return m_head;
            }
            set
            {
                m_head = value;
            }
        }
        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
            }
        }
        public string SubTitle
        {
            get
            {
                return m_subtitle;
            }
            set
            {
                m_subtitle = value;
            }
        }
        public string ReportHead
        {
            get
            {
                return m_reporthead;
            }
            set
            {
                m_reporthead = value;
            }
        }
        public string ReportText
        {
            get
            {
                return m_rptText;
            }
            set
            {
                m_rptText = value;
            }
        }
        #endregion

        /// <summary>
        /// Builds the two-line heading from subj[0..19] between dashed rules, using the same widths
        /// as the amount lines. The label is 10 characters left-aligned, then eleven right-aligned
        /// columns of 11, so the first line is 10 + 11 × 11 = 131 characters. It appends to
        /// m_rptcolhead rather than replacing it, and NewPageHead copies the result onto every
        /// page.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,11}",
                "SA-NO", subj[0], subj[1], subj[2], subj[3], subj[4], subj[5], subj[6], subj[7], subj[8],
                subj[9], "TOTAL"
                );
            m_rptcolhead += string.Format("\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}",
                "", subj[10], subj[11], subj[12], subj[13], subj[14], subj[15], subj[16], subj[17], subj[18],
                subj[19]
                );
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        public void GenerateLoanPayReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB objda = new clsSPFrptDB();

            try
            {
                // Loads the amount rows for fromdate, todate and TOCode and the description rows
                // for "P"; GenerateReport is the only reader of both tables.
                dtReport = objda.GetLoanPayRecords(fromdate, todate, TOCode);
                dtReport1 = objda.Get7610HeadRecords("P");
                GenerateReport();
            }
            catch (Exception ex)
            {
                // Any failure, including those from GenerateReport, reaches the caller as an
                // ApplicationException carrying only the original message.
                throw new ApplicationException(ex.Message);
            }
        }
        private void GenerateReport()
        {
            try
            {
                int ordr;
                bool m_first_record = true;
                if (dtReport1.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtReport1.Rows)
                    {
                        // ord is 1-based, so ord 1 fills subj[0]. An ord of 0 or below, or above
                        // 200, throws and is rewrapped. A repeated ord keeps the last description.
                        ordr = Convert.ToInt32(dr["ord"].ToString()) - 1;
                        subj[ordr] = dr["descr"].ToString().Trim();
                    }
                    // Without description rows the heading is never built, m_rptcolhead stays null
                    // and the pages carry no column heading.
                    ReportColumnHeading();
                }

                // Clearing here puts slots 0–59 of both arrays at zero before the first group is
                // summed.
                for (int i = 0; i <= 59; i++)
                {
                    spfarray[i] = 0;
                }
                for (long i1 = 0; i1 <= 59; i1++)
                {
                    HTotal[i1] = 0;
                }
                // With no amount rows, nothing but the closing page break is written.
                if (dtReport.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtReport.Rows)
                    {
                        // This check can start a new page, and lineCount is then reset to the
                        // heading lines, so the next block does not print a second page heading.
                        if (lineCount > 60)
                        {
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                            NewPageHead();
                            lineCount = 10;
                        }
                        // On the first row this seeds sno with that row's sano so the group test
                        // below does not fire, and it writes the heading for page 1; lineCount
                        // goes from 0 to 10.
                        if (m_first_record || lineCount > 60)
                        {
                            sno = dr["sano"].ToString().Trim();
                            ord1 = Convert.ToInt32(dr["ord"].ToString());
                            sub = dr["subject"].ToString();
                            Amount = dr["amt"].ToString();
                            m_first_record = false;
                            NewPageHead();
                            lineCount = lineCount + 10;
                        }

                        // Rows must be grouped by sano, since totals are flushed only when sano
                        // changes. Both sno and the comparison value are trimmed.
                        if (sno != dr["sano"].ToString().Trim())
                        {
                            DispRecords();
                            FindGrTot();
                            ClearArr();
                        }

                        sno = dr["sano"].ToString().Trim();
                        ord1 = Convert.ToInt32(dr["ord"].ToString());
                        sub = dr["ord"].ToString();
                        Amount = dr["amt"].ToString();
                        FindTot(ord1, Amount, sub);
                    }
                    // The last group never sees a sano change, so it is flushed here. FindGrTot
                    // must run before DispGrTotal so that HTotal and Grtot include this group.
                    DispRecords();
                    FindGrTot();
                    DispGrTotal();

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // This is outside the try, so if any step above throws, ReportText keeps its previous
            // value.
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Prints the current group as two lines, slots 0–9 with the group sum and slots 10–19,
        /// plus a spacer, and counts them as 3 lines. The sum covers all 60 slots, so amounts
        /// listed below are included: ord 3 with 500 and ord 25 with 200 print 500 in the third
        /// column, 700 as TOTAL, and a labelled line for subj[24] showing 200.
        /// </summary>
        private void DispRecords()
        {
            int spfrow = 0;
            int subtot = 0;
            for (int i = 0; i <= 59; i++)
            {
                subtot = subtot + spfarray[i];
            }

            if (lineCount > 60)
            {
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                NewPageHead();
                lineCount = 10;
            }

            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,11}",

                sno.ToString(), spfarray[0].ToString(), spfarray[1].ToString(), spfarray[2].ToString(), spfarray[3].ToString(), spfarray[4].ToString(), spfarray[5].ToString(), spfarray[6].ToString(), spfarray[7].ToString(), spfarray[8].ToString(),
                 spfarray[9].ToString(), subtot
            ));
            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}",

                   "", spfarray[10].ToString(), spfarray[11].ToString(), spfarray[12].ToString(), spfarray[13].ToString(), spfarray[14].ToString(), spfarray[15].ToString(), spfarray[16].ToString(), spfarray[17].ToString(), spfarray[18].ToString(),
                    spfarray[19].ToString()
               ));

            strrpttext.Append(string.Format("\r\n\t{0,-3}", ""));
            lineCount = lineCount + 3;

            // Only when a row of this group had ord 21 or more; each nonzero slot gets a
            // "description : amount" line, with an extra line break after every four entries.
            if (flag)
            {
                for (int i = 20; i <= 59; i++)
                {
                    if (spfarray[i].ToString() != "0")
                    {
                        if (spfrow == 4)
                        {
                            strrpttext.Append(string.Format("\r\n", ""));
                            spfrow = 0;
                        }
                        strrpttext.Append(string.Format("\r\n\t{0,-10}:{1,10}", subj[i], spfarray[i].ToString()));
                        spfrow = spfrow + 1;
                        lineCount = lineCount + 1;
                    }
                }
                flag = false;
            }

        }
        /// <summary>
        /// Uses the same layout as DispRecords but reads HTotal and Grtot and closes with a dashed
        /// rule; the labelled list appears when gflag was set by any row.
        /// </summary>
        private void DispGrTotal()
        {
            int spfrow = 0;
            if (lineCount > 60)
            {
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                NewPageHead();
                lineCount = 10;
            }
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,11}",
                            "Gr Total", HTotal[0].ToString(), HTotal[1].ToString(), HTotal[2].ToString(), HTotal[3].ToString(), HTotal[4].ToString(), HTotal[5].ToString(), HTotal[6].ToString(), HTotal[7].ToString(), HTotal[8].ToString(), HTotal[9].ToString(), Grtot
                       ));
            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}",
                   "", HTotal[10].ToString(), HTotal[11].ToString(), HTotal[12].ToString(), HTotal[13].ToString(), HTotal[14].ToString(), HTotal[15].ToString(), HTotal[16].ToString(), HTotal[17].ToString(), HTotal[18].ToString(),
                    HTotal[19].ToString()
               ));

            strrpttext.Append(string.Format("\r\n\t{0,-10}", ""));
            if (gflag)
            {
                for (int i = 20; i <= 59; i++)
                {
                    if (HTotal[i].ToString() != "0")
                    {
                        if (spfrow == 4)
                        {
                            strrpttext.Append(string.Format("\r\n", ""));
                            spfrow = 0;
                        }
                        strrpttext.Append(string.Format("\r\n\t{0,-10}:{1,10}", subj[i], HTotal[i].ToString()));
                        spfrow = spfrow + 1;
                    }
                }
                gflag = false;
            }
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

        }

        /// <summary>
        /// Must run before ClearArr for the same group; otherwise that group's amounts never reach
        /// HTotal and Grtot.
        /// </summary>
        private void FindGrTot()
        {
            tot = 0;
            for (int i = 0; i <= 59; i++)
            {
                tot = tot + spfarray[i];
            }
            for (int i = 0; i <= 59; i++)
            {
                HTotal[i] = HTotal[i] + spfarray[i];
            }
            Grtot += tot;
        }
        /// <summary>
        /// Writes the page number, head, report head, title, subtitle and the stored column
        /// heading; callers count these as 10 lines.
        /// </summary>
        private void NewPageHead()
        {
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,70}", "Page No  :" + pageNo));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_head));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_reporthead));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));

            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
        }

        /// <summary>
        /// The subject parameter is not read here, and the caller passes ord in it. An empty amount
        /// counts as 0.
        /// </summary>
        private void FindTot(int ordr, string amt, string subject)
        {

            ordr = ordr - 1;

            // ord 1–20 lands in slots 0–19, the printed columns. ord 21 and above also raises flag
            // and gflag so that the labelled lists are printed. amt must parse as Int32: "500"
            // adds 500, while "500.00" throws a FormatException.
            if (ordr <= 19)
            {
                spfarray[ordr] = spfarray[ordr] + (amt == "" ? 0 : Convert.ToInt32(amt.ToString()));
            }
            else
            {
                flag = true;
                gflag = true;
                spfarray[ordr] = spfarray[ordr] + (amt == "" ? 0 : Convert.ToInt32(amt.ToString()));
            }
        }

        /// <summary>
        /// Only spfarray is cleared; HTotal keeps the running sums across groups.
        /// </summary>
        private void ClearArr()
        {
            for (int i = 0; i <= 59; i++)
            {
                spfarray[i] = 0;
            }
        }

    }
}
