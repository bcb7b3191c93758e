/*
 * Builds a fixed-width text payment report in one StringBuilder from records fetched through
 * clsSPFrptDB, in two forms: a consolidated report in three parts followed by an abstract, and a
 * revenue receipt listing. For the consolidated report, GenerateConPayReport runs Parts I, II and
 * III in that order and then the abstract. Each part walks its rows, and Findtot groups
 * consecutive rows by SA number and the first four characters of the DP code. FindDeduct and
 * Displasttot then close each group by fetching its deductions, printing one line and adding that
 * line to the part's grand totals. The abstract reads all three parts' totals and the Reserve Bank
 * figure left by Part III, so it has to run last. After each pass the text so far is copied into
 * ReportText.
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
using bravoDor.SystemFrameworks;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Nothing in this class clears the builder, the grand totals or pageNo, so each generate call
    /// on the same instance appends to, and adds onto, whatever earlier calls left behind.
    /// </summary>
    public class clsConsolidPayrptBZ
    {
        #region "Member Variables"

        //Report Header variables
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        /// <summary>
        /// Running estimate of printed lines, used to decide page breaks. Headings, page heads and
        /// rows each add their own count to it, and only some page starts reset it.
        /// </summary>
        private Int64 lineCount;

        private char spaceChar = ' ';
        /// <summary>
        /// Width of every dashed rule: "-".PadLeft(130, '-') yields 130 dashes.
        /// </summary>
        private int lineLength = 130;

        double Grtot = 0;
        double Grplan = 0;
        double GrNplan = 0;

        /// <summary>
        /// Part II totals. Displasttot fills them when part is 2, and DispGrandtotal1 and the
        /// abstract print them.
        /// </summary>
        double Gr2tot = 0;
        double Gr2plan = 0;
        double Gr2Nplan = 0;

        /// <summary>
        /// Part III totals. They take every other part value, including the Reserve Bank line added
        /// by DispRBDData, and DispGrandtotal2 and the abstract print them.
        /// </summary>
        double Gr3tot = 0;
        double Gr3plan = 0;
        double Gr3Nplan = 0;

        /// <summary>
        /// Incremented by each NewPageHead call and not reset anywhere in this class.
        /// </summary>
        private Int64 pageNo;
        private string subhead1;

        private string m_rptText;

        /// <summary>
        /// Used only to write the abstract's grand total in words.
        /// </summary>
        SystemFrameworks.Amount2Words amtword = new SystemFrameworks.Amount2Words();

        /// <summary>
        /// Single buffer that every part, heading and page head appends to in call order.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
        private string m_rptcolhead;
        private string m_rptcolhead1;
        private string m_rptpagehead;
        private string m_grouphead;

        /// <summary>
        /// Planamt and NPlanamt hold the current group's gross pay sums, split by Findtot. pded and
        /// npded hold the group's deductions from FindDeduct. Displasttot clears all four after it
        /// prints the group.
        /// </summary>
        Int64 Planamt = 0;
        Int64 NPlanamt = 0;
        Int64 pded = 0;
        Int64 npded = 0;

        /// <summary>
        /// Reserve Bank deposit difference set by DispRBDData and printed in certificate (2) of the
        /// abstract.
        /// </summary>
        double totalrbd = 0;

        DataTable dtrptCR;
        DataTable dtrptRevenue;
        DataTable dtrptded;
        DataTable dtrptded1;
        /// <summary>
        /// dtrptpart2 is also reused by DispRBDData for its Reserve Bank records.
        /// </summary>
        DataTable dtrptpart2;
        DataTable dtrptpart3;

        /// <summary>
        /// Replaced by a new instance at the start of each generate call and again inside
        /// FindDeduct and DispRBDData.
        /// </summary>
        bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptCR;


        #endregion
        #region Properties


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
        #region Private methods for report generation
        /// <summary>
        /// Appends to whatever m_rptcolhead already holds: a 130-dash rule, the label row, then
        /// another rule. The left fields 8+10+15+20 put the first amount column at offset 53, the
        /// same offset used by the group rows and the grand total rows.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n" + "\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,10}{2,-15}{3,20}{4,15}{5,5}{6,15}{7,3}{8,15}", "SA.No", "", "Charges Head", "", "Non-Plan(Rs)", "", "Plan(Rs)", "", "Total--(Rs)");
            m_rptcolhead = m_rptcolhead + "\r\n" + "\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // Counts the two rules and the label row as three lines.
            lineCount += 3;
        }

        /// <summary>
        /// Clears m_rptcolhead first, so the two calls made during a revenue report leave a single
        /// heading, though lineCount still grows by 3 each time.
        /// </summary>
        private void RevenueReportColumnHeading()
        {
            m_rptcolhead = "";
            m_rptcolhead = m_rptcolhead + "\r\n" + "\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,10}{2,-30}{3,35}{4,15}{5,5}{6,15}{7,3}{8,15}", "DPCode", "", "DESCription", "", "GPay(Rs)", "", "Refund(Rs)", "", "NPay--(Rs)");
            m_rptcolhead = m_rptcolhead + "\r\n" + "\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            lineCount += 3;
        }

        /// <summary>
        /// The format skips indices 2 and 3, so those two arguments are ignored. The blank lead is
        /// therefore 8+45 = 53 wide, which matches the {0,-53} label column of the abstract's total
        /// rows.
        /// </summary>
        private void ReportColumnHeading1()
        {

            m_rptcolhead1 += "\r\n" + "\t";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
            m_rptcolhead1 += string.Format("\r\n\t{0,-8}{1,45}{4,15}{5,5}{6,15}{7,3}{8,15}", "", "", "", "", "Non-Plan(Rs)", "", "Plan(Rs)", "", "Total--(Rs)");
            m_rptcolhead1 = m_rptcolhead1 + "\r\n" + "\t";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
            lineCount += 3;
        }

        /// <summary>
        /// Returns the same newline, tab and 130-dash rule that the generate methods build inline.
        /// </summary>
        private string Getline()
        {
            return "\r\n" + "\t" + "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Part codes 1, 2 and 3 passed to GetConsolidPayRecords select the consolidated,
        /// contingency and public accounts records. Any exception is rethrown as an
        /// ApplicationException that carries only the message, so the original type and stack trace
        /// are not kept.
        /// </summary>
        public void GenerateConPayReport(string fromdate, string todate, string TOCode)
        {
            //Database accesss class instanciation  
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();

            try
            {
                // Both headings are built once here and reused by every part and by the abstract.
                ReportColumnHeading();
                ReportColumnHeading1();
                //Get Report records
                dtrptCR = objrptCR.GetConsolidPayRecords(fromdate, todate, 1, TOCode);

                // Generate Part 1 Consolidated Fund report
                GenerateReport(fromdate, todate, TOCode);

                //Generate Part 2 Contingency Fund Report
                dtrptpart2 = objrptCR.GetConsolidPayRecords(fromdate, todate, 2, TOCode);
                // A page break goes before Part II only when it has rows, so an empty Part II adds
                // nothing to the text.
                if (dtrptpart2.Rows.Count > 0)
                {
                    pagebreak();
                }

                GeneratePart2Report(fromdate, todate, TOCode);

                //Generate Part 3 Public Accounts Report
                dtrptpart3 = objrptCR.GetConsolidPayRecords(fromdate, todate, 3, TOCode);
                if (dtrptpart3.Rows.Count > 0)
                {
                    pagebreak();
                }
                // Runs even with no rows, because GeneratePart3Report still prints the Reserve
                // Bank line and the Part III total in that case.
                GeneratePart3Report(fromdate, todate, TOCode);

                //Generate Abstract Report
                GenerateAbstract(fromdate, todate, TOCode);


            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Separate revenue receipt listing that shares the builder and page head but keeps no
        /// grand totals.
        /// </summary>
        public void GenerateRevenueReciptReport(string fromdate, string todate, string TOCode)
        {
            //Database accesss class instanciation  
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();

            try
            {
                RevenueReportColumnHeading();
                //Get Report records
                dtrptRevenue = objrptCR.GenerateReveueReceiptReport(fromdate, todate, TOCode);

                GenerateRevenueReport(fromdate, todate, TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport(string fromdate, string todate, string TOCode)
        {
            bool flag = true;
            string dpc, sno;
            dpc = "";
            sno = "";

            try
            {

                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptCR.Rows)
                    {
                        //First pages head & line headings
                        if (flag)
                        {
                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - I CONSOLIDATED FUND"));
                            strrpttext.Append(m_rptcolhead);
                            flag = false;
                            lineCount += 10;
                            // Seeding sno and dpc with the first row's keys means Findtot sees no
                            // change on that row. Without this it would flush an empty group under
                            // blank keys, and Substring(0, 4) on the empty dpc would throw.
                            sno = dtrow["sano"].ToString();
                            dpc = dtrow["dpcode"].ToString();
                        }
                        // Findtot compares this row with the previous row's keys, closes the
                        // previous group if either key changed, then adds this row's gross pay to
                        // the current group.
                        Findtot(dpc, sno, dtrow, 1, fromdate, todate, TOCode);
                        sno = dtrow["SANO"].ToString();
                        dpc = dtrow["dpcode"].ToString();
                    }
                    // No key change ever closes the last group, so it is closed here. For rows
                    // keyed (S1, 2049…), (S1, 2049…), (S2, 2049…), the first two are flushed when
                    // the third arrives and the third is flushed here.
                    FindDeduct(fromdate, todate, dpc, sno, 1, TOCode);
                    Displasttot(sno, dpc, 1, TOCode);
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                    lineCount += 1;
                    DispGrandtotal();
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                    lineCount += 1;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();

            // Displasttot has already cleared these; clearing them again means Part II starts from
            // zero whatever happened above.
            Planamt = 0;
            NPlanamt = 0;
            pded = 0;
            npded = 0;


        }

        /// <summary>
        /// Lists one line per revenue row with simple paging and no grouping or totals.
        /// </summary>
        private void GenerateRevenueReport(string fromdate, string todate, string TOCode)
        {
            bool flag = true;

            RevenueReportColumnHeading();
            try
            {

                if (dtrptRevenue.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptRevenue.Rows)
                    {
                        //First pages head & line headings
                        if (flag || lineCount == 60)
                        {
                            lineCount = 0;
                            NewPageHead();
                            // DateTime.Today has a midnight time of day, and the default ToString
                            // includes that time in the output.
                            strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", DateTime.Today.ToString()));
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-10}{2,-20},{3,-10}", "Report Generate From", fromdate, "To", todate));
                            strrpttext.Append(m_rptcolhead);
                            strrpttext.Append(string.Format("\r\n{0,12}{1,10}{2,-27}{3,40}{4,18}{5,5}{6,13}{7,3}{8,16}", dtrow["DPCode"], "", dtrow["DESC1"], "", dtrow["GPay"], "", dtrow["Refund"], "", dtrow["NPay"]));

                            lineCount += 1;
                            flag = false;

                        }
                        else
                        {
                            strrpttext.Append(string.Format("\r\n{0,12}{1,10}{2,-27}{3,40}{4,18}{5,5}{6,13}{7,3}{8,16}", dtrow["DPCode"], "", dtrow["DESC1"], "", dtrow["GPay"], "", dtrow["Refund"], "", dtrow["NPay"]));
                            lineCount += 1;
                            // At 60 lines only a closing rule is drawn; the next page head comes
                            // when the following row takes the first branch. No
                            // clsReportUtil.PageBreak marker is added between these pages.
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();


        }

        /// <summary>
        /// Starts a page with the title, the subtitle and the incremented page number, and counts
        /// five lines for it.
        /// </summary>
        private void NewPageHead()
        {
            pageNo += 1;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-50}", m_subtitle));
            strrpttext.Append(string.Format("\r\t{0,50}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            lineCount += 5;
        }

        /// <summary>
        /// Closes one group: nets the deductions, prints the group line if it is nonzero, adds it
        /// to the totals of the given part and clears the accumulators for the next group.
        /// </summary>
        private void Displasttot(string sno, string dpc, int part, string TOCode)
        {
            // Planamt is reduced by npded and NPlanamt by pded. For example, Planamt 10000 with
            // npded 500 and NPlanamt 4000 with pded 0 gives 9500 and 4000, so Grandtot is 13500.
            Planamt = Planamt - npded;
            NPlanamt = NPlanamt - pded;

            double Grandtot = Planamt + NPlanamt;

            // The lookup key is the first four characters followed by five zeros, so "2049…"
            // becomes "204900000". The description is cut to 35 characters to fit its 39-wide
            // column.
            string desc = clsReportUtil.GetBudMINIDescription(dpc.Substring(0, 4) + "00000");
            if (desc.Length > 35)
            {
                desc = desc.Substring(0, 35);
            }
            // Past 55 lines a new page starts. lineCount goes to 0, NewPageHead adds 5, and the
            // heading adds 10, so it stands at 15.
            if (lineCount > 55)
            {
                lineCount = 0;
                pagebreak();
                NewPageHead();
                strrpttext.Append(m_rptcolhead);
                lineCount += 10;

            }

            // A group whose net amounts are both zero prints nothing, yet lineCount still grows by
            // 2 below and zeros are added to the totals.
            if (Planamt != 0 || NPlanamt != 0)
            {
                // The leading "\r\n\n" puts a blank line before each group, which is why two lines
                // are counted.
                strrpttext.Append(string.Format("\r\n\n\t{0,-8}{1,-6}{2,-39}{3,15}{4,5}{5,15}{6,3}{7,15}", sno, dpc.Substring(0, 4), desc, string.Format("{0:#,##0}", Planamt.ToString(".00")), "", string.Format("{0:#,##0}", NPlanamt.ToString(".00")), "", string.Format("{0:#,##0}", Grandtot.ToString(".00"))));

            }
            // Part 1 and part 2 have their own totals; any other part value goes to the Part III
            // totals.
            if (part == 1)
            {
                Grplan = Grplan + Planamt;
                GrNplan = GrNplan + NPlanamt;
                Grtot = Grtot + Grandtot;
            }
            else if (part == 2)
            {
                Gr2plan = Gr2plan + Planamt;
                Gr2Nplan = Gr2Nplan + NPlanamt;
                Gr2tot = Gr2tot + Grandtot;

            }
            else
            {
                Gr3plan = Gr3plan + Planamt;
                Gr3Nplan = Gr3Nplan + NPlanamt;
                Gr3tot = Gr3tot + Grandtot;
            }

            // Clearing npded here lets DispRBDData set Planamt directly and call this method
            // without an earlier deduction changing it.
            Planamt = 0;
            NPlanamt = 0;
            pded = 0;
            npded = 0;
            lineCount += 2;
        }

        private void DispGrandtotal()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-6}{2,-39}{3,15}{4,5}{5,15}{6,3}{7,15}", "Gr.Total", "", "", string.Format("{0:#,##0}", Grplan.ToString(".00")), "", string.Format("{0:#,##0}", GrNplan.ToString(".00")), "", string.Format("{0:#,##0}", Grtot.ToString(".00"))));
            lineCount++;
        }
        /// <summary>
        /// Prints the Part II totals and also clears the plan and non-plan accumulators.
        /// </summary>
        private void DispGrandtotal1()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-6}{2,-39}{3,15}{4,5}{5,15}{6,3}{7,15}", "Gr.Total", "", "", string.Format("{0:#,##0}", Gr2plan.ToString(".00")), "", string.Format("{0:#,##0}", Gr2Nplan.ToString(".00")), "", string.Format("{0:#,##0}", Gr2tot.ToString(".00"))));
            lineCount++;

            Planamt = 0;
            NPlanamt = 0;
        }

        private void DispGrandtotal2()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-6}{2,-39}{3,15}{4,5}{5,15}{6,3}{7,15}", "Gr.Total", "", "", string.Format("{0:#,##0}", Gr3plan.ToString(".00")), "", string.Format("{0:#,##0}", Gr3Nplan.ToString(".00")), "", string.Format("{0:#,##0}", Gr3tot.ToString(".00"))));
            lineCount++;
        }

        private void GeneratePart2Report(string fromdate, string todate, string TOCode)
        {
            bool flag = true;
            string dpc, sno;
            dpc = "";
            sno = "";
            try
            {
                if (dtrptpart2.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptpart2.Rows)
                    {
                        //First pages head & line headings
                        if (flag)
                        {
                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - II CONTINGENCY FUND"));
                            strrpttext.Append(m_rptcolhead);
                            flag = false;
                            lineCount += 10;
                            sno = dtrow["sano"].ToString();
                            dpc = dtrow["dpcode"].ToString();
                        }
                        Findtot(dpc, sno, dtrow, 2, fromdate, todate, TOCode);
                        sno = dtrow["SANO"].ToString();
                        dpc = dtrow["dpcode"].ToString();
                    }
                    FindDeduct(fromdate, todate, dpc, sno, 2, TOCode);
                    Displasttot(sno, dpc, 2, TOCode);
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal1();
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }
        private void GeneratePart3Report(string fromdate, string todate, string TOCode)
        {
            bool flag = true;
            string dpc, sno;
            dpc = "";
            sno = "";
            try
            {
                if (dtrptpart3.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptpart3.Rows)
                    {
                        //First pages head & line headings
                        if (flag)
                        {
                            lineCount = 0;
                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - III PUBLIC ACCOUNTS"));
                            strrpttext.Append(m_rptcolhead);
                            flag = false;
                            lineCount += 10;
                            sno = dtrow["sano"].ToString();
                            dpc = dtrow["dpcode"].ToString();
                        }
                        Findtot(dpc, sno, dtrow, 3, fromdate, todate, TOCode);
                        sno = dtrow["SANO"].ToString();
                        dpc = dtrow["dpcode"].ToString();
                    }
                    FindDeduct(fromdate, todate, dpc, sno, 3, TOCode);
                    Displasttot(sno, dpc, 3, TOCode);
                    // Runs after the last group is closed, so a Reserve Bank line lands in the
                    // Part III totals before DispGrandtotal2 prints them.
                    DispRBDData(fromdate, todate, TOCode);
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal2();
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                }
                else
                {
                    // Without Part III rows, the heading is still printed, then the Reserve Bank
                    // line if there is one, so the Part III total holds only that amount or zero.
                    NewPageHead();
                    strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - III CONSOLIDATED FUND"));
                    strrpttext.Append(m_rptcolhead);

                    DispRBDData(fromdate, todate, TOCode);
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal2();
                    strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        /// Writes the closing abstract: each part's totals, their sum, the sum in words, the
        /// certificates and a sign-off line.
        /// </summary>
        private void GenerateAbstract(string fromdate, string todate, string TOCode)
        {
            // Sums the three parts column by column; for example, combined totals of 1000, 200 and
            // 50 give 1250.
            double AGrplan = Grplan + Gr2plan + Gr3plan;
            double AGrNplan = GrNplan + Gr2Nplan + Gr3Nplan;
            double AGrtot = Grtot + Gr2tot + Gr3tot;
            pagebreak();
            NewPageHead();
            strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - III CONSOLIDATED FUND"));
            strrpttext.Append(m_rptcolhead1);
            strrpttext.Append(string.Format("\r\n\t{0,-53}{1,15}{2,5}{3,15}{4,3}{5,15}", "    P A R T - I Consolidate Fund Total", string.Format("{0:#,##0}", Grplan.ToString(".00")), "", string.Format("{0:#,##0}", GrNplan.ToString(".00")), "", string.Format("{0:#,##0}", Grtot.ToString(".00"))));
            strrpttext.Append(string.Format("\r\n\n\t{0,-53}{1,15}{2,5}{3,15}{4,3}{5,15}", "    P A R T - II Contingency Total", string.Format("{0:#,##0}", Gr2plan.ToString(".00")), "", string.Format("{0:#,##0}", Gr2Nplan.ToString(".00")), "", string.Format("{0:#,##0}", Gr2tot.ToString(".00"))));
            strrpttext.Append(string.Format("\r\n\n\t{0,-53}{1,15}{2,5}{3,15}{4,3}{5,15}", "    P A R T - III Public Accounts Total", string.Format("{0:#,##0}", Gr3plan.ToString(".00")), "", string.Format("{0:#,##0}", Gr3Nplan.ToString(".00")), "", string.Format("{0:#,##0}", Gr3tot.ToString(".00"))));
            strrpttext.Append("\r\n\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(string.Format("\r\n\t{0,-53}{1,15}{2,5}{3,15}{4,3}{5,15}", "    Gr. Total", string.Format("{0:#,##0}", AGrplan.ToString(".00")), "", string.Format("{0:#,##0}", AGrNplan.ToString(".00")), "", string.Format("{0:#,##0}", AGrtot.ToString(".00"))));
            strrpttext.Append("\r\n\n\t" + "-".PadLeft(lineLength, '-'));
            // Convert.ToInt64 rounds the double to the nearest integer. All the summed amounts
            // come from Int64 values, so no fraction is dropped.
            strrpttext.Append("\r\n\n\t Rupees " + amtword.amt2Word(Convert.ToInt64(AGrtot)) + " only");
            strrpttext.Append("\r\n\n\t Note:- Whenever the account is not signed by the Director/Deputy Director of T & A the fact of his \n\t absence from headquarters should be distinctly noted here.");
            strrpttext.Append("\r\n\n\t (1) I hereby certify that I have personally ascertained by counting that the balance in the district");
            strrpttext.Append("\r\n\t Treasury for which I am responsible amount on the                   to Rs.");
            strrpttext.Append("\r\n\n\t I further certify that the bulk of the treasure is kept under double locks, the keys of the one of");
            strrpttext.Append("\r\n\t which is the exclusive custody of the Treasury Officer and that of the other with the Treasurer.");
            strrpttext.Append("\r\n\t I further certify that the balance under single lock with the Treasurer amounted on the above date");
            strrpttext.Append("\r\n\t\t\t\tto Rs.                         and that at no time did the Treasurer hold in his");
            strrpttext.Append("\r\n\t separate custody sum larger that was necessary for the convenient transaction of Government business");
            strrpttext.Append("\r\n\t or a sum which together with the value of stamps, opium etc., in his sole custody was larger than the");
            strrpttext.Append("\r\n\t security given by him. The balance at the Sub-Treasuries amounted on the date specified to the sums");
            strrpttext.Append("\r\n\t shown against them and I have received from Sub-Treasury Officers certificate that the actual");
            strrpttext.Append("\r\n\t verification of these balance.");
            // totalrbd for certificate (2) was already set by the DispRBDData call in the Part III
            // pass, for the same dates and treasury code.

            strrpttext.Append("\r\n\n\t (2) I hereby certified that the sum of Rs." + string.Format("{0:#,##0}", totalrbd.ToString(".00")) + "/-");
            strrpttext.Append("\r\n\t credited /debited under the head \" Deposits with Reserve Bank State \" in the accounts agrees with");
            strrpttext.Append("\r\n\t the disbursements/Receipts shown statement the daily of State Receipts and Disbursement received from");
            strrpttext.Append("\r\n\t the Bank.");
            strrpttext.Append("\r\n\t The Two figure amount agree.");
            // clsReportUtil.PAODTOFlag decides which set of officer titles signs the report.
            if (clsReportUtil.PAODTOFlag(TOCode) == true)
            {
                strrpttext.Append("\r\n\n\t Accountant          Superintendent         Addl.T.O.       Treasury Officer");
            }
            else
            {
                strrpttext.Append("\r\n\n\t Accountant          Superintendent         APAO       Pay and Accounts Officer");
            }
            // Ends the report with a rule and a page break marker.
            pagebreak();
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Closes the previous group when the keys change, then adds this row's gross pay to the
        /// plan or non-plan sum.
        /// </summary>
        private void Findtot(string dpc, string sno, DataRow dtrow, int part, string fromdate, string todate, string TOCode)
        {
            // Both DP codes must have at least four characters, or Substring throws.
            if (sno != dtrow["SANO"].ToString() || dpc.Substring(0, 4) != dtrow["dpcode"].ToString().Substring(0, 4))
            {
                FindDeduct(fromdate, todate, dpc, sno, part, TOCode);
                Displasttot(sno, dpc, part, TOCode);

            }
            string l = dtrow["dpcode"].ToString().Substring(9, 1).ToUpper();
            if ((l == "A") || (l == "B") || (l == "C") || (l == "D") || (l == "E") || (l == "F") || (l == "G") || (l == "H") || (l == "I"))
            {
                // A blank gpay counts as zero; a non-numeric value throws FormatException, which
                // the caller rewraps.
                Planamt = Planamt + ((dtrow["gpay"].ToString().Trim() == "") ? 0 : Convert.ToInt64(dtrow["gpay"].ToString()));

            }
            else
                NPlanamt = NPlanamt + ((dtrow["gpay"].ToString().Trim() == "") ? 0 : Convert.ToInt64(dtrow["gpay"].ToString()));
        }

        /// <summary>
        /// Fetches the Reserve Bank receipts and payments and sets totalrbd to the difference. When
        /// receipts exceed payments, it also prints that difference as a Part III line.
        /// </summary>
        private void DispRBDData(string fromdate, string todate, string TOCode)
        {
            Int64 paynet = 0;
            Int64 recnet = 0;
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            // Overwrites the Part II table field, which has been fully read by this point.
            dtrptpart2 = objrptCR.GetRBDRecords(fromdate, todate, TOCode);
            if (dtrptpart2.Rows.Count > 0)
            {
                // Each row overwrites paynet and recnet, so only the last row's values are used.
                foreach (DataRow dtrow in dtrptpart2.Rows)
                {
                    paynet = Convert.ToInt64(dtrow["paynet"].ToString());
                    recnet = Convert.ToInt64(dtrow["Recnet"].ToString());

                }
                // For example, paynet 400 and recnet 1000 set Planamt and totalrbd to 600 and
                // print it under SA "27D" and head "8675". The reverse case only sets totalrbd to
                // paynet - recnet, with no line printed and nothing added to the totals.
                if (paynet < recnet)
                {
                    Planamt = recnet - paynet;
                    totalrbd = Planamt;
                    Displasttot("27D", "8675", 3, TOCode);
                }
                else
                {
                    totalrbd = paynet - recnet;
                }
            }
        }
        /// <summary>
        /// Sums the non-plan and plan deductions for one group into npded and pded, keyed by the
        /// first four characters of the DP code, the SA number and the part.
        /// </summary>
        private void FindDeduct(string fromdate, string todate, string dpc, string sno, int part, string TOCode)
        {
            npded = 0;
            pded = 0;
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            dtrptded = objrptCR.GetConsolidPayDeductNP(fromdate, todate, dpc.ToString().Substring(0, 4), sno, part, TOCode);
            dtrptded1 = objrptCR.GetConsolidPayDeductPL(fromdate, todate, dpc.ToString().Substring(0, 4), sno, part, TOCode);
            // Substring(9, 1) throws ArgumentOutOfRangeException when dpc has fewer than ten
            // characters.
            string l = dpc.ToString().Substring(9, 1);
            if (dtrptded.Rows.Count > 0)
            {
                foreach (DataRow dtrow in dtrptded.Rows)
                {

                    // A blank ded counts as zero, as in Findtot.
                    npded += ((dtrow["ded"].ToString().Trim() == "") ? 0 : Convert.ToInt64(dtrow["ded"].ToString()));


                }
            }
            if (dtrptded1.Rows.Count > 0)
            {
                foreach (DataRow dtrow in dtrptded1.Rows)
                {

                    pded += ((dtrow["ded"].ToString().Trim() == "") ? 0 : Convert.ToInt64(dtrow["ded"].ToString()));



                }
            }
        }
        /// <summary>
        /// Draws a rule and appends the marker from clsReportUtil.PageBreak. It leaves lineCount
        /// alone, so callers reset it themselves.
        /// </summary>
        private void pagebreak()
        {
            strrpttext.Append("\r\n" + "\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
        }

        #endregion

    }
}
