/*
 * Writes an 80-column, paginated text ledger of stamp-account amounts for one sub-account number,
 * date range and office code, grouped by a 14-character head code. GenerateStampAccountReport
 * loads rows through clsStampAccDB and runs GenerateReport, which prints one detail line per row.
 * When the code changes, GenerateReport closes the previous groups with total blocks and opens new
 * heading blocks; a change in the code's first four characters also starts a new page. Running
 * totals live in fields and each Get*Total method turns one into a text block and resets it.
 * pageeject starts a page once lineCount passes 60, and after the loop the caller flushes the last
 * open totals.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsStampAccBZ
    {
        private string m_title;
        private bool firstpage;
        private string m_subtitle, m_reporthead;
        private char spaceChar = ' ';
        /// <summary>
        /// Starting above 60 makes the pageeject call for the first row write a page heading.
        /// </summary>
        private long lineCount = 61;
        private int lineLength = 80;
        /// <summary>
        /// ReportColumnHeading prints this value and then increments it, so pageeject can use a
        /// value of 1 to skip the page break before the first heading.
        /// </summary>
        private long pageNo = 1;
        private string m_rptText, m_rptcolhead, m_rptcolhead1, m_rptcolgramt, m_rptcolstamt, m_rptcolmhamt, m_rptcolmh15amt, m_rptcolmh11amt;
        private DataTable dtstamp;
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// tempmhcode3 and tempstocode hold the previous row's code and STOCode. tempmhcode3 being
        /// null means no row has been printed yet, which both GenerateReport and the closing steps
        /// test.
        /// </summary>
        string tempmhcode3, tempstocode, stoname = "";
        string fromdate1, todate1, msano, temptokenno;
        /// <summary>
        /// Running sums: stamt per sub-treasury run, mh11amt per full code, mhamt per
        /// four-character prefix, and mh15amt, which only GetMH15Total reads.
        /// </summary>
        long stamt, amt, dtamt,mhamt, mh11amt, mh15amt, grandamt;
        long slno;
        string head, tempdate, head1, head2, head3;

        public clsStampAccBZ()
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
        /// The closing steps run only if a row was printed, so an empty table yields just a
        /// page-break marker. They append, in order, the sub-treasury total (when PAODTOFlag
        /// holds), the last code's total and the prefix total. Each step follows a pageeject check,
        /// so a heading can fall between them.
        /// </summary>
        public void GenerateStampAccountReport(string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;

            // Cleared so a row left from an earlier call cannot trigger the closing totals.
            tempmhcode3 = null;
            clsStampAccDB clsstdb = new clsStampAccDB();
            try
            {
                dtstamp = clsstdb.GetDataforStampAccount(sacno, fromdate, todate, TOCode);
                firstpage = true;
                GenerateReport(TOCode);
                if (tempmhcode3 != null)
                {
                    pageeject(tempmhcode3, TOCode);
                }

                //total for Sub Treasury
                if (tempmhcode3 != null && clsReportUtil.PAODTOFlag(TOCode) == true)
                {
                    // The closing sub-treasury total is built and appended here.
                    GetSTOTotal();
                    strrpttext.Append(m_rptcolstamt);
                }
                if (tempmhcode3 != null)
                {
                    pageeject(tempmhcode3, TOCode);
                    GetMH11Total(tempmhcode3);
                    
                    pageeject(tempmhcode3, TOCode);
                    strrpttext.Append(m_rptcolmh11amt);
                    GetMHTotal(tempmhcode3);
                    strrpttext.Append(m_rptcolmhamt);
                }
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport(string TOCode)
        {
            long lineno = 1;
            try
            {
                int recordcount = dtstamp.Rows.Count;

                foreach (DataRow drow in dtstamp.Rows)
                {
                    // Checked before any output for the row, so a fresh heading carries this row's
                    // code.
                    pageeject(drow["r3dpcode"].ToString(), TOCode);

                    stoname = clsReportUtil.GetSubTreasuryName(drow["STOCode"].ToString());
                    if (tempmhcode3 != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode) == true)
                        {
                            stoname = clsReportUtil.GetSubTreasuryName(drow["STOCode"].ToString());
                            // Under PAODTOFlag, the sub-treasury total closes when either STOCode
                            // or the code changes. A code change therefore ends the sub-treasury
                            // run even if STOCode is unchanged.
                            if (drow["STOCode"].ToString() != tempstocode || drow["r3dpcode"].ToString() != tempmhcode3)
                            {
                                pageeject(tempmhcode3, TOCode);

                                GetSTOTotal();
                                strrpttext.Append(m_rptcolstamt);
                                stamt = 0;
                            }
                        }
                        else
                        {
                            stoname = "";
                        }

                        // On a full code change, the previous code's total block is printed before
                        // the new code's heading block. The code itself then follows on a line
                        // preceded only by a carriage return.
                        if (tempmhcode3 != drow["r3dpcode"].ToString())
                        {
                            GetMH11Total(tempmhcode3);
                            ReportColumnHeading1(drow["r3dpcode"].ToString());
                            strrpttext.Append(m_rptcolmh11amt);
                            strrpttext.Append(m_rptcolhead1);
                            
                            strrpttext.Append(String.Format("\r{0,-20}", drow["r3dpcode"].ToString()));
                            slno = 0;
                            mh11amt = 0;
                        }

                        //New Page for next fund Header
                        if (tempmhcode3.Substring(0, 4) != drow["r3dpcode"].ToString().Substring(0, 4))
                        {
                            // A prefix change is always also a full code change, so the block
                            // above has already printed the previous code's total. The prefix
                            // total follows it, then a page break and a full heading for the new
                            // code.
                            GetMHTotal(tempmhcode3);
                            strrpttext.Append(m_rptcolmhamt);
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading(drow["r3dpcode"].ToString(), TOCode);
                            strrpttext.Append(m_rptcolhead);
                            strrpttext.Append(m_rptcolhead1);
                            
                            mhamt = 0;
                            mh15amt = 0;
                            mh11amt = 0;
                        }
                    }

                    // On the first row the block is built here, because pageeject ran while
                    // m_rptcolhead1 was still unset.
                    if (tempmhcode3 == null)
                    {
                        ReportColumnHeading1(drow["r3dpcode"].ToString());
                        strrpttext.Append(m_rptcolhead1);

                        strrpttext.Append(String.Format("\r{0,-20}", drow["r3dpcode"].ToString()));
                        mh15amt = 0;
                    }
                    // The "####" format prints 1250 as "1250" but 0 as an empty string, since #
                    // placeholders drop insignificant zeros. The total blocks use the same format.
                    strrpttext.Append(String.Format("\r\n{0,-10}{1,17}{2,12}{3,12}{4,5}", drow["Date1"].ToString(), drow["ChallanNo"].ToString(), String.Format("{0:####}", Convert.ToInt64(drow["amt"])), "", stoname));
                    lineno++;
                    lineCount += 1;
                    tempdate = drow["Date1"].ToString();
                    amt = Convert.ToInt64(drow["amt"]);
                    tempmhcode3 = drow["r3dpcode"].ToString();
                    tempstocode = drow["stocode"].ToString();
                    temptokenno = drow["ChallanNo"].ToString();
                    // The amount is added only after any group that closed on this row has been
                    // flushed, so each total covers just its own rows.
                    dtamt += amt;
                    mh15amt += amt;
                    mh11amt += amt;
                    mhamt += amt;
                    stamt += amt;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Writes the page-number line straight into the report, then rebuilds m_rptcolhead for
        /// pageeject or the caller to append. It adds 7 to lineCount.
        /// </summary>
        private void ReportColumnHeading(string mhcode, string TOCode)
        {
            strrpttext.Append(String.Format("\r\n{0,-40}{1,20}{2,5}", m_title, "Page No.", pageNo++));

            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);

            // Swaps the first two fields of each date, so AA/BB/CCCC prints as BB/AA/CCCC. Each
            // date must be at least 10 characters long.
            m_rptcolhead += "From:".PadLeft(20, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";

            m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(45, spaceChar);
            // The first four characters padded with five zeros form the 9-character key for the
            // description lookup.
            head1 = mhcode.Substring(0, 4) + "00000";
            m_rptcolhead += "\r\n" + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(head1);

            //Horizontal Lines
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');

            //Headings
            m_rptcolhead += String.Format("\r\n{0,-10}{1,-20}{2,-15}{3,-15}{4,10}", "Date", "Token No", "Amount", "Total", "STO Code");

            //Horizontal Lines
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');

            if (firstpage == false)
            {
                ReportColumnHeading1(mhcode);
                firstpage = false;
            }
            lineCount += 7;
        }

        /// <summary>
        /// Splits the code into characters 0–3, 4–5, 6–8, 9–10 and 11–13, so it needs at least 14
        /// characters. The middle segments are padded back to 9 characters as lookup keys. Adds 4
        /// to lineCount.
        /// </summary>
        private void ReportColumnHeading1(string mhcode)
        {
            head2 = mhcode.Substring(0, 6) + "000";
            head3 = mhcode.Substring(0, 9);
            m_rptcolhead1 = "\r\n" + mhcode.Substring(4, 2) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(head2);
            m_rptcolhead1 += "\r\n" + mhcode.Substring(6, 3) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(head3) + "\n";

            m_rptcolhead1 += "\r\n" + mhcode.Substring(9, 2);
            m_rptcolhead1 += "\r\n" + mhcode.Substring(11, 3) + ":" + clsReportUtil.GetReceiptDescription(mhcode);

            lineCount += 4;
        }

        private void GetMH15Total(string tempmhcode15)
        {
            //	Horizontal Lines
            m_rptcolmh15amt = "\r\n";
            m_rptcolmh15amt += "-".PadLeft(lineLength, '-');

            // The label is characters 11–13 of the code plus "  Total", right-aligned in 20
            // columns, with mh15amt right-aligned in 25.
            m_rptcolmh15amt += String.Format("\r\n\t{0,20}{1,25}", tempmhcode15.Substring(11, 3) + "  Total", String.Format("{0:####}", mh15amt));

            //Horizontal Lines
            m_rptcolmh15amt += "\r\n";
            m_rptcolmh15amt += "-".PadLeft(lineLength, '-');
            lineCount += 3;
            mh15amt = 0;

        }

        /// <summary>
        /// Only builds m_rptcolmh11amt; the caller must append it. Because mh11amt is reset
        /// afterwards, a second call would show 0. Example: a code with characters 9–10 "01" and
        /// mh11amt 500 gives "01  Total" in 20 columns and 500 in 25.
        /// </summary>
        private void GetMH11Total(string tempmhcode11)
        {
            //	Horizontal Lines
            m_rptcolmh11amt = "\r\n";
            m_rptcolmh11amt += "-".PadLeft(lineLength, '-');

            m_rptcolmh11amt += String.Format("\r\n\t{0,20}{1,25}", tempmhcode11.Substring(9, 2) + "  Total", String.Format("{0:####}", mh11amt));

            //Horizontal Lines
            m_rptcolmh11amt += "\r\n";
            m_rptcolmh11amt += "-".PadLeft(lineLength, '-');
            lineCount += 3;
            mh11amt = 0;

        }

        private void GetMHTotal(string tempmhcode15)
        {
            //	Horizontal Lines
            m_rptcolmhamt = "\r\n";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');

            // The label comes from the code's first four characters and the amount from mhamt,
            // which is reset after the block is built.
            m_rptcolmhamt += String.Format("\r\n\t{0,20}{1,25}", tempmhcode15.Substring(0, 4) + "  Total", String.Format("{0:####}", mhamt));

            //Horizontal Lines
            m_rptcolmhamt += "\r\n";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');
            lineCount += 3;
            mhamt = 0;

        }

        private void GetSTOTotal()
        {
            //Horizontal Lines
            m_rptcolstamt = "\r\n";
            m_rptcolstamt += "-".PadLeft(lineLength, '-');

            // This block has no tab after the line break, unlike the per-code totals, so its label
            // sits four columns further left in 20 columns.
            m_rptcolstamt += String.Format("\r\n{0,20}{1,25}", "Sub Treasury Total", String.Format("{0:####}", stamt));

            //Horizontal Lines
            m_rptcolstamt += "\r\n";
            m_rptcolstamt += "-".PadLeft(lineLength, '-');
            lineCount += 3;
            stamt = 0;
        }

        /// <summary>
        /// After the reset, ReportColumnHeading adds 7 and any later heading block adds 4. A new
        /// page therefore starts counting its detail lines from about 7.
        /// </summary>
        private void pageeject(string mhcode, string TOCode)
        {
            if (lineCount > 60)
            {
                lineCount = 0;
                if(pageNo != 1)
                    strrpttext.Append(clsReportUtil.PageBreak());
                ReportColumnHeading(mhcode, TOCode);
                strrpttext.Append(m_rptcolhead);
                strrpttext.Append(m_rptcolhead1);
            }
        }
    }
}
