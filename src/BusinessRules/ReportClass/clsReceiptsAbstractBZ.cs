/*
 * Builds a paged plain-text abstract of receipts for one sub account and date range, and leaves
 * the result in ReportText. Rows are walked in order and grouped by prefixes of their DPCode. Each
 * change of level prints a description line and a detail amount for the 13-level group, then
 * totals for the first 11 characters, the first 9 characters, and the four-character major head. A
 * new major head always starts a new page with fresh page and group headings. Running totals, the
 * line counter, the output builder and the latest description split (strArray) are instance fields
 * shared by the private methods. Some lookups fill strArray, which GenerateReport reads
 * immediately afterwards. For sub account "27D", an RBD total line is appended at the end.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Summary description for clsReceiptsAbstractBZ.
    /// </summary>
    public class clsReceiptsAbstractBZ
    {
        string m_title;
        string m_subtitle;
        string m_reporthead;
        /// <summary>
        /// pageNo starts at 0 and PageHeading increments it before printing, so the first page is
        /// numbered 1.
        /// </summary>
        double lineCount;
        double pageNo;

        string m_rptText;
        string m_rptcolhead;
        string m_rptpagehead;
        string m_grouphead;
        /// <summary>
        /// Parts of the most recent '~'-separated description lookup. The three GetHeading*
        /// description methods set it, and GenerateReport reads it right after.
        /// </summary>
        string[] strArray;

        char spaceChar = ' ';
        int lineLength = 100;

        DataTable dtrptabstract;
        /// <summary>
        /// i13digittot sums rows sharing the full DPCode and AM value. i11digittot and i9digittot
        /// sum rows sharing the first 11 and first 9 characters. iMHtotal is fed only by printed
        /// 11-character totals.
        /// </summary>
        double i11digittot;
        double i13digittot;
        double i9digittot;
        double iMHtotal;
        DataTable dtrptCR;
        DataTable dtrptpart2;
        clsSPFrptDB objrptCR;

        /// <summary>
        /// tot holds the RBD difference computed by DispRBDData. msano keeps the sub account for
        /// the "27D" check at the end of GenerateReport.
        /// </summary>
        double tot;
        string msano;
        DataTable dtrptabstract1;

        StringBuilder strrpttext = new StringBuilder();

        public clsReceiptsAbstractBZ()//
        {
        }
        #region "Properties"
        /// <summary>
        /// Title, SubTitle and ReportHead are read by PageHeading, so they must be set before
        /// generating.
        /// </summary>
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
        #region " Private Methods "
        /// <summary>
        /// Increments the page number, then builds m_rptpagehead with the right-aligned page number
        /// followed by the title, subtitle and report head, each on a tab-indented line.
        /// </summary>
        private void PageHeading()
        {

            pageNo++;
            m_rptpagehead = "";
            m_rptpagehead += string.Format("\r\n\t{0,85}",
                        "Page No :" + pageNo.ToString());
            m_rptpagehead += "\r\n";
            m_rptpagehead += string.Format("\r\n\t{0,-70}",
            m_title);
            m_rptpagehead += string.Format("\r\n\t{0,-70}",
            m_subtitle);
            m_rptpagehead += string.Format("\r\n\t{0,-70}",
            m_reporthead);
            m_rptpagehead += "\r\n\t";
        }
        /// <summary>
        /// Appends to m_rptcolhead rather than replacing it, so every caller clears the field
        /// first; otherwise the heading would repeat.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-25}{1,6}{2,-15}",
                "Description", spaceChar, "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }
        #endregion

        #region " Public Methods "

        /// <summary>
        /// Genarates the abstract of receipts for the given sacno from the given date to
        /// the given date
        /// </summary>
        /// <param name="sacno">sub account code</param>
        /// <param name="fromdate">begin date</param>
        /// <param name="todate">end date</param>
        public void GenerateReceiptsAbstractReport(string sacno, string fromdate, string todate, string TOCode)
        {
            clsReceiptsAbstractDB objrptabs = new clsReceiptsAbstractDB();

            try
            {
                // Kept for the "27D" test after the last row.
                msano = sacno;
                dtrptabstract = objrptabs.GetRecords4ReceiptsAbstract(sacno, fromdate, todate, TOCode);
                // Any exception from the lookup or from building the report is rethrown as an
                // ApplicationException carrying only its message.
                GenerateReport(fromdate, todate, TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        #region " Receipts Abstract Private Methods "

        private void GenerateReport(string fromdate, string todate, string TOCode)
        {
            bool bstart = true;

            string sgrp = "";
            string sam = "";

            try
            {
                // With no rows nothing is appended, and on a fresh instance ReportText becomes an
                // empty string.
                if (dtrptabstract.Rows.Count > 0)
                {
                    foreach (DataRow drrcpt in dtrptabstract.Rows)
                    {
                        // On overflow within the same major head, a new page heading and group
                        // heading start here; a new major head gets its page from the major-head
                        // branch below. Comparing sgrp on the first row would throw, but
                        // lineCount starts at 0, so this branch cannot run first.
                        if (lineCount >60 && sgrp.Substring(0, 4) == drrcpt["DPCode"].ToString().Substring(0, 4)) // Next page starts
                        {
                            strrpttext.Append(clsReportUtil.PageBreak());
                            lineCount = 0;
                            PageHeading();
                           
                            if (sgrp.Substring(0, 4) != drrcpt["DPCode"].ToString().Substring(0, 4))
                            {
                                strrpttext.Append(PrintMHTotal(sgrp.Substring(0, 4)));//PrintMHTotal
                            }

                            // A four-character prefix from 5 to 1475 selects the fifteen-character
                            // description layout; any other value uses the budget descriptions of
                            // the 4-, 6- and 9-character prefixes. Convert.ToInt16 throws on a
                            // non-numeric prefix.
                            if ((Convert.ToInt16(drrcpt["DPCode"].ToString().Substring(0, 4)) >= 5) && (Convert.ToInt16(drrcpt["DPCode"].ToString().Substring(0, 4)) <= 1475))
                            {
                                strrpttext.Append(GetHeading15digit(drrcpt["DPCode"].ToString()));
                            }
                            else
                            {
                                strrpttext.Append(GetHeading(
                                    drrcpt["DPCode"].ToString().Substring(0, 4),
                                    drrcpt["DPCode"].ToString().Substring(0, 6),
                                    drrcpt["DPCode"].ToString().Substring(0, 9)));
                            }
                            // The column heading is rebuilt after the heading text has been taken,
                            // so it takes effect in the next call of GetHeading or
                            // GetHeading15digit.
                            m_rptcolhead = "";
                            ReportColumnHeading();
                            bstart = false;
                            strrpttext.Append("\r\n");
                            lineCount = lineCount + 10;
                        }
                        // Opens the first page. The page break is written first only when this
                        // instance has already printed pages.
                        if (bstart == true)
                        {
                            if (pageNo != 0)
                            {
                                strrpttext.Append(clsReportUtil.PageBreak());
                            }
                            lineCount = 0;
                            PageHeading();
                            sgrp = drrcpt["DPCode"].ToString().Trim();
                            sam = drrcpt["AM"].ToString();

                            if ((Convert.ToInt16(drrcpt["DPCode"].ToString().Substring(0, 4)) >= 5) && (Convert.ToInt16(drrcpt["DPCode"].ToString().Substring(0, 4)) <= 1475))
                            {
                                strrpttext.Append(GetHeading15digit(drrcpt["DPCode"].ToString()));
                            }
                            else
                            {
                                strrpttext.Append(GetHeading(
                                    drrcpt["DPCode"].ToString().Substring(0, 4),
                                    drrcpt["DPCode"].ToString().Substring(0, 6),
                                    drrcpt["DPCode"].ToString().Substring(0, 9)));
                            }
                            m_rptcolhead = "";
                            ReportColumnHeading();
                            bstart = false;
                            strrpttext.Append("\r\n");
                            lineCount = lineCount + 10;
                        }

                        // A change in the full DPCode or in AM closes the current 13-level group.
                        if (sgrp.Substring(9, 2) != drrcpt["DPCode"].ToString().Substring(9, 2) || sgrp != drrcpt["DPCode"].ToString() || sam != drrcpt["AM"].ToString())
                        {
                            //Do not start immediate level 13 total first time
                            if (i13digittot != 0)
                            {
                                // Prints the description lines of the group being closed before
                                // its amount line.
                                if ((Convert.ToInt16(sgrp.Substring(0, 4)) >= 5) && (Convert.ToInt16(sgrp.Substring(0, 4)) <= 1475))
                                {
                                    strrpttext.Append(GetHeadingAlphabetdesc(sgrp));
                                }
                                else
                                {
                                strrpttext.Append(string.Format("\r\n\t{0,-70}",
                                sgrp.Substring(9, 2) + spaceChar + clsReportUtil.GetmBudSubheading(sgrp.Substring(0, 11))));
                                }

                                lineCount++;



                                // For AM "1" the amount line is printed alone. For any other AM
                                // value it is preceded by "Add AM" or "Deduct AM", depending on
                                // the sign of the group total.
                                if (sam == "1")
                                {

                                    if (Convert.ToInt16(sgrp.Substring(0, 4)) >= 5 && Convert.ToInt16(sgrp.Substring(0, 4)) <= 1475)
                                    {
                                        // strArray here comes from GetHeadingAlphabetdesc(sgrp)
                                        // just above. A non-empty split needs at least six parts,
                                        // because GetHeadingSubDetaileddesc reads part 5.
                                        if (strArray.Length > 0)
                                        {
                                            strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                            sgrp.Substring(13, 2) + spaceChar + GetHeadingSubDetaileddesc(sgrp) + spaceChar, string.Format("{0:####.00}", i13digittot)));
                                        }
                                        else
                                        {
                                            strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                            sgrp.Substring(13, 2), string.Format("{0:####.00}", i13digittot)));
                                        }
                                    }
                                    else
                                    {
                                        strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                        sgrp.Substring(11, 2), string.Format("{0:####.00}", i13digittot)));
                                    }

                                    i13digittot = Convert.ToDouble(drrcpt["Amount"]);
                                }
                                else
                                {
                                    if (i13digittot < 0)
                                    {
                                        // For example, a group total of -250.5 prints "Deduct AM"
                                        // and then "-250.50". A total of 0.5 prints "Add AM" and
                                        // ".50", because "####" drops a leading zero.
                                        strrpttext.Append("\r\nDeduct AM");
                                        lineCount++;
                                    }
                                    else
                                    {
                                        strrpttext.Append("\r\nAdd AM");
                                        lineCount++;
                                    }

                                    if (Convert.ToInt16(sgrp.Substring(0, 4)) >= 5 && Convert.ToInt16(sgrp.Substring(0, 4)) <= 1475)
                                    {

                                        if (strArray.Length > 0)
                                        {
                                            strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                           sgrp.Substring(13, 2) + spaceChar + GetHeadingSubDetaileddesc(sgrp) + spaceChar, string.Format("{0:####.00}", i13digittot)));
                                        }
                                        else
                                        {
                                            strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                            sgrp.Substring(13, 2), string.Format("{0:####.00}", i13digittot)));
                                        }
                                    }
                                    else
                                    {
                                        strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                            sgrp.Substring(11, 2), string.Format("{0:####.00}", i13digittot)));
                                    }

                                    i13digittot = Convert.ToDouble(drrcpt["Amount"]);
                                }
                                lineCount++;
                            }
                            else
                            {
                                // When the running 13-level total is zero, as on the first row or
                                // right after a major-head total, the group is seeded with this
                                // row's amount and nothing is printed.
                                i13digittot = Convert.ToDouble(drrcpt["Amount"]);
                            }
                        }
                        else
                        {
                            // The same DPCode and AM value keep accumulating into the open
                            // 13-level group.
                            i13digittot = i13digittot + Convert.ToDouble(drrcpt["Amount"]);
                        }
                        // A change in the first 11 characters prints the finished total, which
                        // also adds it to iMHtotal, and restarts the sum with this row.
                        if (sgrp.Substring(0, 11) != drrcpt["DPCode"].ToString().Substring(0, 11))
                        {
                            strrpttext.Append(Print11digitTotal());
                            i11digittot = Convert.ToDouble(drrcpt["Amount"]);
                        }
                        else
                        {
                            i11digittot = i11digittot + Convert.ToDouble(drrcpt["Amount"]);
                        }

                        // A change in the first 9 characters prints that total. Print9digitTotal
                        // counts 4 lines and one more is added here.
                        if (sgrp.Substring(0, 9) != drrcpt["DPCode"].ToString().Substring(0, 9))
                        {
                            strrpttext.Append(Print9digitTotal(sgrp));
                            lineCount++;
                            i9digittot = Convert.ToDouble(drrcpt["Amount"]);
                        }
                        else
                        {
                            i9digittot = i9digittot + Convert.ToDouble(drrcpt["Amount"]);
                        }

                        // A new major head prints its total, breaks the page and builds a full
                        // heading for the new row. Here the column heading is rebuilt before the
                        // group heading takes it.
                        if (sgrp.Substring(0, 4) != drrcpt["DPCode"].ToString().Substring(0, 4))
                        {
                            strrpttext.Append(PrintMHTotal(
                                sgrp.Substring(0, 4)));
                            strrpttext.Append(clsReportUtil.PageBreak());// Print the Total amount  in next page
                            PageHeading();
                            m_rptcolhead = "";
                            ReportColumnHeading();

                            if ((Convert.ToInt16(drrcpt["DPCode"].ToString().Substring(0, 4)) >= 5) && (Convert.ToInt16(drrcpt["DPCode"].ToString().Substring(0, 4)) <= 1475))
                            {
                                strrpttext.Append(GetHeading15digit(drrcpt["DPCode"].ToString()));
                            }
                            else
                            {
                                strrpttext.Append(GetHeading(
                                    drrcpt["DPCode"].ToString().Substring(0, 4),
                                    drrcpt["DPCode"].ToString().Substring(0, 6),
                                    drrcpt["DPCode"].ToString().Substring(0, 9)));
                            }
                            // Set rather than added, because a new page has just begun.
                            lineCount = 10;

                            // PrintMHTotal zeroes the 11- and 13-level totals, so both are
                            // restored with this row's amount.
                            i13digittot = Convert.ToDouble(drrcpt["Amount"]);
                            i11digittot = Convert.ToDouble(drrcpt["Amount"]);

                        }
                        // The trimmed DPCode and the AM value become the keys for the next row's
                        // comparisons.
                        sgrp = drrcpt["DPCode"].ToString().Trim();
                        sam = drrcpt["AM"].ToString();
                    }//For each closes
                    // After the loop, the pending 13-level group and totals are closed for the
                    // last row, including the 9-digit total.
                    if ((Convert.ToInt16(sgrp.Substring(0, 4)) >= 5) && (Convert.ToInt16(sgrp.Substring(0, 4)) <= 1475))
                    {
                        // The closing amount line is written the same way for any AM value,
                        // without the "Add AM" or "Deduct AM" line.
                        strrpttext.Append(GetHeadingAlphabetdesc(sgrp));
                    }
                    else
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-70}",
                             sgrp.Substring(9, 2) + spaceChar + clsReportUtil.GetmBudSubheading(sgrp.Substring(0, 11))));
                    }

                    lineCount++;
                    if ((Convert.ToInt16(sgrp.Substring(0, 4)) >= 5) && (Convert.ToInt16(sgrp.Substring(0, 4)) <= 1475))
                    {

                        if (strArray.Length > 0)
                        {
                            strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                                       sgrp.Substring(13, 2) + spaceChar + GetHeadingSubDetaileddesc(sgrp) + spaceChar, string.Format("{0:####.00}", i13digittot)));
                        }
                        else
                        {
                            strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                                            sgrp.Substring(13, 2), string.Format("{0:####.00}", i13digittot)));
                        }
                    }
                    else
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                           sgrp.Substring(11, 2), string.Format("{0:####.00}", i13digittot)));
                    }

                    lineCount++;           
                    // Totals close from the innermost level outward: 11 characters, then 9, then
                    // the major head.
                    strrpttext.Append(Print11digitTotal());
                    strrpttext.Append(Print9digitTotal(sgrp));
                    strrpttext.Append(PrintMHTotal(sgrp.Substring(0, 4)));
                    if (msano == "27D") //27D only
                    {
                        // The RBD line comes after the last major-head total.
                        DispRBDData(fromdate, todate, TOCode);
                    }
                    strrpttext.Append(clsReportUtil.PageBreak());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // Reached only when no exception was thrown, because the catch block rethrows.
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        /// Display RBD Details on CR Ded
        /// </summary>
        /// <param name="fromdate">From</param>
        /// <param name="todate">todate</param>
        private void DispRBDData(string fromdate, string todate, string TOCode)
        {
            // Appends an RBD total line when drawn pay exceeds recoveries. The values come from
            // the last row returned for the date range and TOCode.
            double payDrawn = 0;
            double recAdj = 0;

            objrptCR = new clsSPFrptDB();
            dtrptpart2 = objrptCR.GetRBDRecords(fromdate, todate, TOCode);

            if (dtrptpart2.Rows.Count > 0)
            {
                foreach (DataRow drrcpt in dtrptpart2.Rows)
                {
                    payDrawn = Convert.ToDouble(drrcpt["paynet"].ToString());
                    recAdj = Convert.ToDouble(drrcpt["Recnet"].ToString());
                }
                // For example, paynet 1200 and Recnet 800 give tot 400, printed as "400.00"
                // between two rules. When recoveries are equal or larger, nothing is printed.
                if (payDrawn > recAdj)
                {
                    tot = payDrawn - recAdj;
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n\t{0,-32}{1,-15}",
                        "Total(8675)RBD", string.Format("{0:####.00}", tot)));
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

                    lineCount++;
                    lineCount++;
                    lineCount++;
                }
            }
        }
        /// <summary>
        /// Prints the 11-character total framed by rules and counts 5 lines, then moves the amount
        /// into iMHtotal. A zero total prints nothing and adds nothing.
        /// </summary>
        private string Print11digitTotal()
        {
            string s11digittotal = "";
            if (i11digittot != 0)
            {
                s11digittotal += Getline();

                s11digittotal += string.Format("\r\n\t{0,-32}{1,-15}",
                    "Total", string.Format("{0:####.00}", i11digittot));

                s11digittotal += Getline();
                s11digittotal += "\r\n\t";
                lineCount = lineCount + 5;
                iMHtotal = iMHtotal + i11digittot;
                i11digittot = 0;
            }
            return s11digittotal;
        }
        /// <summary>
        /// Prints "Total(code)" with the major-head amount and counts 5 lines. It then zeroes the
        /// major-head, 11- and 13-level totals; a zero total prints nothing and leaves them
        /// unchanged.
        /// </summary>
        private string PrintMHTotal(string sDPCode)
        {
            string sMHTotal = "";
            if (iMHtotal != 0)
            {

                sMHTotal += Getline();
                sMHTotal += string.Format("\r\n\t{0,-32}{1,-15}",
                    "Total" + "(" + sDPCode + ")", string.Format("{0:####.00}", iMHtotal));

                sMHTotal += Getline();

                sMHTotal += "\r\n\t";
                lineCount = lineCount + 5;
                iMHtotal = 0;
                i11digittot = 0;
                i13digittot = 0;
            }
            return sMHTotal;
        }
        private string Getline()
        {
            // Returns a line break, a tab and a rule of lineLength dashes, matching the tab indent
            // of the other lines.
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }
        /// <summary>
        /// Builds three heading lines from budget descriptions, padding each code to nine
        /// characters for the lookup. For example, "1234" is looked up as "123400000" and "123456"
        /// as "123456000".
        /// </summary>
        private void GroupHead(string sMHCode, string sSubMajor, string sSubHead)
        {
            m_grouphead = "";
            m_grouphead += string.Format("\r\n\t{0,5}:{1,2}{2,-50}",
                sMHCode, spaceChar, clsReportUtil.GetBudMINIDescription(sMHCode + "00000"));
            m_grouphead += string.Format("\r\n\t{0,5}:{1,2}{2,-50}",
                                sSubMajor.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(sSubMajor + "000"));
            m_grouphead += string.Format("\r\n\t{0,5}{1,2}{2,-60}",
                sSubHead.Substring(6, 3), spaceChar, clsReportUtil.GetBudMINIDescription(sSubHead));

        }
        /// <summary>
        /// Returns the current page heading, the group heading and whatever m_rptcolhead holds at
        /// this moment.
        /// </summary>
        private string GetHeading(string sMHCode, string sSubMajor, string sSubHead)
        {
            GroupHead(sMHCode, sSubMajor, sSubHead);
            return m_rptpagehead + m_grouphead + "\r\n\t" + m_rptcolhead;
        }

        /// <summary>
        /// Splits the description of a fifteen-character code on '~', dropping empty parts, and
        /// uses parts 0–2 beside characters 0–3, 4–5 and 6–8. A non-empty split needs at least
        /// three parts; an empty one prints the codes with blank descriptions.
        /// </summary>
        private string GetHeading15digit(string sdpcode_15)
        {
            string sDPDescription = clsReportUtil.getRecDpcodeDescription(sdpcode_15);

            strArray = sDPDescription.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);

            m_grouphead = "";
            if (strArray.Length > 0)
            {
                m_grouphead += string.Format("\r\n\t{0,5}:{1,2}{2,-50}",
                sdpcode_15.Substring(0, 4), spaceChar, strArray[0].ToString());
                m_grouphead += string.Format("\r\n\t{0,5}:{1,2}{2,-50}",
                                    sdpcode_15.Substring(4, 2), spaceChar, strArray[1].ToString());
                m_grouphead += string.Format("\r\n\t{0,5}{1,2}{2,-60}",
                    sdpcode_15.Substring(6, 3), spaceChar, strArray[2].ToString());
            }

            else
            {
                m_grouphead += string.Format("\r\n\t{0,5}:{1,2}{2,-50}",
                sdpcode_15.Substring(0, 4), spaceChar, "");
                m_grouphead += string.Format("\r\n\t{0,5}:{1,2}{2,-50}",
                                    sdpcode_15.Substring(4, 2), spaceChar, "");
                m_grouphead += string.Format("\r\n\t{0,5}{1,2}{2,-60}",
                        sdpcode_15.Substring(6, 3), spaceChar, "");
            }
            return m_rptpagehead + m_grouphead + "\r\n\t" + m_rptcolhead;

        }

        /// <summary>
        /// Returns two lines, characters 9–10 with part 3 and characters 11–12 with part 4, so a
        /// non-empty split needs at least five parts. It also refreshes strArray for the caller.
        /// </summary>
        private string GetHeadingAlphabetdesc(string sdpcode_15)
        {



            string sDPDescription = clsReportUtil.getRecDpcodeDescription(sdpcode_15);

            strArray = sDPDescription.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);

            m_grouphead = "";
            if (strArray.Length > 0)
            {
                m_grouphead = "";
                m_grouphead += string.Format("\r\n\t{0,-70}",
                sdpcode_15.Substring(9, 2) + spaceChar + strArray[3].ToString());
                m_grouphead += string.Format("\r\n\t{0,-70}",
                    sdpcode_15.Substring(11, 2) + spaceChar + strArray[4].ToString());
            }
            else
            {
                m_grouphead = "";
                m_grouphead += string.Format("\r\n\t{0,-70}",
                sdpcode_15.Substring(9, 2) + spaceChar);
                m_grouphead += string.Format("\r\n\t{0,-70}",
                    sdpcode_15.Substring(11, 2) + spaceChar);
            }

            return m_grouphead;
        }

        /// <summary>
        /// Returns part 5 of the description, or an empty string when the split has no parts. It
        /// overwrites strArray and m_grouphead as a side effect.
        /// </summary>
        private string GetHeadingSubDetaileddesc(string sdpcode_15)
        {
            string sDPDescription = clsReportUtil.getRecDpcodeDescription(sdpcode_15);

            strArray = sDPDescription.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
            m_grouphead = "";
            if (strArray.Length > 0)
            {
                m_grouphead = strArray[5].ToString();
            }

            return m_grouphead;
        }

        /// <summary>
        /// Prints the first nine characters of the code with the 9-character total and counts 4
        /// lines, then resets the total. A zero total prints nothing.
        /// </summary>
        private string Print9digitTotal(string dpcode)
        {
            string s9digittotal = "";
            if (i9digittot != 0)
            {
                s9digittotal += Getline();

                s9digittotal += string.Format("\r\n\t{0,-32}{1,-15}",
                    dpcode.Substring(0, 9).ToString(), string.Format("{0:####.00}", i9digittot));
                s9digittotal += Getline();
                s9digittotal += "\r\n\t";

                lineCount = lineCount + 4;
                i9digittot = 0;
            }
            return s9digittotal;

        }
        #endregion
        #endregion
    }
}
