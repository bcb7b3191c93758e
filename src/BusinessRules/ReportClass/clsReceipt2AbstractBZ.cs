/*
 * Builds a two-part text abstract of receipts for one sub-account, period and office code.
 * GenerateReceipts2AbstractReport writes the first page heading, loads two tables through
 * clsReceipt2AbstractDB and calls GenerateReport. That method walks the first table, sums
 * consecutive rows with the same full code and am flag into one line each under major-head
 * captions, and then prints a single MH Total. It then starts a new page and, unless the
 * sub-account is "23", lists the second table row by row with sub-account numbers and a Total for
 * each code. The Print methods return text and reset the sum they print. lineCount, pageNo and the
 * builder are shared by all steps, and a new heading is written when lineCount has passed 60
 * before a line goes out.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsReceipt2AbstractBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private char spaceChar = ' ';
        /// <summary>
        /// Lines written on the current page; set to 9 after each page heading.
        /// </summary>
        private long lineCount;
        private long pageNo;
        private string m_rptText;
        private int lineLength = 80;
        private StringBuilder strrpttext = new StringBuilder();
        private StringBuilder strrptabstract = new StringBuilder();
        private string m_rptcolhead;
        private string m_rptacolhead;
        private string m_rptpagehead;
        private DataTable dtrptabstract;
        private DataTable dtrptabstract1;
        /// <summary>
        /// Key of the previous row. An empty string means no group is open yet, which keeps the
        /// first row from printing an empty group line.
        /// </summary>
        private string dpcode4digit = "";
        private string dpcode11digit = "";
        private string am = "";
        /// <summary>
        /// Sum of the current code's rows in the second section.
        /// </summary>
        private long i11digittot;
        private long i15digittot;
        private long iMHtotal;
        /// <summary>
        /// Running sum for the MH Total of the first section; the second section also adds into it.
        /// </summary>
        private long isMHtotal;
        /// <summary>
        /// Running sum of the open group in the first section, printed when the code or am flag
        /// changes.
        /// </summary>
        private long amt;
        private string sacno1;

        public clsReceipt2AbstractBZ()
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

        /// <summary>
        /// "Page No :" and the number are right-aligned in 75 columns after three spaces, with the
        /// title and subtitle below.
        /// </summary>
        private void PageHeading()
        {
            m_rptpagehead = "";
            m_rptpagehead = m_rptpagehead + string.Format("\r\n{0,3}{1,75}", spaceChar, "Page No :" + pageNo.ToString());
            m_rptpagehead = m_rptpagehead + "\r\n";
            m_rptpagehead = m_rptpagehead + string.Format("\r\n{0,3}{1,-75}", spaceChar, m_title);
            m_rptpagehead = m_rptpagehead + string.Format("\r\n{0,3}{1,-75}", spaceChar, m_subtitle);
        }

        /// <summary>
        /// Caption line between two full-width rules.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead = "";
            m_rptcolhead = m_rptcolhead + Getline();
            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,3}{1,5}{2,-25}{3,18}{4,-15}", spaceChar, spaceChar, "Description", spaceChar, "Amount");
            m_rptcolhead = m_rptcolhead + Getline();
        }

        /// <summary>
        /// Variant caption with an SA.No column; it also sets lineCount to 3.
        /// </summary>
        private void ReportAbstractColumnHeading()
        {
            m_rptacolhead = "";
            m_rptacolhead = m_rptacolhead + Getline();
            m_rptacolhead = m_rptacolhead + string.Format("\r\n{0,3}{1,5}{2,-27}{3,18}{4,10}{5,-15}", spaceChar, spaceChar, "Description","SA.No", spaceChar, "Amount");
            m_rptacolhead = m_rptacolhead + Getline();
            lineCount = 3;
        }
        /// <summary>
        /// Writes page 1's heading, loads both tables and builds ReportText. Failures are rethrown
        /// as ApplicationException with only the message.
        /// </summary>
        public void GenerateReceipts2AbstractReport(string sacno, string fromdate, string todate, string TOCode)
        {
            clsReceipt2AbstractDB Obj = new clsReceipt2AbstractDB();
            try
            {
                pageNo++;
                PageHeading();
                ReportColumnHeading();
                strrpttext.Append(m_rptpagehead);
                strrpttext.Append(m_rptcolhead);
                // GenerateReport sets lineCount to 8 straight after this.
                lineCount = 9;
                dtrptabstract = Obj.GetReciept2AbstractReportAM(sacno, fromdate, todate, TOCode);
                dtrptabstract1 = Obj.GetReciept2AbstractReport(sacno, fromdate, todate, TOCode);
                sacno1 = sacno;
                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport()
        {
            strrpttext.Append("\r\n");
            lineCount = 8;
            try
            {
                // When both tables are empty only a blank line is added and ReportText is left as
                // it was.
                if (dtrptabstract.Rows.Count > 0 || dtrptabstract1.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptabstract.Rows)
                    {
                        // && binds tighter than ||: the group closes when the code differs from a
                        // previous code, or the am flag differs from a previous flag. The first
                        // row always takes the else branch.
                        if (dpcode11digit != dr["dpcode"].ToString() && dpcode11digit != "" || am != dr["am"].ToString() && am != "")
                        {
                            if (lineCount > 60)
                            {
                                pageNo++;
                                if (pageNo != 1)
                                {
                                    strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                                    strrpttext.Append(clsReportUtil.PageBreak());
                                }
                                PageHeading();
                                ReportColumnHeading();
                                strrpttext.Append(m_rptpagehead);
                                strrpttext.Append(m_rptcolhead);
                                lineCount = 9;
                            }
                            // Rows flagged "2" get a prefix from the sign of the group sum: -300
                            // prints "Deduct AM", and 300 or 0 prints "Add AM". The line uses the
                            // previous code's description.
                            if (am == "2")
                            {
                                if (amt < 0)
                                {
                                    strrpttext.Append("\r\n Deduct AM");
                                }
                                else
                                {
                                    strrpttext.Append("\r\n Add AM");
                                }
                                strrpttext.Append(string.Format("\r\n{0,3}{1,-40}{2,15}", spaceChar, clsReportUtil.GetREFP3Description(dpcode11digit), string.Format("{0:####}", amt)));
                                strrpttext.Append("\r\n");
                                lineCount = lineCount + 1;
                                lineCount = lineCount + 1;
                                // The current row opens the next group with its own amount.
                                amt = 0;
                                amt = amt + Convert.ToInt64(dr["Amount"]);
                                isMHtotal = isMHtotal + Convert.ToInt64(dr["Amount"]);
                            }
                            else if (am == "1")
                            {
                                strrpttext.Append(string.Format("\r\n{0,3}{1,-40}{2,15}", spaceChar, clsReportUtil.GetREFP3Description(dpcode11digit), string.Format("{0:####}", amt)));
                                strrpttext.Append("\r\n");
                                lineCount = lineCount + 1;
                                lineCount = lineCount + 1;
                                amt = 0;
                                amt = amt + Convert.ToInt64(dr["Amount"]);
                                isMHtotal = isMHtotal + Convert.ToInt64(dr["Amount"]);
                            }
                        }
                        else
                        {
                            amt = amt + Convert.ToInt64(dr["Amount"]);

                            isMHtotal = isMHtotal + Convert.ToInt64(dr["Amount"]);
                        }

                        // A new major head prints its caption after the closing line of the
                        // previous group, so the caption sits above the new group's line. Example:
                        // code "1234..." is captioned with the description of "123400000".
                        if (dpcode4digit != dr["dpcode"].ToString().Substring(0, 4))
                        {
                            if (lineCount > 60)
                            {
                                strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                pageNo++;
                                PageHeading();
                                ReportColumnHeading();
                                strrpttext.Append(m_rptpagehead);
                                strrpttext.Append(m_rptcolhead);
                                lineCount = 9;
                            }
                            strrpttext.Append(string.Format("\r\n{0,3}{1,-70}", spaceChar, dr["dpcode"].ToString().Substring(0, 4) + spaceChar + clsReportUtil.GetBudMINIDescription(dr["dpcode"].ToString().Substring(0, 4) + "00000")));
                            strrpttext.Append("\r\n");
                            lineCount = lineCount + 1;
                            lineCount = lineCount + 1;
                        }
                        dpcode4digit = dr["dpcode"].ToString().Substring(0, 4);
                        dpcode11digit = dr["dpcode"].ToString();
                        am = dr["am"].ToString();

                    }
                    // After the loop the last open group is still unprinted, so it is closed here
                    // the same way.
                    if (lineCount > 60)
                    {
                        strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                        strrpttext.Append(clsReportUtil.PageBreak());
                        pageNo++;
                        PageHeading();
                        ReportColumnHeading();
                        strrpttext.Append(m_rptpagehead);
                        strrpttext.Append(m_rptcolhead);
                        lineCount = 9;
                    }
                    if (am == "2")
                    {
                        if (amt < 0)
                        {
                            strrpttext.Append("\r\n Deduct AM");
                        }
                        else
                        {
                            strrpttext.Append("\r\n Add AM");
                        }
                    }
                    strrpttext.Append(string.Format("\r\n{0,3}{1,-40}{2,15}", spaceChar, clsReportUtil.GetREFP3Description(dpcode11digit), string.Format("{0:####}", amt)));
                    strrpttext.Append("\r\n");
                    lineCount = lineCount + 1;
                    lineCount = lineCount + 1;

                    // A single MH Total for all rows of the first table, because isMHtotal is not
                    // reset between major heads inside the loop.
                    strrpttext.Append(PrintMHTotal());
                    strrpttext.Append("\r\n");
                    strrpttext.Append(clsReportUtil.PageBreak());
                    // Clears the keys so the first row of the second table is seen as a change of
                    // major head and of code, and starts a fresh page.
                    isMHtotal = 0;
                    dpcode4digit = "";
                    dpcode11digit = "";
                    pageNo++;
                    PageHeading();
                    ReportColumnHeading();
                    strrpttext.Append(m_rptpagehead);
                    strrpttext.Append(m_rptcolhead);
                    lineCount = 9;
                    // Sub-account "23" gets no second listing; only the closing Total below is
                    // printed.
                    if (sacno1 != "23")
                    {
                        foreach (DataRow dr in dtrptabstract1.Rows)
                        {
                            if (dpcode4digit != dr["dpcode"].ToString().Substring(0, 4))
                            {
                                if (lineCount > 60)
                                {
                                    pageNo++;
                                    if (pageNo != 1)
                                    {
                                        strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                                        strrpttext.Append(clsReportUtil.PageBreak());
                                    }
                                    PageHeading();
                                    ReportColumnHeading();
                                    strrpttext.Append(m_rptpagehead);
                                    strrpttext.Append(m_rptcolhead);
                                    lineCount = 9;
                                    
                                }
                                // A pending code total is printed before the new major-head
                                // caption. Print11digitTotal zeroes the sum, so the code-change
                                // check below does not print it again.
                                if (i11digittot != 0)
                                {
                                    strrpttext.Append(Print11digitTotal());
                                }
                                strrpttext.Append(string.Format("\r\n{0,3}{1,-70}", spaceChar, dr["dpcode"].ToString().Substring(0, 4) + spaceChar + clsReportUtil.GetBudMINIDescription(dr["dpcode"].ToString().Substring(0, 4) + "00000")));
                                strrpttext.Append("\r\n");
                                lineCount = lineCount + 1;

                            }
                            // On a new code the previous code's total is printed if it is
                            // non-zero, so a code whose rows sum to 0 gets no Total line. Then the
                            // new code's description follows.
                            if (dpcode11digit != dr["dpcode"].ToString())
                            {
                                if (i11digittot != 0)
                                {


                                    if (lineCount > 60)
                                    {
                                        strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                                        strrpttext.Append(clsReportUtil.PageBreak());
                                        pageNo++;
                                        PageHeading();
                                        ReportColumnHeading();
                                        strrpttext.Append(m_rptpagehead);
                                        strrpttext.Append(m_rptcolhead);
                                        lineCount = 9;
                                        
                                    }
                                    strrpttext.Append(Print11digitTotal());
                                    strrpttext.Append("\r\n");
                                    // Adds 3 on top of the 5 lines that Print11digitTotal has
                                    // already counted.
                                    lineCount = lineCount + 3;
                                }

                                if (lineCount > 60)
                                {
                                    strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                                    strrpttext.Append(clsReportUtil.PageBreak());
                                    pageNo++;
                                    PageHeading();
                                    ReportColumnHeading();
                                    strrpttext.Append(m_rptpagehead);
                                    strrpttext.Append(m_rptcolhead);
                                    lineCount = 9;
                                    
                                }
                                strrpttext.Append(string.Format("\r\n{0,3}{1,-40}", spaceChar, clsReportUtil.GetREFP3Description(dr["dpcode"].ToString())));
                                strrpttext.Append("\r\n");
                                lineCount = lineCount + 1;
                                i11digittot = 0;

                            }

                            if (lineCount > 60)
                            {
                                strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                pageNo++;
                                PageHeading();
                                ReportColumnHeading();
                                strrpttext.Append(m_rptpagehead);
                                strrpttext.Append(m_rptcolhead);
                                lineCount = 9;
                            }
                            // "{0:####}" prints 1500 as "1500", -20 as "-20", and 0 as empty text.
                            strrpttext.Append(string.Format("\r\n{0,3}{1,-40}{2,10}{3,15}", spaceChar, "", dr["sano"].ToString(), string.Format("{0:####}", Convert.ToInt64(dr["Amount"]))));
                            i11digittot = i11digittot + Convert.ToInt64(dr["Amount"]);

                            isMHtotal = isMHtotal + Convert.ToInt64(dr["Amount"]);
                            dpcode4digit = dr["dpcode"].ToString().Substring(0, 4);
                            dpcode11digit = dr["dpcode"].ToString();

                            lineCount = lineCount + 1;
                        }
                    }
                    // Closes the last code. When no rows were listed, i11digittot is 0 and the
                    // "Total" line shows an empty amount.
                    strrpttext.Append(Print11digitTotal());
                    strrpttext.Append("\r\n");
                    strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    m_rptText = strrpttext.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

        }

        #region Print Methods
        /// <summary>
        /// The rules start at column 54, the same column as the amount, which follows 3 spaces and
        /// the 50-wide label, so they cover its 15 characters.
        /// </summary>
        private string Print11digitTotal()
        {
            string Result = "";
            Result = Result + GetTotalline();
            Result = Result + string.Format("\r\n{0,3}{1,-50}{2,15}", spaceChar, "Total", string.Format("{0:####}", i11digittot));
            Result = Result + GetTotalline();
            lineCount = lineCount + 5;
            i11digittot = 0;
            return Result;
        }

        /// <summary>
        /// Counts 8 lines in all and resets both the MH sum and i15digittot.
        /// </summary>
        private string PrintMHTotal()
        {
            string Result = "";
            Result = Result + GetSTotalline();
            Result = Result + string.Format("\r\n{0,3}{1,-40}{2,15}", spaceChar, "MH Total", string.Format("{0:####}", isMHtotal));
            Result = Result + GetSTotalline();
            lineCount = lineCount + 5;
            isMHtotal = 0;
            i15digittot = 0;
            lineCount = lineCount + 3;
            return Result;
        }

        /// <summary>
        /// Formats with "N" and the number format that clsReportUtil supplies, unlike the "####"
        /// pattern used elsewhere.
        /// </summary>
        private string Print15digitTotal()
        {
            string Result = "";
            Result = Result + GetSTotalline();
            Result = Result + string.Format("\r\n{0,3}{1,-50}{2,15}", spaceChar, "Total", i15digittot.ToString("N", clsReportUtil.GetNumberFormat()));
            Result = Result + GetSTotalline();
            lineCount = lineCount + 5; ;
            i15digittot = 0;
            return Result;
        }

        /// <summary>
        /// Two spaces then 81 dashes, since "-".PadLeft(3, ' ') is "  -".
        /// </summary>
        private string Getline()
        {
            return "\r\n" + "-".PadLeft(3, ' ') + "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// 53 spaces then 15 dashes.
        /// </summary>
        private string GetTotalline()
        {
            return string.Format("\r\n{0,53}{1,-15}", spaceChar, "-".PadLeft(15, '-'));
        }

        /// <summary>
        /// 50 spaces then 15 dashes, three columns left of GetTotalline's rules.
        /// </summary>
        private string GetSTotalline()
        {
            return string.Format("\r\n{0,50}{1,-15}", spaceChar, "-".PadLeft(15, '-'));
        }

        #endregion 
    }
}
