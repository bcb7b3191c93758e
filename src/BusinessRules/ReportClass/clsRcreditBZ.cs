/*
 * Builds a fixed-width text report of receipt rows for one sub-account, period and office code,
 * with running subtotals at each change of code. GenerateRCreditReport loads the rows through
 * clsRcreditDB and passes them to GenerateReport. That method prints each row and adds it into
 * five running sums. When the row's DO code, STO code, full code, first 11 characters or first 4
 * characters differ from the previous row's, it prints the matching subtotal first. The
 * Get...Total and heading methods only build text into fields and raise the shared lineCount; the
 * callers append that text to the one StringBuilder, which ends up in ReportText.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
   public  class clsRcreditBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private char spaceChar = ' ';
        /// <summary>
        /// Starts at 61 so the first row passes the "&gt; 60" test in GenerateReport and gets a
        /// page heading; after that it counts the lines written on the current page.
        /// </summary>
        private double lineCount = 61;
        /// <summary>
        /// Becomes 1 at the first heading; a rule and page break go in only before pages 2 and
        /// later.
        /// </summary>
        private double pageNo;
        private string m_rptText;
        private int lineLength = 80;
        /// <summary>
        /// Never cleared, so a second GenerateRCreditReport call on the same instance appends after
        /// the first report and keeps counting pages.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Serial number within a group. It is reset to 1 at each full-code, 11-character or
        /// major-head change, and the value 1 also triggers the code and description line.
        /// </summary>
        private int slno = 1;
        private string m_rptcolhead;
        private string m_rptcolmh15amt;
        private string m_rptcolmh11amt;
        private string m_rptcolmhamt;
        private string m_rptcoldoamt;
        private System.Data.DataTable dtblist;
        private string ReceiptDesc;
        private string tempmhcode;
        private string tempmhcode1;
        private string tempmhcode2;
        private string tempmhcode3;
        /// <summary>
        /// Codes of the previous row, used to detect changes; null before the first row.
        /// </summary>
        private string tempstocode;
        private string tempdocode;
        private string m_rptcolstoamt;
        private string fromdate1;
        /// <summary>
        /// Both dates must be at least 10 characters long, because ReportColumnHeading cuts fixed
        /// positions out of them.
        /// </summary>
        private string todate1;
        private string msano;
        /// <summary>
        /// Running sums, each reset to zero by its own change of code after its subtotal has been
        /// printed.
        /// </summary>
        private double mhamt;
        private double stoamt;
        private double doamt;
        private double mh15amt;
        private double mh11amt;
        private double amt;
        private string m_rptcolhead1, m_rptcolhead2;
        private string head1, head2, head3,head4;
        private bool flag;
        /// <summary>
        /// Set by an 11-character or major-head change so that the head lines for the new code are
        /// printed in the same row, after the subtotals.
        /// </summary>
        private bool hd2;

        public string TOCode { get; set; }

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
        /// Stores the parameters for the headings, builds the report and leaves the whole text in
        /// ReportText; any failure reaches the caller as an ApplicationException that carries only
        /// the original message.
        /// </summary>
        public void GenerateRCreditReport(string sacno, string fromdate, string todate, string TOCode)
        {
            this.TOCode = TOCode;
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            clsRcreditDB ObjclsRcreditDB = new clsRcreditDB();
            try
            {
                dtblist = ObjclsRcreditDB.GetDataForRcredit(sacno, fromdate, todate, TOCode);
                GenerateReport();

                
                    // Non-null only if at least one row was processed. The closing subtotals then
                    // follow the same order as inside the loop: DO, STO, full code, 11 characters,
                    // major head. An empty table gives only the closing rule and page break, with
                    // no heading.
                    if (tempmhcode3 != null)
                    {
                        GetdoTotal(tempdocode);
                        strrpttext.Append(m_rptcoldoamt);
                        GetSTOTotal(tempstocode);
                        strrpttext.Append(m_rptcolstoamt);
                        
                            GetMH15Total(tempmhcode3);
                            strrpttext.Append(m_rptcolmh15amt);
                        
                            GetMH11Total(tempmhcode3);
                            strrpttext.Append(m_rptcolmh11amt);
                        
                            GetMHTotal(tempmhcode3);
                            strrpttext.Append(m_rptcolmhamt);

                        
                    }

               

                // Closing rule and page break follow the last subtotal, or stand alone on an empty
                // table.
                strrpttext.Append("\r\n" + "".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        
        }

        private void GenerateReport()
        {
            string remitter;
            int name;
            int min1;

            try
            {
                foreach (DataRow dr in dtblist.Rows)
                {
                    // Page overflow is tested only here, before each row, so subtotals written for
                    // this row can still push the page past 60 lines.
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                        pageNo++;
                        if (pageNo != 1)
                        {
                            strrpttext.Append("\r\n\t" + "".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        // m_rptcolhead holds the title, district, period, sub-account and column
                        // captions. Page 1 also gets the three head lines; every page gets the
                        // 11-character head line that ReportColumnHeading has just rebuilt.
                        ReportColumnHeading(dr["dpcode"].ToString());
                        strrpttext.Append(m_rptcolhead);
                        if (pageNo == 1)
                        {
                            ReportColumnHeading1(dr["dpcode"].ToString());
                            strrpttext.Append(m_rptcolhead1);
                            flag = true;
                        }
                        strrpttext.Append(m_rptcolhead2);
                    }

                    // Rows with Nature "U" count as negative: an amount of 250 becomes -250 in the
                    // line and in every sum.
                    if (dr["Nature"].ToString() == "U")
                    {
                        amt = (-1 * Convert.ToDouble(dr["amount"].ToString()));
                    }
                    else
                    {
                        amt = (Convert.ToDouble(dr["amount"].ToString()));
                    }
                    // Code changes are checked only from the second row on. Every dpcode
                    // comparison below cuts fixed positions, so codes shorter than 11 characters
                    // throw and end the report.
                    if (tempmhcode3 != null)
                    {
                        // DO and STO subtotals come before the code subtotals, so a change of all
                        // codes prints DO, STO, full code, 11 characters, major head in that
                        // order.
                        if(tempdocode!= dr["docode"].ToString())
                        {
                            GetdoTotal(tempdocode);
                            strrpttext.Append(m_rptcoldoamt);
                            doamt = 0.00;
                        }
                        if (tempstocode != dr["stocode"].ToString())
                        {
                            GetSTOTotal(tempstocode);
                            strrpttext.Append(m_rptcolstoamt);
                            stoamt = 0.00;
                        }

                       
                        // Example: a previous code "123456789AB01" and a current code
                        // "123456789CD01" give a full-code subtotal and, because characters 10-11
                        // differ, an 11-character subtotal with hd2 set, but no major-head
                        // subtotal.
                        if (tempmhcode3 != dr["dpcode"].ToString())
                        {
                            
                            GetMH15Total(tempmhcode3);
                            strrpttext.Append(m_rptcolmh15amt);
                            slno = 1;
                            mh15amt = 0;
                        }
                        // A change in characters 10-11 or in the major head sets hd2, so the head
                        // lines for the new code are reprinted after all totals have been written.
                        if (tempmhcode3.Substring(9, 2) != dr["dpcode"].ToString().Substring(9, 2) || tempmhcode3.Substring(0, 4) != dr["dpcode"].ToString().Substring(0, 4))
                        {
                            
                            // The 11-character subtotal closes the group and restarts the serial
                            // numbers.
                            GetMH11Total(tempmhcode3);
                            strrpttext.Append(m_rptcolmh11amt);
                            hd2 = true;
                            slno = 1;
                            mh11amt = 0;
                        }
                        // A major-head change also zeroes the two inner sums. Nulling tempmhcode3
                        // does not leave this block: the hd2 check below still runs, and the field
                        // gets the current code again at the end of the row.
                        if (tempmhcode3.Substring(0, 4) != dr["dpcode"].ToString().Substring(0, 4))
                        {
                            GetMHTotal(tempmhcode3);
                            strrpttext.Append(m_rptcolmhamt);
                            slno = 1;
                            mhamt = 0;
                            mh15amt = 0;
                            mh11amt = 0;
                            tempmhcode3 = null;
                        }
                        if (hd2)
                        {
                            ReportColumnHeading1(dr["dpcode"].ToString());
                            strrpttext.Append(m_rptcolhead1);
                            ReportColumnHeading2(dr["dpcode"].ToString());
                            strrpttext.Append(m_rptcolhead2);
                            hd2 = false;
                        }
                    }

                    // The first row of each group gets a line with the code and its receipt
                    // description, or asterisks when the description is empty.
                    if (slno == 1)
                    {
                        if (clsReportUtil.GetReceiptDescription(dr["dpcode"].ToString()) == "")
                        {
                            ReceiptDesc = "**************";
                        }
                        else
                        {
                            ReceiptDesc = clsReportUtil.GetReceiptDescription(dr["dpcode"].ToString());
                        }
                        strrpttext.Append(string.Format("\r\n\t {0,-20}{1,5}{2,-40}", dr["dpcode"].ToString(), "", ReceiptDesc));
                    }
                    // Remitter is capped at 20 characters; when the trimmed value is empty the
                    // column stays blank.
                    name = dr["Remitter"].ToString().Trim().Length;
                    if (name > 20)
                        min1 = 20;
                    else
                        min1 = name;
                    remitter = name == 0 ? "" : dr["Remitter"].ToString().Substring(0, min1);
                    // "{0:####.00}" always prints two decimals but no leading zero: 1234.5 gives
                    // "1234.50", and 0.5 gives ".50".
                    strrpttext.Append(string.Format("\r\n\t{0,-5}{1,15}{2,20}{3,20}{4,15}", slno, dr["Date1"].ToString(), dr["TokenNo"].ToString(), remitter, string.Format("{0:####.00}", amt)));
                    flag = false;
                    lineCount = lineCount + 1;
                    slno = slno + 1;

                    // Recorded only after the subtotals, so the next row is compared with this
                    // one.
                    tempmhcode3 = dr["dpcode"].ToString();
                    tempstocode = dr["stocode"].ToString();
                    tempdocode = dr["docode"].ToString();

                    // The amount is added after any resets above, so it counts toward the new
                    // group and not the one just closed.
                    mh15amt = mh15amt + amt;
                    mh11amt = mh11amt + amt;
                    mhamt = mhamt + amt;
                    stoamt = stoamt + amt;
                    doamt = doamt + amt;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The title and subtitle lines go straight into the builder; the rest is built into
        /// m_rptcolhead for the caller to append.
        /// </summary>
        private void ReportColumnHeading(string mhcode)
        {
            strrpttext.Append("\r\n");
            strrpttext.Append(string.Format("\r\n\t{0,-50}{1,20}{2,5}", m_title, "Page No.",pageNo.ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,60}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n\t" + "District: "+ clsReportUtil.GetOfficeName(TOCode);
            // Each date is rearranged as characters 4-5, then 1-2, then 7-10: "AA/BB/CCCC" is
            // shown as "BB/AA/CCCC".
            m_rptcolhead = m_rptcolhead + "\r\n\t" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead = m_rptcolhead + "\r\n\t" +"Sub. Account No.:" + msano.PadRight(45, spaceChar);
            // This call and the one below only refresh m_rptcolhead1 and m_rptcolhead2 and add
            // their line counts; their text is not part of m_rptcolhead.
            ReportColumnHeading1(mhcode);
            m_rptcolhead = m_rptcolhead + "\r\t"+ "".PadLeft(lineLength, '-');
            m_rptcolhead = m_rptcolhead + string.Format("\r\n\t{0,-10}{1,-20}{2,-15}{3,15}{4,15}", "Sl. No.", "Date", "Token No", "Remitter", "Amount");
            m_rptcolhead = m_rptcolhead + "\r\n\t"+ "".PadLeft(lineLength, '-');
            ReportColumnHeading2(mhcode);
            // Together with the 3 and 1 lines added by the two calls above, one heading adds 16 to
            // lineCount.
            lineCount = lineCount + 12;
        }

        /// <summary>
        /// Builds the three head lines from fixed slices of the code: "123456789AB" looks up
        /// "123400000", "123456000" and "123456789".
        /// </summary>
        private void ReportColumnHeading1(string mhcode)
        {
            head1 = mhcode.Substring(0, 4) + "00000";
            head2 = mhcode.Substring(0, 6) + "000";
            head3 = mhcode.Substring(0, 9);
            m_rptcolhead1 = "\r\n\t" + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(head1);
            m_rptcolhead1 = m_rptcolhead1 + "\r\n\t" + mhcode.Substring(4, 2) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(head2);
            m_rptcolhead1 = m_rptcolhead1 + "\r\n\t" + mhcode.Substring(6, 3) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(head3)+"\n";
            lineCount = lineCount + 3;
        }

        /// <summary>
        /// Looks up the subheading for the first 11 characters, e.g. "123456789AB", and labels it
        /// with characters 10-11.
        /// </summary>
        private void ReportColumnHeading2(string mhcode)
        {
           
            head4 = mhcode.Substring(0, 11);
            m_rptcolhead2 = "\r\n\t" + mhcode.Substring(9, 2) + ":".PadRight(4, spaceChar) + clsReportUtil.GetmBudSubheading(head4) + "\n";
            lineCount = lineCount + 1;
        }

        /// <summary>
        /// The subtotal line shows the full code at width 20 and the sum right-aligned at width 55.
        /// </summary>
        private void GetMH15Total(string tempmhcode15)
        {
            m_rptcolmh15amt = "\r\n\t" + "".PadLeft(lineLength, '-');
            m_rptcolmh15amt = m_rptcolmh15amt + string.Format("\r\n\t{0,20}{1,55}", tempmhcode15, string.Format("{0:####.00}", mh15amt));
            lineCount = lineCount + 2;
        }

        /// <summary>
        /// Labels the sum with the sub-treasury name that clsReportUtil finds for the code; rules
        /// go above and below.
        /// </summary>
        private void GetSTOTotal(string tempstocode)
        {
            m_rptcolstoamt = "\r\n\t" + "".PadLeft(lineLength, '-');
            m_rptcolstoamt = m_rptcolstoamt + string.Format("\r\n\t{0,20}{1,55}", clsReportUtil.GetSubTreasuryName(tempstocode), string.Format("{0:####.00}", stoamt));
            m_rptcolstoamt = m_rptcolstoamt + "\r\n\t" + "".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }

        /// <summary>
        /// Labels the sum with the DO code itself; rules go above and below.
        /// </summary>
        private void GetdoTotal(string tempdocode)
        {
            m_rptcoldoamt = "\r\n\t" + "".PadLeft(lineLength, '-');
            m_rptcoldoamt = m_rptcoldoamt + string.Format("\r\n\t{0,20}{1,55}", tempdocode, string.Format("{0:####.00}", doamt));
            m_rptcoldoamt = m_rptcoldoamt + "\r\n\t" + "".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }

        /// <summary>
        /// Labels the sum with the code's first 11 characters, which must exist.
        /// </summary>
        private void GetMH11Total(string tempmhcode11)
        {
            m_rptcolmh11amt = "\r\n\t" + "".PadLeft(lineLength, '-');
            m_rptcolmh11amt = m_rptcolmh11amt + string.Format("\r\n\t{0,20}{1,55}", tempmhcode11.Substring(0,11), string.Format("{0:####.00}", mh11amt));
            lineCount = lineCount + 3;
        }

        /// <summary>
        /// Labels the sum with the first 4 characters of the code, the major head.
        /// </summary>
        private void GetMHTotal(string tempmhcode15)
        {
            m_rptcolmhamt = "\r\n\t" + "".PadLeft(lineLength, '-');
            
            m_rptcolmhamt = m_rptcolmhamt + string.Format("\r\n\t{0,20}{1,55}", tempmhcode15.Substring(0,4), string.Format("{0:####.00}", mhamt));
            m_rptcolmhamt = m_rptcolmhamt + "\r\n\t" + "".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }
    }
}
