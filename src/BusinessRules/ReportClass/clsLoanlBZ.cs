/*
 * Builds a text loan list for one sub account and date range, followed by an abstract.
 * GenerateLoanListReport loads the detail and abstract rows, and GenerateReport prints each detail
 * row while keeping three running sums: stamt per STOCode and mhcode run, mhamt per subject, and
 * grandamt across all rows. Subtotals are written as those keys change and once more after the
 * loop. Then GenerateAbstract prints the abstract rows and their total. All sections append to
 * strrpttext and share lineCount and the page counters; the finished text is left in ReportText.
 */
using System;
using System.Text;
using System.Linq;
using System.Web;
using System.Data;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// slno, the sums and strrpttext are never reset, so each instance produces one report; a
    /// second call appends to the first.
    /// </summary>
    public class clsLoanlBZ
    {

        string m_title;
        string m_subtitle;
        string m_reporthead;
        /// <summary>
        /// pageNo numbers detail pages and restarts at 1 for each new subject; pgno counts abstract
        /// pages and is not printed.
        /// </summary>
        long pageNo = 0;
        long pgno = 0;
        string m_rptText;
        string m_rptcolhead;
        string m_rptcolheadabst;
        string m_rptcolgramt;
        string m_rptcolstamt;
        string m_rptcolmhamt;
        string m_rptcolgrabstamt;
        char spaceChar = ' ';
        /// <summary>
        /// Starting above the 60-line limit makes the first detail row write the first heading.
        /// </summary>
        long lineCount = 61;
        int lineLength = 132;
        long slno = 1;

        StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Detail rows are read for STOCode, mhcode, subject, dpc1, dpcode, gpf_ppo, gpfsuffix, am,
        /// amsign, Date1, TokenNo, voucherno, DOCode and amt; abstract rows are read for amsign,
        /// subject, amt and noofvouchers.
        /// </summary>
        DataTable dtblist, dtbabst;
        /// <summary>
        /// headln holds the subject of the current section and is printed after the title.
        /// tempmhcode and tempstocode hold the previous row's keys, and a null tempmhcode marks the
        /// first row.
        /// </summary>
        string headln = "", tempmhcode, tempstocode;
        string fromdate1, todate1, msano;
        /// <summary>
        /// Each amount is parsed with Convert.ToInt32 but summed into these long fields.
        /// </summary>
        long stamt = 0, mhamt = 0, grandamt = 0, grandabstamt = 0, totalvouchers = 0;

        string stoname, gpf, gpfsuffix;
        #region Public Properities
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

        public void GenerateLoanListReport(string sacno, string fromdate, string todate, string TOCode)
        {

            // The date strings and sacno are kept in fields because both heading builders read
            // them on every page.
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            bravoDor.DataAccess.ReportClass.ClsLoanlDB objda = new bravoDor.DataAccess.ReportClass.ClsLoanlDB();
            try
            {
                dtblist = objda.GetDataforLoanList(sacno, fromdate, todate, TOCode);
                dtbabst = objda.GetDataforLoanListAbstract(sacno, fromdate, todate, TOCode);
                GenerateReport(TOCode);

                // The last group of each kind never sees a key change, so its subtotal is written
                // here. These run even when there are no detail rows; their zero amounts then
                // print blank, because "####" writes nothing for 0.
                if (clsReportUtil.PAODTOFlag(TOCode))
                {
                    GetSTOTotal();
                    strrpttext.Append(m_rptcolstamt);
                }
                GetMHTotal();
                strrpttext.Append(m_rptcolmhamt);
                GetGrandTotal();
                strrpttext.Append(m_rptcolgramt);

                // Setting lineCount back above 60 makes the first abstract row start a fresh page
                // and write the abstract heading.
                lineCount = 61;
                GenerateAbstract(TOCode);
                GetGrandAbstTotal();
                strrpttext.Append(m_rptcolgrabstamt);

                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (Exception ex)
            {
                // Failures from either section reach the caller as an ApplicationException
                // carrying only the original message.
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport(string TOCode)
        {
            try
            {
                foreach (DataRow dr in dtblist.Rows)
                {
                    // stoname is set only when PAODTOFlag is true; otherwise it stays null and the
                    // last column prints empty.
                    if (clsReportUtil.PAODTOFlag(TOCode))
                        stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                    if (tempmhcode != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            // With PAODTOFlag, a change of STOCode or mhcode closes the sub
                            // treasury subtotal. If the subject is unchanged, a new page and
                            // heading follow here; if it changed, the subject block below does the
                            // page break instead, so only one break is written.
                            if (dr["STOCode"].ToString() != tempstocode || dr["mhcode"].ToString() != tempmhcode)
                            {
                                GetSTOTotal();
                                strrpttext.Append(m_rptcolstamt);
                                stamt = 0;
                                if (headln.ToString() == dr["subject"].ToString())
                                {
                                    strrpttext.Append(clsReportUtil.PageBreak()); pageNo++;
                                    headln = dr["subject"].ToString();
                                    ReportColumnHeading(dr["dpc1"].ToString(), TOCode);
                                    strrpttext.Append(m_rptcolhead);
                                }
                            }
                        }
                    }
                    // A change of subject closes the section with the MH total and a page break,
                    // restarts page numbering at 1, and writes a heading naming the new subject.
                    // headln is empty only before the first row, whose heading comes from the
                    // lineCount check below.
                    if (headln.ToString() != dr["subject"].ToString())
                    {
                        if (headln.ToString() != "")
                        {
                            // Zeroing here before GetMHTotal and the heading leaves lineCount at 3
                            // + 13 = 16 on the new page.
                            lineCount = 0;
                            GetMHTotal();
                            strrpttext.Append(m_rptcolmhamt);
                            mhamt = 0;
                            strrpttext.Append(clsReportUtil.PageBreak());
                            pageNo = 0;
                            pageNo++; headln = dr["subject"].ToString();
                            ReportColumnHeading(dr["dpc1"].ToString(), TOCode);
                            strrpttext.Append(m_rptcolhead);
                        }

                    }
                    // While pageNo is 0, that is before the first page, no rule or page break is
                    // written ahead of the heading.
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                        if (pageNo != 0)
                        {
                            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        pageNo++; headln = dr["subject"].ToString();
                        ReportColumnHeading(dr["dpc1"].ToString(), TOCode);
                        strrpttext.Append(m_rptcolhead);
                    }

                    // The GPF number shows only for a dpcode starting "8009". For example, gpf_ppo
                    // "12345" with gpfsuffix " A " prints "12345/A", and a blank suffix prints
                    // "12345". A dpcode shorter than four characters throws.
                    if (dr["dpcode"].ToString().Substring(0, 4) == "8009")
                    {
                        gpf = dr["gpf_ppo"].ToString().Length > 0 ? dr["gpf_ppo"].ToString() : "";
                        gpfsuffix = dr["gpfsuffix"].ToString().Length > 0 ? dr["gpfsuffix"].ToString() : "";
                        if (gpfsuffix.Trim().Length > 0)
                        {
                            gpf = gpf.Trim() + "/" + gpfsuffix.Trim();
                        }
                    }
                    else
                    {
                        gpf = "";

                    }

                    // An am of "1" prints a plain line. Any other value first writes an "ADD AM"
                    // line for amsign "+" or "Deduct AM" otherwise. The DO description uses DOCode
                    // and characters 5–8 of TokenNo, so TokenNo needs at least eight characters.
                    if (dr["am"].ToString() == "1")
                    {
                        // The widths 2+20+18+18+35+15 put the right-aligned 10-character amount in
                        // columns 109–118, where the subtotal lines also end.
                        strrpttext.Append(string.Format("\r\n{0,2}{1,-20}{2,-18}{3,-18}{4,-35}{5,-15}{6,10}{7,4}{8,-22}",
                             ""
                            , dr["Date1"].ToString(), dr["TokenNo"].ToString(), dr["voucherno"].ToString(), clsReportUtil.GetDODescription(dr["DOCode"].ToString(), dr["TokenNo"].ToString().Substring(4, 4)), gpf, (string.Format("{0:####}", Convert.ToInt32(dr["amt"].ToString()))), "", stoname
                        ));
                    }
                    else
                    {
                        if (dr["amsign"].ToString() == "+")
                        {
                            strrpttext.Append("\n\t ADD AM");
                        }
                        else
                        {
                            strrpttext.Append("\n\t Deduct AM");
                        }
                        strrpttext.Append(string.Format("\r\n{0,2}{1,-20}{2,-18}{3,-18}{4,-35}{5,-15}{6,10}{7,4}{8,-22}",
                             ""
                            , dr["Date1"].ToString(), dr["TokenNo"].ToString(), dr["voucherno"].ToString(), clsReportUtil.GetDODescription(dr["DOCode"].ToString(), dr["TokenNo"].ToString().Substring(4, 4)), gpf, (string.Format("{0:####}", Convert.ToInt32(dr["amt"].ToString()))), "", stoname
                        ));
                    }
                    tempstocode = dr["STOCode"].ToString();
                    tempmhcode = dr["mhcode"].ToString();
                    // Only amsign "-" subtracts; any other value, blank included, adds to all
                    // three sums. Example: rows of +1000 and -300 leave stamt, mhamt and grandamt
                    // at 700.
                    if (dr["amsign"].ToString() == "-")
                    {
                        stamt = (stamt - Convert.ToInt32(dr["amt"].ToString()));
                        grandamt = grandamt - Convert.ToInt32(dr["amt"].ToString());
                        mhamt = (mhamt - Convert.ToInt32(dr["amt"].ToString()));

                    }
                    else
                    {
                        stamt = (Convert.ToInt32(dr["amt"].ToString()) + stamt);
                        grandamt = Convert.ToInt32(dr["amt"].ToString()) + grandamt;
                        mhamt = (Convert.ToInt32(dr["amt"].ToString()) + mhamt);
                    }
                    lineCount++;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Writes the title line (title followed by headln, with pageNo), the subtitle and a blank
        /// line straight into strrpttext. It builds the rest into m_rptcolhead, which each caller
        /// appends right after. It adds 13 to lineCount for the whole heading.
        /// </summary>
        private void ReportColumnHeading(string mhcode, string TOCode)
        {

            strrpttext.Append("\r\n");
            strrpttext.Append(string.Format("\r\n{0,-70}{1,20}{2,5}", m_title + headln, "Page No.", pageNo));
            strrpttext.Append(string.Format("\r\n{0,60}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\nDistrict: " + clsReportUtil.GetOfficeName(TOCode);
            // Dates need two-character fields at positions 0 and 3 and a four-character field at
            // 6. The first two fields are swapped, so "AA/BB/CCCC" prints as "BB/AA/CCCC".
            m_rptcolhead += "\r\n" + "From:".PadLeft(50, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + ((todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4)) + "\n");
            // mhcode, the row's dpc1, needs at least four characters; its first four are printed,
            // and the whole value goes to GetBudMINIDescription.
            m_rptcolhead += "\r\nSub. Account No.:" + (msano.PadRight(45, spaceChar)) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode) + "\n";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,5}{1,-20}{2,-15}{3,-25}{4,-25}{5,-15}{6,10}{7,4}{8,-30}",
                "",
                "Date",
                "Token No",
                "Vr.No",
                "Drawing Officer",
                "GPF No.",
                "Amount",
                "",
                "Sub Treasury"

            );
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 13;
        }
        /// <summary>
        /// Builds the subtotal block into m_rptcolstamt without appending it; the caller appends it
        /// and resets stamt. The label ends at column 20 and the amount at 20 + 98 = 118, in line
        /// with the detail amounts.
        /// </summary>
        private void GetSTOTotal()
        {
            m_rptcolstamt = "\r\n";
            m_rptcolstamt += "-".PadLeft(lineLength, '-');
            m_rptcolstamt += string.Format("\r\n{0,20}{1,98}",
               "Sub Treasury Total",
               string.Format("{0:####}", stamt)
               );
            m_rptcolstamt += "\r\n";
            m_rptcolstamt += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }
        /// <summary>
        /// Uses the same layout with mhamt; the caller appends the block and zeroes mhamt when a
        /// subject ends.
        /// </summary>
        private void GetMHTotal()
        {
            m_rptcolmhamt = "\r\n";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');
            m_rptcolmhamt += string.Format("\r\n{0,20}{1,98}",
               "Total",
               string.Format("{0:####}", mhamt)
               );
            m_rptcolmhamt += "\r\n";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }
        /// <summary>
        /// Uses the same layout with grandamt, which is never reset, so it covers every detail row.
        /// </summary>
        private void GetGrandTotal()
        {
            m_rptcolgramt = "\r\n";
            m_rptcolgramt += "-".PadLeft(lineLength, '-');
            m_rptcolgramt += string.Format("\r\n{0,20}{1,98}",
               "Grand Total",
               string.Format("{0:####}", grandamt)
               );
            m_rptcolgramt += "\r\n";
            m_rptcolgramt += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }

        /// <summary>
        /// Prints one numbered line per abstract row; slno keeps counting across all rows. The page
        /// check reads pageNo left from the detail section: after any detail rows it is nonzero, so
        /// a rule and page break separate the abstract from the detail, while with no detail rows
        /// the abstract starts without them.
        /// </summary>
        private void GenerateAbstract(string TOCode)
        {
            try
            {
                foreach (DataRow dr in dtbabst.Rows)
                {
                    if (lineCount > 60)
                    {

                        lineCount = 0;
                        if (pageNo != 0)
                        {
                            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        pgno++;
                        ReportColumnHeadingAbst(TOCode);
                        strrpttext.Append(m_rptcolheadabst);
                    }

                    // A "+" or "-" amsign writes a label line before the row and counts it; other
                    // values write no label.
                    if (dr["amsign"].ToString() == "+")
                    {
                        strrpttext.Append("\n\t ADD AM");
                        lineCount++;
                    }

                    if (dr["amsign"].ToString() == "-")
                    {
                        strrpttext.Append("\n\t DEDUCT AM");
                        lineCount++;
                    }

                    // Widths 11+15+14 end the amount at column 40 and the voucher count at column
                    // 46, matching the total line; a zero count prints blank under "###".
                    strrpttext.Append(string.Format("\r\n{0,-11}{1,-15}{2,14}{3,6}",
                             slno++
                            , dr["subject"].ToString(), (string.Format("{0:####}", Convert.ToInt32(dr["amt"].ToString()))), (string.Format("{0:###}", Convert.ToInt32(dr["noofvouchers"].ToString())))
                        ));
                    // Voucher counts are added for every sign; only the amount is subtracted for
                    // "-". Example: +800 with 3 vouchers and -200 with 1 voucher give 600 and 4.
                    if (dr["amsign"].ToString() == "-")
                    {
                        grandabstamt = grandabstamt - Convert.ToInt32(dr["amt"].ToString());
                        totalvouchers = Convert.ToInt32(dr["noofvouchers"].ToString()) + totalvouchers;
                    }
                    else
                    {
                        grandabstamt = (Convert.ToInt32(dr["amt"].ToString()) + grandabstamt);
                        totalvouchers = Convert.ToInt32(dr["noofvouchers"].ToString()) + totalvouchers;
                    }
                    lineCount++;

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Builds the abstract heading into m_rptcolheadabst using the same date swap as
        /// ReportColumnHeading, with no page number, and adds 8 to lineCount.
        /// </summary>
        private void ReportColumnHeadingAbst(string TOCode)
        {
            m_rptcolheadabst = "\r\nDistrict: " + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolheadabst += "\r\n" + "From:".PadLeft(50, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + ((todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4)) + "\n");
            m_rptcolheadabst += "\r\nLoan Statement for Sub. Account No.:" + msano + "\n";
            m_rptcolheadabst += "\r\n";
            m_rptcolheadabst += "-".PadLeft(lineLength, '-');
            m_rptcolheadabst += string.Format("\r\n{0,-8}{1,7}{2,26}{3,10}",
                "Sl. No.",
                "Loan",
                "Amount",
                "Vouchers"

            );
            m_rptcolheadabst += "\r\n";
            m_rptcolheadabst += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 8;
        }
        /// <summary>
        /// The label is right-aligned in 20, the amount ends at column 40 and the voucher count at
        /// 46, in line with the abstract rows.
        /// </summary>
        private void GetGrandAbstTotal()
        {
            m_rptcolgrabstamt = "\r\n";
            m_rptcolgrabstamt += "-".PadLeft(lineLength, '-');
            m_rptcolgrabstamt += string.Format("\r\n{0,20}{1,20}{2,6}",
               " Total (Loans)",
               string.Format("{0:####}", grandabstamt),
                   string.Format("{0:###}", totalvouchers)
               );
            m_rptcolgrabstamt += "\r\n";
            m_rptcolgrabstamt += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }
    }

}
