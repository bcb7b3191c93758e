/*
 * Builds fixed-width plain-text account reports for one sub-account and date range, all appended
 * to a single shared StringBuilder whose content is copied into ReportText. GenerateAcctReport
 * writes a boxed cover page and then a detailed listing with Plan, Non Plan, C.R and Total
 * columns. GenerateAbstractAcctReport writes one numbered row per group instead. Both walk rows
 * from clsAcctDB and compare each row's dpcode, dpcodealpha and part with the previous row's
 * values, held in fields, to find where groups end. When a group closes they fetch its CR/FA and
 * AM adjustments and fold them into three levels of running totals: al*, mh* and gr*. A line
 * counter forces a page break and fresh headings once a page passes 60 lines.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// One instance carries running totals, previous-row trackers, page and line counters and the
    /// output builder across all of its private helpers, so the helpers must run in the order the
    /// two public generators call them.
    /// </summary>
    public class clsAcctBZ
    {
        /// <summary>
        /// Printed left-aligned in 30 columns on the first line of each detailed page heading; a
        /// null value prints as blank, because string.Format writes null arguments as empty text.
        /// </summary>
        private string m_title;
        /// <summary>
        /// Printed after a tab, right-aligned in 30 columns, under the first heading line on both
        /// detailed and abstract pages.
        /// </summary>
        private string m_subtitle;
        private string m_reporthead;
        private string m_rptText;
        /// <summary>
        /// Rebuilt from scratch each time a page heading is printed and then appended to the
        /// builder, so it only ever holds the latest heading.
        /// </summary>
        private string m_rptcolhead;
        /// <summary>
        /// Holds the three code-and-description lines last produced by ReportColumnHeading1; it is
        /// rebuilt on every call.
        /// </summary>
        private string m_rptcolhead1;
        /// <summary>
        /// dtAcct holds every row for the run and is walked by GenerateReport or
        /// GenerateAbstractReport. dtcrorfa is refetched for each closed group, and dtAcct1 and
        /// dtcrorfa1 for that group's AM rows, so each holds only the latest group's rows.
        /// </summary>
        private DataTable dtAcct, dtAcct1,dtAcct2,dtcrorfa,dtcrorfa1,dtcrorfa2;
        /// <summary>
        /// amt and amt1 take the current row's amount on the plan or non-plan side, and amt3 and
        /// amt4 do the same for AM rows. amt2 is only read, so it keeps the default zero and the
        /// C.R column of ordinary detail rows prints 0.00.
        /// </summary>
        double amt, amt1, amt2, amt3, amt4;
        private double deduction, net;
        /// <summary>
        /// mamsign remembers the sign of the last AM row, so an ADD AM or Deduct AM label prints
        /// only when the sign changes. The tempmhcode fields keep the previous row's full dpcode,
        /// its dpcodealpha and its first four characters; each new row is compared against them to
        /// detect group and prefix changes.
        /// </summary>
        private string mamsign, tempmhcode, tempmhcodealpha, tempmhcode4digit;
        private char spaceChar = ' ';
        /// <summary>
        /// Counts the lines written on the current page. Every check breaks the page once the count
        /// passes 60. It starts at 61, and the first data row of the run resets it to 0 when it
        /// prints the opening headings.
        /// </summary>
        private double lineCount = 61;
        /// <summary>
        /// Width of every dashed rule, built as "-".PadLeft(80, '-'), which gives 80 dashes.
        /// </summary>
        private int lineLength = 80; 
        /// <summary>
        /// Printed by each page heading and then incremented. GenerateAbstractAcctReport resets it
        /// to 1; GenerateAcctReport leaves it as it is.
        /// </summary>
        private double pageNo = 1;
        /// <summary>
        /// Copies of the date range, taken so that the heading and fetch helpers can read it
        /// without parameters.
        /// </summary>
        string fromdate1, todate1;
        /// <summary>
        /// The al* totals cover one group of rows that share dpcodealpha and the first nine dpcode
        /// characters. They are reset after that group's Total line or abstract row is written.
        /// </summary>
        double alplanamt = 0;
        double alnonplanamt = 0;
        /// <summary>
        /// The mh* totals span every row sharing the first four dpcode characters. They are printed
        /// and reset when that prefix changes and again at the end of each part.
        /// </summary>
        double mhplanamt = 0;
        double mhnonplanamt = 0;
        /// <summary>
        /// The gr* totals cover the whole run and are reset only after the grand total has been
        /// written.
        /// </summary>
        double grplanamt = 0;
        double grnonplanamt = 0;
        double alnet = 0;
        double mhnet = 0;
        double grnet = 0;
        double aldeduction = 0;
        double mhdeduction = 0;
        double grdeduction = 0;
        /// <summary>
        /// Used only by the abstract report. CR/FA amounts collect here, split by the group's plan
        /// or non-plan side, and are subtracted from the matching plan or non-plan total just
        /// before that total is printed.
        /// </summary>
        double alpldeduction = 0;
        double mhpldeduction = 0;
        double grpldeduction = 0;
        double alnpldeduction = 0;
        double mhnpldeduction = 0;
        double grnpldeduction = 0;
        /// <summary>
        /// msano is the sub-account code, and desc is the text for the next row to print. temppart
        /// keeps the previous row's part value and is null before the first row.
        /// </summary>
        string msano,desc,temppart;
        /// <summary>
        /// The single output buffer: every generator and helper appends to it, and m_rptText is set
        /// to its whole content at the end of each generator.
        /// </summary>
        System.Text.StringBuilder strrpttext = new StringBuilder();
        clsAcctDB objAcctDB = new clsAcctDB();
        /// <summary>
        /// Converts the grand net, rounded to a whole number, into the words printed after the
        /// grand total.
        /// </summary>
        bravoDor.SystemFrameworks.Amount2Words amtword = new bravoDor.SystemFrameworks.Amount2Words();
        DataTable dtrptpart2;
        clsSPFrptDB objrptCR;
        /// <summary>
        /// Holds the difference computed by DispRBDData; that method adds it to the grand totals.
        /// </summary>
        double tot;
        /// <summary>
        /// Serial number for abstract rows. It counts up across both parts and advances only when a
        /// row is actually printed; being a double with whole values, it prints without decimals,
        /// for example "1".
        /// </summary>
        double slno = 1;
        public clsAcctBZ()
        {
        }
        //properties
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
        /// <summary>
        /// Filled by each generator with the full builder content; callers read the finished report
        /// text here.
        /// </summary>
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

        public string TOCode { get; set; }

        //generate report
        public void GenerateAcctReport(string sano, string fromdate, string todate, string version, string office, string paosto,string TOCode)
        {
            // The range and sub-account go into fields because ReportColumnHeading and the fetch
            // helpers read them from there. Inside this method the TOCode parameter hides the
            // TOCode property.
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sano;
            try
            {
                // Any failure here or in a helper, such as Substring on a dpcode shorter than 11
                // characters, surfaces as an ApplicationException that carries only the original
                // message.
                dtAcct = objAcctDB.GetDataforAcct(msano, fromdate, todate, TOCode); 
                // With no rows, only the nil cover page is written and the method skips every
                // other step.
                if (dtAcct.Rows.Count == 0)
                        GenerateNilreport(sano, fromdate, todate, office, paosto, "Treasury Account");
                else
                {
                    // The cover page goes first and ends with its own page break, so the detailed
                    // listing starts on a new page.
                    GenerateSAMainPage(sano, fromdate, todate, version, office, paosto);

                    // GenerateReport closes a group only when the next row begins a new one, so
                    // the last group is still open when it returns; the steps below close it by
                    // hand.
                    GenerateReport(msano,TOCode);
                   
                        // temppart and tempmhcode now describe the last row read. CR/FA rows are
                        // fetched only when that row was in part "1" or "2", using the first 11
                        // characters of its dpcode.
                        if (temppart.ToString() == "1" || temppart.ToString() == "2")
                        {
                            dtcrorfa = objAcctDB.GetCRORFAforAcct
                            (msano, fromdate1, todate1, tempmhcode.Substring(0, 11), temppart, TOCode);
                        
                        // Unlike the in-loop version in GenerateReport, every CR/FA row of the
                        // last group prints here, including those with a zero amount.
                        foreach (DataRow dr in dtcrorfa.Rows)
                        {
                            // Only dpcode prefixes "772" and "492" set a label; for any other
                            // prefix desc keeps the text it last held.
                            if (dr["dpcode"].ToString().Substring(0, 3) == "772")
                            {
                                desc = dr["dpcode"].ToString() + " CR";
                            }
                            else if (dr["dpcode"].ToString().Substring(0, 3) == "492")
                            {
                                desc = dr["dpcode"].ToString() + "  FA(-)";
                            }
                            // Columns are desc left-aligned in 16, then four right-aligned fields
                            // of 14. Plan and Non Plan show "0", C.R shows the amount and Total
                            // its negation; for example, an amount of 150 prints "150.00" and
                            // "-150.00".
                            strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", desc,
                                "0", "0", string.Format("{0:0.00}",
                                Convert.ToDouble(dr["amt"])), string.Format("{0:0.00}", Convert.ToDouble(dr["amt"]) * -1)));

                           
                                // A CR/FA amount raises the deduction totals and lowers the net
                                // totals at all three levels. For example, alnet 1000 with a CR
                                // row of 150 leaves alnet at 850 and aldeduction at 150.
                                alnet += Convert.ToDouble(dr["amt"]) * -1;
                                aldeduction += Convert.ToDouble(dr["amt"]);
                                mhnet += Convert.ToDouble(dr["amt"]) * -1;
                                mhdeduction += Convert.ToDouble(dr["amt"]);
                                grdeduction += Convert.ToDouble(dr["amt"]);
                                grnet += Convert.ToDouble(dr["amt"]) * -1;
                                lineCount++;
                                
                        }
                        
                        
                    }


                    // AM adjustments for the last group print after its CR/FA lines and before its
                    // Total.
                    FetchandPrintAMData(TOCode);

                    //Print Total of first part
                    if (lineCount > 60)
                    {
                        // The page is full: a rule and a page break are written, then the head
                        // lines and the title heading, which add 3 and 9 back onto the reset
                        // count. On these continuation pages the head lines come before the title
                        // block.
                        lineCount = 0.0;                      
                        strrpttext.Append("\r\n");
                        strrpttext.Append("-".PadLeft(lineLength, '-'));
                        strrpttext.Append(clsReportUtil.PageBreak());
                        ReportColumnHeading1(tempmhcode);
                        ReportColumnHeading(TOCode);                    
                    }
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    // Here the last group's Total prints even when alnet is zero. The "####.00"
                    // format drops leading zeros, so a net of 0 shows as ".00" and 0.5 as ".50".
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", " Total",
                        string.Format("{0:0.00}", alplanamt), string.Format("{0:0.00}", alnonplanamt),
                        string.Format("{0:0.00}", aldeduction), string.Format("{0:####.00}", alnet)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    // Three lines were written: the first rule, the Total line and the closing
                    // rule.
                    lineCount=lineCount+3;
                    // The al* totals are cleared so nothing carries into later output.
                    alplanamt = 0;
                    alnonplanamt = 0;
                    aldeduction = 0;
                    alnet = 0;

                  

                    if (lineCount > 60)
                    {
                        lineCount = 0.0;                      
                        strrpttext.Append("\r\n");
                        strrpttext.Append("-".PadLeft(lineLength, '-'));
                        strrpttext.Append(clsReportUtil.PageBreak());

                        ReportColumnHeading1(tempmhcode);
                        ReportColumnHeading(TOCode);                  
                    }

                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    // The label is the first four characters of the last dpcode followed by ":
                    // Total". As with the group Total above, this line prints even when mhnet is
                    // zero.
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", tempmhcode.Substring(0, 4) + ": Total",
                        string.Format("{0:0.00}", mhplanamt), string.Format("{0:0.00}", mhnonplanamt),
                        string.Format("{0:0.00}", mhdeduction), string.Format("{0:####.00}", mhnet)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    lineCount=lineCount+3;
                    // The mh* totals are cleared after their last use.
                    mhplanamt = 0;
                    mhnonplanamt = 0;
                    mhdeduction = 0;
                    mhnet = 0;

                    if (lineCount > 60)
                    {
                        lineCount = 0.0;                       
                        strrpttext.Append("\r\n");
                        strrpttext.Append("-".PadLeft(lineLength, '-'));
                        strrpttext.Append(clsReportUtil.PageBreak());

                        ReportColumnHeading1(tempmhcode);
                        ReportColumnHeading(TOCode);                    
                    }

                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));

                        // For sub-account "27D", DispRBDData prints its line and adds its amount
                        // to grnonplanamt and grnet before the grand total is formatted, so the
                        // Grand Total includes it.
                        if (msano == "27D")
                        {
                            DispRBDData(fromdate, todate,TOCode);
                        }
                        // The grand total sums every plan, non-plan, CR/FA and AM amount added
                        // during the run.
                        strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", " Grand Total",
                                   string.Format("{0:0.00}", grplanamt), string.Format("{0:0.00}", grnonplanamt),
                                   string.Format("{0:0.00}", grdeduction), string.Format("{0:####.00}", grnet)));
                        strrpttext.Append("\r\n");
                        strrpttext.Append("-".PadLeft(lineLength, '-'));

                        // Convert.ToInt64 rounds the net half to even before conversion, so
                        // 1234.50 becomes 1234 and 1235.50 becomes 1236; only the whole-number
                        // part is written in words.
                        strrpttext.Append("\r\n Rupees " + amtword.amt2Word(Convert.ToInt64(grnet)) + " only");

                        // When PAODTOFlag is false the signature line names the pay and accounts
                        // roles; when it is true it names the treasury roles.
                        if (!clsReportUtil.PAODTOFlag(TOCode))
                        {
                            strrpttext.Append("\r\n\n\nAccountant\t\tSuperintendent\t\tAPAO\t\tPay and Accounts Officer");
                        }
                        else
                        {
                            strrpttext.Append("\r\n\n\nAccountant\t\tSuperintendent\t\tAddl TO\t\tTreasury Officer");
                        }
                    // The grand totals are reset only after the total line and the words have been
                    // written.
                    grplanamt = 0;
                    grnonplanamt = 0;
                    grdeduction = 0;
                    grnet = 0;
                        strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());

                    // Replaces the snapshot taken by the cover page with the whole builder
                    // content, cover page included.
                    m_rptText = strrpttext.ToString();
                    
                    
                    
                }
            }
            catch (Exception ex)
            {
                // The original exception type is not kept; callers see ApplicationException with
                // the same message.
                throw new ApplicationException(ex.Message);
            }
          }

        //prints report colum header
        private void ReportColumnHeading(string TOCode)
        {
            
            // Title padded to 30, "\t\tPage No." right-aligned in 25, then the page number in 5.
            // pageNo++ prints the current number and then advances it.
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", m_title,
                "\t\tPage No.", pageNo++));
                   

            strrpttext.Append(string.Format("\r\n\t{0,30}", m_subtitle));

            strrpttext.Append("\r\n");

            // The office name comes from TOCode, so detailed and abstract headings for the same
            // TOCode show the same office.
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // The date strings are read by position and need at least 10 characters. Characters
            // 3–4 print first, then 0–1, then 6–9, so an input laid out as AA/BB/CCCC prints as
            // BB/AA/CCCC. "From:" is right-aligned in 45 and the from-date is padded to 15.
            m_rptcolhead += "\r\n" + "From:".PadLeft(45, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nSub. Account No.:" + msano.ToString();
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // The column titles are padded to fixed widths that line up roughly with the
            // 16/14/14/14/14 layout of the data rows.
            m_rptcolhead += string.Format("\r\n{0,-26}{1,-11}{2,-18}{3,-12}{4,-13}"
                , "Description", "Plan", "Non Plan", "C.R", "Total");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            // 9 is the share of the page that this heading counts, whatever lineCount held before.
            lineCount = lineCount + 9;
        }
        private void ReportColumnHeading1(string mhcode)
        {
            // Derived codes pad the dpcode prefixes with zeros. For "PPPPQQRRRSS…" they are
            // "PPPP00000", "PPPPQQ000" and "PPPPQQRRR". The input must have at least 11
            // characters, or Substring throws.
            string MajorHead = mhcode.Substring(0, 4) + "00000";
            string MinorHead = mhcode.Substring(0, 6) + "000";
            string SubHead = mhcode.Substring(0, 9);
            string DetailHead = mhcode.Substring(0, 11);
            // ":".PadRight(4) yields a colon and three spaces, so each line reads like "PPPP:   "
            // followed by the description looked up for the padded code.
            m_rptcolhead1 = "\r\n" + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(MajorHead);
            m_rptcolhead1 += "\r\n" + mhcode.Substring(4, 2) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(MinorHead);
            m_rptcolhead1 += "\r\n" + mhcode.Substring(6, 3) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(SubHead);
            m_rptcolhead1 += "\n";
            strrpttext.Append(m_rptcolhead1);
            // Counts the three code lines; the trailing newline after them is not counted.
            lineCount = lineCount + 3;
        }
        //generate report
        private void GenerateReport(string msano,string TOCode)
        {
            // Suppresses the page break before the first heading, because the cover page already
            // ended with one.
            bool isFirstPart = true;

            // Cleared so that the first row always prints a Part label and the CR/FA checks see no
            // previous part.
            temppart = null;
            try
            {
                foreach (DataRow dr in dtAcct.Rows)
                {
                    // A new part value prints a "Part n" label. These label lines do not add to
                    // lineCount.
                    if (dr["part"].ToString() != temppart)
                    {
                        strrpttext.Append("\r\n");
                        strrpttext.Append(string.Format("\r\n{0,-10}", "Part " + dr["part"].ToString()));
                    }
                    // On the first row (tempmhcode still null) or on a full page, the counter
                    // resets and the title heading prints, followed by the head lines for this
                    // row's dpcode.
                    if (tempmhcode == null || lineCount > 60)
                    {
                      
                        lineCount = 0;
                        if(!isFirstPart)
                        { 
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        isFirstPart = false;
                        ReportColumnHeading(TOCode); //call headers
                        ReportColumnHeading1(dr["dpcode"].ToString());
                    }

                    if (tempmhcode != null)
                    {
                      
                        if (lineCount > 60)
                        {
                            lineCount = 0;
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading1(dr["dpcode"].ToString());
                            ReportColumnHeading(TOCode);
                           
                        }

                        // A group ends when either dpcodealpha or the first nine dpcode characters
                        // change. Everything inside closes the previous group, using tempmhcode
                        // and temppart, which still describe the last row of that group.
                        if (dr["dpcodealpha"].ToString() != tempmhcodealpha || dr["dpcode"].ToString().Substring(0, 9) != tempmhcode.Substring(0, 9))
                        {
                            // temppart is the previous row's part, so CR/FA rows belong to the
                            // group being closed and are fetched only for parts "1" and "2".
                            if (temppart.ToString() == "1" || temppart.ToString() == "2")
                            {
                                dtcrorfa = objAcctDB.GetCRORFAforAcct
                              (msano, fromdate1, todate1, tempmhcode.Substring(0, 11).ToUpper(), temppart, TOCode);

                                foreach (DataRow dr1 in dtcrorfa.Rows)
                                {
                                    if (dr1["dpcode"].ToString().Substring(0, 3) == "772")
                                    {
                                        desc = dr1["dpcode"].ToString() + " CR";
                                    }
                                    else if (dr1["dpcode"].ToString().Substring(0, 3) == "492")
                                    {
                                        desc = dr1["dpcode"].ToString() + "  FA(-)";
                                    }

                                    // Zero-amount CR/FA rows are not printed, but they still add a
                                    // line to lineCount; their zero amount leaves every total
                                    // unchanged.
                                    if (Convert.ToDouble(dr1["amt"]) != 0.0)
                                    {
                                        strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", desc,
                                            "0", "0", string.Format("{0:0.00}",
                                            Convert.ToDouble(dr1["amt"])), string.Format("{0:0.00}", Convert.ToDouble(dr1["amt"]) * -1)));

                                    }

                                    // Same sign rule as for the last group: deductions rise and
                                    // net falls at every level by the row's amount.
                                    alnet += Convert.ToDouble(dr1["amt"]) * -1;
                                    aldeduction += Convert.ToDouble(dr1["amt"]);
                                    mhnet += Convert.ToDouble(dr1["amt"]) * -1;
                                    mhdeduction += Convert.ToDouble(dr1["amt"]);
                                    grdeduction += Convert.ToDouble(dr1["amt"]);
                                    grnet += Convert.ToDouble(dr1["amt"]) * -1;
                                    lineCount++;
                                }
                            }
                            // AM rows for the closing group print here, after its CR/FA lines and
                            // before its Total.
                            FetchandPrintAMData(TOCode);

                            // A group whose net comes to exactly zero prints no Total line,
                            // although its totals are still cleared below.
                            if (alnet != 0)
                            {
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", " Total", string.Format("{0:0.00}", alplanamt), string.Format("{0:0.00}", alnonplanamt), string.Format("{0:0.00}", aldeduction), string.Format("{0:####.00}", alnet)));
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                lineCount = lineCount + 3;
                            }

                            alplanamt = 0;
                            alnonplanamt = 0;
                            aldeduction = 0;
                            alnet = 0;

                        }
                    }

                    if (tempmhcode != null)
                    {
                        if (lineCount > 60)
                        {
                            // Output from closing the group may fill the page, so a break can come
                            // here. The head lines are printed for the previous row's code, then
                            // the title heading.
                            lineCount = 0;
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading1(tempmhcode);
                            ReportColumnHeading(TOCode);                         
                         
                        }

                        // A change in the first four characters closes the mh* level. For example,
                        // moving from a dpcode starting "PPPP" to one starting "QQQQ" prints
                        // "PPPP: Total", but only if mhnet is nonzero, and then clears the mh*
                        // totals.
                        if (dr["dpcode"].ToString().Substring(0, 4) != tempmhcode4digit)
                        {
                            if (mhnet!=0)
                            { 
                              strrpttext.Append("\r\n");
                              strrpttext.Append("-".PadLeft(lineLength, '-'));
                              strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}",
                              tempmhcode4digit.ToString().Substring(0, 4) + ": Total",
                              string.Format("{0:0.00}", mhplanamt), string.Format("{0:0.00}", mhnonplanamt), string.Format("{0:0.00}", mhdeduction), string.Format("{0:####.00}", mhnet)));
                              strrpttext.Append("\r\n");
                              strrpttext.Append("-".PadLeft(lineLength, '-'));
                              lineCount = lineCount + 3;
                            }
							
                            mhplanamt = 0;
                            mhnonplanamt = 0;
                            mhdeduction = 0;
                            mhnet = 0;
                        }
                        // When the first nine characters change, the head lines for the new code
                        // are printed. The first row already got its head lines in the
                        // opening-heading step.
                        if (dr["dpcode"].ToString().Substring(0, 9) != tempmhcode.Substring(0, 9))
                        {
                            ReportColumnHeading1(dr["dpcode"].ToString());
                        }
                    }
                    // On the first row tempmhcodealpha is null, so the left test is already true
                    // and the short-circuit || never calls Substring on the null tempmhcode. At
                    // each group start the line shows dpcodealpha and the subheading for the first
                    // 11 characters.
                    if (dr["dpcodealpha"].ToString() != tempmhcodealpha || dr["dpcode"].ToString().Substring(0, 9) != tempmhcode.Substring(0, 9))
                    {
                        strrpttext.Append("\r\n");

                          strrpttext.Append(dr["dpcodealpha"].ToString() + " " + clsReportUtil.GetmBudSubheading(dr["dpcode"].ToString().Substring(0,11)));

                      
                        lineCount++;
                    }
                    // Sub-accounts "27B" and "27E" describe rows from the full dpcode. All others
                    // use the first three characters of dpcode12to15 together with nature, which
                    // must therefore have at least three characters.
                    if (msano == "27B" || msano ==  "27E")
                    {
                        desc = dr["dpcode12to15"].ToString() + " "
                                 + clsReportUtil.GetRefPenDescription(dr["dpcode"].ToString());
                    }
                    else
                    { 
                        desc = dr["dpcode12to15"].ToString() + " "
                                  + clsReportUtil.GetPayBreakupdescription(dr["dpcode12to15"].ToString().Substring(0, 3), dr["nature"].ToString());
                    }
                    // Rows with nature "C" print no amount line and add nothing to any total, but
                    // they still update the trackers and count a line.
                    if (dr["nature"].ToString() != "C")
                    {
                        // The character at index 9 of dpcode chooses the column: one that sorts
                        // before "J", such as "C", goes to Non Plan, and "J" or later, such as
                        // "M", goes to Plan.
                        if (dr["dpcode"].ToString().Substring(9, 1).CompareTo("J") < 0)
                        {
                            amt1 = Convert.ToDouble(dr["amt"]);
                            amt = 0;
                        }
                        else
                        {
                            amt = Convert.ToDouble(dr["amt"]);
                            amt1 = 0;
                        }
                        // A row whose amount is zero prints nothing but still counts a line below.
                        if (amt != 0 || amt1 != 0)
                        { 
                          // The Total column is amt + amt1. Only one of them is nonzero, so it
                          // repeats the row's amount.
                          strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}",
                            desc, string.Format("{0:0.00}", amt),
                            string.Format("{0:0.00}", amt1), string.Format("{0:0.00}", amt2),
                            string.Format("{0:0.00}", amt + amt1)));
                        }
                        // The same amount is added at all three levels so that group, prefix and
                        // grand totals stay consistent.
                        alplanamt += amt;
                        alnonplanamt += amt1;
                        alnet = alnet + amt + amt1;

                        mhplanamt += amt;
                        mhnonplanamt += amt1;
                        mhnet = mhnet + amt + amt1;

                        //storing gr total
                        grplanamt += amt;
                        grnonplanamt += amt1;
                        grnet = grnet + amt + amt1;
                    }
                    // The trackers are updated last, so the next row is compared against this one.
                    tempmhcodealpha = dr["dpcodealpha"].ToString();
                    tempmhcode4digit = dr["dpcode"].ToString().Substring(0, 4);
                    tempmhcode = dr["dpcode"].ToString();

                    temppart = dr["part"].ToString();
                    // One line is counted for every row processed, whether or not a line was
                    // written.
                    lineCount++;

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //prints report colum header
        private void ReportColumnHeading2(string part, string TOCode)
        {
            
            // The combined label is longer than 15 characters, and string.Format padding never
            // truncates, so it prints in full and pushes the page number right.
            strrpttext.Append(string.Format("\r\n{0,-15}{1,25}{2,5}", "SUB ACCOUNT NO:" + msano.ToString() + "\tABSTRACT",
                "\t\tPage No.", pageNo++));


            strrpttext.Append(string.Format("\r\n\t{0,30}", m_subtitle));

            strrpttext.Append("\r\n");

            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolhead += "\r\n" + "From:".PadLeft(45, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // Only four columns are shown: the abstract has no C.R column, because deductions are
            // netted into Plan and Non Plan.
            m_rptcolhead += string.Format("\r\n{0,-26}{1,-11}{2,-18}{3,-13}"
                , "MH Description", "Plan", "Non Plan", "Total");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            // Counts 9 lines for this heading, the same as the detailed heading.
            lineCount = lineCount + 9;
        }
        //generate abstract report
        public void GenerateAbstractAcctReport(string sano, string fromdate, string todate, string office, string paosto,string TOCode)
        {

            fromdate1 = fromdate;
            todate1 = todate;
            msano = sano;
            // The page number, every total and every tracker are reset so that this run starts
            // with no groups and on page 1.
            pageNo = 1;
            aldeduction = 0; alnet = 0;
            alnonplanamt = 0; alplanamt = 0;
            mhdeduction = 0; mhplanamt = 0;
            mhnonplanamt = 0;  mhnet = 0;
            grnet = 0;   grdeduction = 0;
            grplanamt = 0;  grnonplanamt = 0;

            // With the trackers null, the first row of part 1 is treated as the start of a new
            // group and triggers the abstract heading.
            tempmhcode = null;
            tempmhcode4digit = null;
            tempmhcodealpha = null;
            temppart = null;
            try
            { 
                
                dtAcct = objAcctDB.GetDataforAcct(msano, fromdate, todate, TOCode);
                                   
                   // With no rows, only the nil cover page is written, labelled "Plan /Nonplan
                   // Report".
                   if (dtAcct.Rows.Count == 0)
                       GenerateNilreport(msano, fromdate, todate, office, paosto, "Plan /Nonplan Report");
                else
                { 
                // Only part "1" rows are processed. As in the detailed report, the last group is
                // still open afterwards and is closed below.
                GenerateAbstractReport("1", TOCode);//prints 1st part
                    
                // temppart stays null when part 1 had no rows, and then the CR/FA fetch is
                // skipped.
                if (temppart != null)
                {
                    if (temppart.ToString() == "1")
                    {
                        dtcrorfa = objAcctDB.GetCRORFAforAcct
                  (msano, fromdate1, todate1, tempmhcode.Substring(0, 11), temppart, TOCode);
                        
                    foreach (DataRow dr in dtcrorfa.Rows)
                    {
                        if (dr["dpcode"].ToString() == "772")
                        {
                            desc = "0772 CR";
                        }
                        else if (dr["dpcode"].ToString() == "492")
                        {
                            desc = "0492 FA(-)";
                        }
                        
                        else if (dr["dpcode"].ToString() == "773")
                        {
                            desc = "0773 OR";
                        }
                        // The plan/non-plan split uses index 9 of the group's own code
                        // (tempmhcode), not of the CR/FA row. For example, a group code with "C"
                        // there puts each CR amount into the npl deduction totals.
                        if (tempmhcode.Substring(9, 1).CompareTo("J") < 0)
                        {
                            alnpldeduction += Convert.ToDouble(dr["amt"]);
                            mhnpldeduction += Convert.ToDouble(dr["amt"]);
                            grnpldeduction += Convert.ToDouble(dr["amt"]);
                        }
                        else
                        {
                            alpldeduction += Convert.ToDouble(dr["amt"]);
                            mhpldeduction += Convert.ToDouble(dr["amt"]);
                            grpldeduction += Convert.ToDouble(dr["amt"]);
                        }
                            // Net falls by each CR/FA amount, just as in the detailed report.
                            alnet += Convert.ToDouble(dr["amt"]) * -1;
                            mhnet += Convert.ToDouble(dr["amt"]) * -1;
                            grnet += Convert.ToDouble(dr["amt"]) * -1;
                        
                    }
                    }
                }
                // AM adjustments for the last part-1 group are added to the totals without
                // printing any lines.
                if (tempmhcode != null)
                    FetchandPrintAMDataAbstract(TOCode);


              
                
                //Print  Total of first part
                if (lineCount > 60)
                {
                    // This page break is followed only by the abstract heading; the abstract has
                    // no head lines.
                    lineCount = 0.0;                   
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading2(temppart, TOCode);
                }
                 // Deductions are taken from the matching column before printing. For example,
                 // alnonplanamt 500 with 100 of npl deduction prints 400; alnet is also 400, since
                 // the deduction was already subtracted from it.
                 alnonplanamt -= alnpldeduction;
                 alnpldeduction = 0;
                 alplanamt -= alpldeduction;
                 alpldeduction = 0;
                // The row shows the serial number and the first 11 dpcode characters, then Plan
                // and Non Plan in 14 columns each and net in 16. It prints only when the net is
                // nonzero.
                if (alnet != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}",
                        slno++ + "  " + tempmhcode.Substring(0, 11),
                        string.Format("{0:0.00}", alplanamt), string.Format("{0:0.00}", alnonplanamt),
                       string.Format("{0:####.00}", alnet)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    lineCount = lineCount + 2;
                }
                alplanamt = 0;
                alnonplanamt = 0;
                aldeduction = 0;
                alnet = 0;

                if (lineCount > 60)
                {
                    lineCount = 0.0;                   
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading2(temppart, TOCode);
                }
                // The same deduction netting is applied to the mh* level before its total prints.
                mhnonplanamt -= mhnpldeduction;
                mhplanamt -= mhpldeduction;
                mhnpldeduction = 0;
                mhpldeduction = 0;
                if (mhnet != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}",
                    tempmhcode.Substring(0, 4) + ": Total",
                    string.Format("{0:0.00}", mhplanamt), string.Format("{0:0.00}", mhnonplanamt),
                      string.Format("{0:####.00}", mhnet)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    lineCount = lineCount + 2;
                }
                
                mhplanamt = 0;
                mhnonplanamt = 0;
                mhdeduction = 0;
                mhnet = 0;

                // Clearing these makes part 2 start a new group, with a fresh "PART" label and a
                // fresh abstract heading that resets lineCount.
                tempmhcode = null;  temppart = null;
                
                // Only part "2" rows are processed, and its last group is closed below in the same
                // way as for part 1.
                GenerateAbstractReport("2", TOCode);//prints 2st part
                if (temppart != null)
                {
                    if (temppart.ToString() == "2")
                    {
                        dtcrorfa = objAcctDB.GetCRORFAforAcct
                  (msano, fromdate1, todate1, tempmhcode.Substring(0, 11), temppart, TOCode);

                     foreach (DataRow dr in dtcrorfa.Rows)
                        {
                            if (dr["dpcode"].ToString() == "772")
                            {
                                desc = "0772 CR";
                            }
                            else if (dr["dpcode"].ToString() == "492")
                            {
                                desc = "0492 FA(-)";
                            }
                        
                            else if (dr["dpcode"].ToString() == "773")
                            {
                                desc = "0773 OR";
                            }
                            // As for part 1, the side is taken from the group's code at index 9.
                            if (tempmhcode.Substring(9, 1).CompareTo("J") < 0)
                            { 
                                alnpldeduction += Convert.ToDouble(dr["amt"]);
                                mhnpldeduction += Convert.ToDouble(dr["amt"]);
                                grnpldeduction += Convert.ToDouble(dr["amt"]);
                            }
                            else
                            {
                                alpldeduction += Convert.ToDouble(dr["amt"]);
                                mhpldeduction += Convert.ToDouble(dr["amt"]);
                                grpldeduction += Convert.ToDouble(dr["amt"]);
                            }
                            alnet += Convert.ToDouble(dr["amt"]) * -1;                   
                            mhnet += Convert.ToDouble(dr["amt"]) * -1;
                            grnet += Convert.ToDouble(dr["amt"]) * -1;
                            
                        }
                    }
                }
                // AM adjustments for the last part-2 group are added; nothing is printed.
                if (tempmhcode != null)
                    FetchandPrintAMDataAbstract(TOCode);
                // Netting for the final part-2 row, mirroring the part-1 close above.
                alnonplanamt -= alnpldeduction;
                alnpldeduction = 0;
                alplanamt -= alpldeduction;
                alpldeduction = 0;
                if (alnet != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}", 
                       slno++ + "  " + tempmhcode.Substring(0, 11),
                        string.Format("{0:0.00}", alplanamt), string.Format("{0:0.00}", alnonplanamt),
                    string.Format("{0:####.00}", alnet)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    lineCount = lineCount + 2;
                }
                alplanamt = 0;
                alnonplanamt = 0;
                aldeduction = 0;
                alnet = 0;

                if (lineCount > 60)
                {
                    lineCount = 0.0;                   
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading2(temppart, TOCode);
                }
                // The mh* total for the final prefix of part 2 is netted and printed here.
                mhnonplanamt -= mhnpldeduction;
                mhplanamt -= mhpldeduction;
                mhnpldeduction = 0;
                mhpldeduction = 0;
                if (mhnet != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}",
                    tempmhcode.Substring(0, 4) + ": Total",
                    string.Format("{0:0.00}", mhplanamt), string.Format("{0:0.00}", mhnonplanamt),
                      string.Format("{0:####.00}", mhnet)));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    lineCount = lineCount + 2;
                }
                mhplanamt = 0;
                mhnonplanamt = 0;
                mhdeduction = 0;
                mhnet = 0;
                   
                //Print grand total
                if (lineCount > 60)
                {
                    lineCount = 0.0;                   
                    strrpttext.Append("\r\n");
                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeading2(temppart, TOCode);
                }
                // For sub-account "27D", the RBD amount is added to grnonplanamt and grnet before
                // the grand total is netted and printed.
                if (msano == "27D")
                {
                DispRBDData(fromdate, todate,TOCode);
                }
                // The grand plan and non-plan totals lose their accumulated CR/FA deductions, as
                // the group and prefix levels did.
                grnonplanamt -= grnpldeduction;
                grplanamt -= grpldeduction;
                grnpldeduction = 0;
                grpldeduction = 0;
                // If the grand net is exactly zero, no grand total, amount in words or signature
                // line is written.
                if (grnet != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}", " Grand Total",
                                string.Format("{0:0.00}", grplanamt), string.Format("{0:0.00}", grnonplanamt),
                       string.Format("{0:####.00}", grnet)));
                     strrpttext.Append("\r\n");
                     strrpttext.Append("-".PadLeft(lineLength, '-'));

                    strrpttext.Append("\r\n Rupees " + amtword.amt2Word(Convert.ToInt64(grnet)) + " only");
                    // A true flag selects the treasury signature roles, matching the detailed
                    // report's choice for the same TOCode.
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        strrpttext.Append("\r\n\n\n\nAccountant\tSuperintendent\tAdditional TO \tTreasury Officer");
                    }
                    else
                    {
                        strrpttext.Append("\r\n\n\n\nAccountant\tSuperintendent\tAsst. PAO\tPay and Accts. Officer");
                    }
                }

                // The deduction splits are cleared along with the grand totals.
                grplanamt = 0;
                grnonplanamt = 0;
                grdeduction = 0;
                grnet = 0;
                grnpldeduction = 0;
                grpldeduction = 0;

                // A final page break closes the abstract before the snapshot is taken.
                strrpttext.Append(clsReportUtil.PageBreak());
                 m_rptText = strrpttext.ToString();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        private void DispRBDData(string fromdate, string todate,string TOCode)
        {
            double payval = 0.00; double recval = 0.00;
            // A new data object is created on every call.
            objrptCR = new clsSPFrptDB();
            dtrptpart2 = objrptCR.GetRBDRecords(fromdate, todate, TOCode);
            // When no rows come back, nothing prints and the totals are unchanged.
            if (dtrptpart2.Rows.Count > 0)
            {
                foreach (DataRow dr in dtrptpart2.Rows)
                {
                    payval = Convert.ToDouble(dr["paynet"].ToString());
                    recval = Convert.ToDouble(dr["Recnet"].ToString());
                    
                }

                // The result is always the absolute difference. For example, paynet 300 and Recnet
                // 500 give 200, and paynet 500 and Recnet 300 also give 200.
                if (recval > payval)
                {
                    tot = recval - payval;
                }
                else
                {
                    tot = payval - recval;
                }

                // The amount goes only into the grand non-plan and net totals; the al* and mh*
                // levels are untouched.
                grnonplanamt += tot;
                grnet += tot;
                // These rules start with a tab before the 80 dashes, so they are indented more
                // than the other rules.
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(string.Format("\r\n\t{0,-25}{1,-15}", "Total(8675)RBD", string.Format("{0:####.00}", tot)));
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                // Adds three lines to the count: two rules and the total line.
                lineCount++;
                lineCount++;
                lineCount++;
            }
        }
        //generate report abstract
        private void GenerateAbstractReport(string part, string TOCode)
        {
            try
            {
                foreach (DataRow dr in dtAcct.Rows)
                {
                    // Rows of other parts are skipped completely and do not affect the trackers.
                    if (dr["part"].ToString() == part)
                    {
                        // Entering the requested part prints a "PART n" label and counts one line.
                        if (temppart != part)
                        {
                             strrpttext.Append("\r\n");
                             strrpttext.Append("PART " + dr["part"].ToString());
                             lineCount++;
                        }
                        // On the first row of the part, the counter resets and the abstract
                        // heading prints.
                        if (tempmhcode == null)
                        {
                            lineCount = 0;                            
                            ReportColumnHeading2(dr["part"].ToString(), TOCode);
                        }

                        if (tempmhcode != null)
                        {
                            if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeading2(dr["part"].ToString(), TOCode);

                            }

                            // Same group boundary as the detailed report: a change in dpcodealpha
                            // or in the first nine dpcode characters closes the previous group.
                            if (dr["dpcodealpha"].ToString() != tempmhcodealpha || dr["dpcode"].ToString().Substring(0, 9) != tempmhcode.Substring(0, 9))
                            {
                                

                                if (temppart.ToString() == "1" || temppart.ToString() == "2")
                                {
                                    dtcrorfa = objAcctDB.GetCRORFAforAcct
                                  (msano, fromdate1, todate1, tempmhcode.Substring(0, 11).ToUpper(), temppart, TOCode);

                                    foreach (DataRow dr1 in dtcrorfa.Rows)
                                    {
                                        if (dr1["dpcode"].ToString() == "772")
                                        {
                                            desc = "0772 CR";
                                        }
                                        else if (dr1["dpcode"].ToString() == "492")
                                        {
                                            desc = "0492 FA(-)";
                                        }
                                     else if (dr1["dpcode"].ToString() == "773")
                                        {
                                            desc = "0773 OR";
                                        }
                                        // The split uses index 9 of the closing group's code, so
                                        // all CR/FA amounts for that group fall on one side.
                                        if (tempmhcode.Substring(9, 1).CompareTo("J") < 0)
                                        {
                                            alnpldeduction += Convert.ToDouble(dr1["amt"]);
                                            mhnpldeduction += Convert.ToDouble(dr1["amt"]);
                                            grnpldeduction += Convert.ToDouble(dr1["amt"]);
                                        }
                                        else
                                        {
                                            alpldeduction += Convert.ToDouble(dr1["amt"]);
                                            mhpldeduction += Convert.ToDouble(dr1["amt"]);
                                            grpldeduction += Convert.ToDouble(dr1["amt"]);
                                        }
                                        alnet += Convert.ToDouble(dr1["amt"]) * -1;
                                        
                                            mhnet += Convert.ToDouble(dr1["amt"]) * -1;
                                        
                                        grnet += Convert.ToDouble(dr1["amt"]) * -1;
                                        
                                    }
                                }

                                // AM adjustments for the closing group are added before the plan
                                // and non-plan columns are netted.
                                FetchandPrintAMDataAbstract(TOCode);
                                // Deductions are subtracted here and their accumulators cleared,
                                // so each group's row shows plan and non-plan after CR/FA.
                                alnonplanamt -= alnpldeduction;
                                alnpldeduction = 0;
                                alplanamt -= alpldeduction;
                                alpldeduction = 0;
                                // This label prints only for that code pattern combined with
                                // sub-account "04"; it does not change any total.
                                if (tempmhcode.Substring(6, 5) == "102AA" && msano == "04")
                                {
                                    strrpttext.Append(string.Format("\r\n{0,-16}", "STAMP DISCOUNT"));
                                }
                                // Zero-net groups are not numbered and not printed.
                                if (alnet != 0)
                                {
                                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}", 
                                         slno++ + "  " +tempmhcode.Substring(0, 11),
                                        string.Format("{0:0.00}", alplanamt), string.Format("{0:0.00}", alnonplanamt),
                                        string.Format("{0:####.00}", alnet)));
                                }
                                if (dr["part"].ToString() != temppart)
                                {
                                    mhnonplanamt -= mhnpldeduction;
                                    mhplanamt -= mhpldeduction;
                                    mhnpldeduction = 0;
                                    mhpldeduction = 0;
                                    if (mhnet != 0)
                                    {
                                        strrpttext.Append("\r\n");
                                        strrpttext.Append("-".PadLeft(lineLength, '-'));
                                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}",
                                        tempmhcode.Substring(0, 4) + ": Total   ",
                                        string.Format("{0:0.00}", mhplanamt), string.Format("{0:0.00}", mhnonplanamt),
                                          string.Format("{0:####.00}", mhnet)));
                                        strrpttext.Append("\r\n");
                                        strrpttext.Append("-".PadLeft(lineLength, '-'));
                                        lineCount = lineCount + 2;
                                    }
                                    mhplanamt = 0;
                                    mhnonplanamt = 0;
                                    mhdeduction = 0;
                                    mhnet = 0;
                                    
                                    
                                    mhpldeduction = 0;
                                    mhnpldeduction = 0;
                                    
                                }



                                // One line is counted for the group row, whether or not it was
                                // printed.
                                lineCount++;
                                alplanamt = 0;
                                alnonplanamt = 0;
                                alpldeduction = 0;
                                alnpldeduction = 0;
                                alnet = 0;
                            }
                        }

                        if (tempmhcode != null)
                        {
                            if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeading2(dr["part"].ToString(), TOCode);
                            }                            
                                
                            
                            // A change in the first four characters nets and prints the mh* total
                            // for the old prefix, if it is nonzero, and then clears that level.
                            if (dr["dpcode"].ToString().Substring(0, 4) != tempmhcode4digit)
                            {
                                mhnonplanamt -= mhnpldeduction;
                                mhplanamt -= mhpldeduction;
                                mhnpldeduction = 0;
                                mhpldeduction = 0;
                                if (mhnet != 0)
                                {
                                    strrpttext.Append("\r\n");
                                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                                    strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,16}",
                                    tempmhcode4digit.ToString().Substring(0, 4) + ": Total",
                                    string.Format("{0:0.00}", mhplanamt), string.Format("{0:0.00}", mhnonplanamt),
                                      string.Format("{0:####.00}", mhnet)));
                                    strrpttext.Append("\r\n");
                                    strrpttext.Append("-".PadLeft(lineLength, '-'));
                                    // The mh* total here counts 3 lines, while the end-of-part
                                    // totals in GenerateAbstractAcctReport count 2.
                                    lineCount = lineCount + 3;
                                }
                                mhplanamt = 0;
                                mhnonplanamt = 0;
                                mhpldeduction = 0;
                                mhnpldeduction = 0;
                                mhnet = 0;
                            }
                        }
                        // Rows with nature "C" add nothing; the abstract prints no per-row lines
                        // at all, only group rows and totals.
                        if (dr["nature"].ToString() != "C")
                        {
                            // Index 9 of the row's own dpcode chooses Plan or Non Plan, with the
                            // same rule as the detailed report.
                            if (dr["dpcode"].ToString().Substring(9, 1).CompareTo("J") < 0)
                            {
                                amt1 = Convert.ToDouble(dr["amt"]);
                                amt = 0;
                            }
                            else
                            {
                                amt = Convert.ToDouble(dr["amt"]);
                                amt1 = 0;
                            }

                            alplanamt += amt;
                            alnonplanamt += amt1;
                            alnet = alnet + amt + amt1;

                            mhplanamt += amt;
                            mhnonplanamt += amt1;
                            mhnet = mhnet + amt + amt1;

                            //storing gr total
                            grplanamt += amt;
                            grnonplanamt += amt1;
                            grnet = grnet + amt + amt1;
                        }
                        // The trackers are updated only for rows of the requested part, so after
                        // the loop they describe that part's last row.
                        tempmhcodealpha = dr["dpcodealpha"].ToString();
                        tempmhcode4digit = dr["dpcode"].ToString().Substring(0, 4);
                        tempmhcode = dr["dpcode"].ToString();
                        temppart = dr["part"].ToString();

                    }

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        private void FetchandPrintAMData(string TOCode)
        {
            // AM rows are fetched for the group being closed, using the uppercased first 11
            // characters of the previous row's dpcode.
            dtAcct1 = objAcctDB.GetAMDataforAcctfromP1P2P3P4(msano, fromdate1, todate1, tempmhcode.Substring(0, 11).ToUpper(), TOCode);
            
                    foreach (DataRow dr in dtAcct1.Rows)
                    {
                        // A label prints whenever the sign differs from the previous AM row's
                        // sign, so a run of rows with the same sign shares one label.
                        if (dr["amsign"].ToString() != mamsign)
                        {
                            if (dr["amsign"].ToString() == "+")
                            {
                                strrpttext.Append("\r\n\t\t\tADD AM");
                            }
                            else
                            {
                                strrpttext.Append("\r\n\t\t\tDeduct AM");
                            }
                            lineCount++;
                        }



                        // Uses characters 11–14 of dpcode together with its first three
                        // characters, so dpcode must have at least 15 characters here.
                        desc = dr["dpcode"].ToString().Substring(11, 4) + " " + clsReportUtil.GetPayBreakupdescription(dr["dpcode"].ToString().Substring(0, 3), dr["nature"].ToString());
                        // Below "J" the amount goes to non-plan, and "J" or above goes to plan.
                        // Convert.ToInt64 rounds the amount to a whole number.
                        if (dr["dpcode"].ToString().Substring(9, 1).CompareTo("J") < 0)
                        {
                            amt4 = Convert.ToInt64(dr["amt"]);
                            amt3 = 0;
                        }
                        else
                        {
                            amt3 = Convert.ToInt64(dr["amt"]);
                            amt4 = 0;

                        }
                        // The C.R column is left blank for AM rows; Total is the whole-number
                        // amount on whichever side it fell.
                        strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", desc,
                           string.Format("{0:0.00}", amt3), string.Format("{0:0.00}", amt4),
                           "", string.Format("{0:0.00}", amt3 + amt4)));

                        // A "+" row adds to plan, non-plan and net at all levels. Any other sign
                        // subtracts, so an amount of 200 with "-" lowers alnet by 200.
                        if (dr["amsign"].ToString() == "+")
                        {
                            alplanamt += amt3;
                            alnonplanamt += amt4;
                            alnet = alnet + amt3 + amt4;
                            
                            mhplanamt += amt3;
                            mhnonplanamt += amt4;
                            mhnet = mhnet + amt3 + amt4; 
                            //storing gr total
                            grplanamt += amt3;
                            grnonplanamt += amt4;
                            grnet = grnet + amt3 + amt4;
                            mamsign = dr["amsign"].ToString();
                        }
                        else
                        {
                            alplanamt -= amt3;
                            alnonplanamt -= amt4;
                            alnet = alnet - amt3 - amt4;
                            mhplanamt -= amt3;
                            mhnonplanamt -= amt4;
                            mhnet = mhnet - amt3 - amt4;
                            //storing gr total
                            grplanamt -= amt3;
                            grnonplanamt -= amt4;
                            grnet = grnet - amt3 - amt4;
                            mamsign = dr["amsign"].ToString();
                        }
                        lineCount++;

                    }
                    // Clearing the sign forces a label before the first row of the CR/FA AM
                    // section.
                    mamsign = "";
                    dtcrorfa1 = objAcctDB.GetAMCRORFAforAcctfromp1p2p3p4
                              (msano, fromdate1, todate1, tempmhcode.Substring(0, 11).ToUpper(), TOCode);

            // These rows are added to the totals under the sign rule below.
            foreach (DataRow dr in dtcrorfa1.Rows)
            {
                if (dr["amsign"].ToString() != mamsign)
                {
                    if (dr["amsign"].ToString() == "+")
                    {
                        strrpttext.Append("\r\n\t\t\tADD AM");
                    }
                    else
                    {
                        strrpttext.Append("\r\n\t\t\tDeduct AM");
                    }
                }

                if (dr["dpcode"].ToString().Substring(0, 3) == "772")
                {
                    desc = dr["dpcode"].ToString() + " CR";
                }
                else if (dr["dpcode"].ToString().Substring(0, 3) == "492")
                {
                    desc = dr["dpcode"].ToString() + "  FA(-)";
                }
                // Convert.ToInt32 rounds the amount half to even. C.R shows it and Total its
                // negation, whatever the row's sign.
                strrpttext.Append(string.Format("\r\n{0,-16}{1,14}{2,14}{3,14}{4,14}", desc,
                    "0", "0", string.Format("{0:0.00}",
                    Convert.ToInt32(dr["amt"])), string.Format("{0:0.00}", Convert.ToInt32(dr["amt"]) * -1)));

                // A "-" row adds its amount to both net and deduction; any other sign subtracts it
                // from both. For example, 40 with "+" lowers alnet and aldeduction by 40.
                if (dr["amsign"].ToString() == "-")
                {
                    alnet += Convert.ToInt32(dr["amt"]);
                        aldeduction += Convert.ToInt32(dr["amt"]);
                        mhnet += Convert.ToInt32(dr["amt"]);
                        mhdeduction += Convert.ToInt32(dr["amt"]);
                        grdeduction += Convert.ToInt32(dr["amt"]);
                        grnet += Convert.ToInt32(dr["amt"]);
                        mamsign = dr["amsign"].ToString();
                }
                else
                {
                    alnet += Convert.ToInt32(dr["amt"])*-1;
                        aldeduction += Convert.ToInt32(dr["amt"])*-1;
                        mhnet += Convert.ToInt32(dr["amt"])*-1;
                        mhdeduction += Convert.ToInt32(dr["amt"])*-1;
                        grdeduction += Convert.ToInt32(dr["amt"])*-1;
                        grnet += Convert.ToInt32(dr["amt"])*-1;
                        mamsign = dr["amsign"].ToString();
                }
                // The count includes the amount line but not the sign label printed above it.
                lineCount++;
            }
        }
        private void FetchandPrintAMDataAbstract(string TOCode)
        {
            // Same query as the printing version, for the group being closed.
            dtAcct1 = objAcctDB.GetAMDataforAcctfromP1P2P3P4(msano, fromdate1, todate1, tempmhcode.Substring(0, 11).ToUpper(), TOCode);
            // When the group has no AM rows, the CR/FA AM query below is not run either.
            if (dtAcct1.Rows.Count != 0)
            {
                foreach (DataRow dr in dtAcct1.Rows)
                {
                    // As in the printing version, a head character below "J" gives non-plan,
                    // and "J" or above gives plan.
                    if (dr["dpcode"].ToString().Substring(9, 1).CompareTo("J") < 0)
                    {
                        amt4 = Convert.ToInt64(dr["amt"]);
                        amt3 = 0;
                    }
                    else
                    {
                        amt3 = Convert.ToInt64(dr["amt"]);
                        amt4 = 0;
                    }
                    // Same sign rule as FetchandPrintAMData: "+" adds, anything else subtracts, at
                    // all three levels.
                    if (dr["amsign"].ToString() == "+")
                    {
                        alplanamt += amt3;
                        alnonplanamt += amt4;
                        alnet = alnet + amt3 + amt4;
                        
                        mhplanamt += amt3;
                        mhnonplanamt += amt4;
                        mhnet = mhnet + amt3 + amt4;

                        //storing gr total
                        grplanamt += amt3;
                        grnonplanamt += amt4;
                        grnet = grnet + amt3 + amt4;

                        mamsign = dr["amsign"].ToString();
                    }
                    else
                    {
                        alplanamt -= amt3;
                        alnonplanamt -= amt4;
                        alnet = alnet - amt3 - amt4;
                        mhplanamt -= amt3;
                        mhnonplanamt -= amt4;
                        mhnet = mhnet - amt3 - amt4;
                        //storing gr total
                        grplanamt -= amt3;
                        grnonplanamt -= amt4;
                        grnet = grnet - amt3 - amt4;
                        mamsign = dr["amsign"].ToString();
                    }


                }
                // The CR/FA AM amounts go into the aldeduction, mhdeduction and grdeduction
                // totals, which the abstract never prints; only the net totals reach its rows.
                dtcrorfa1 = objAcctDB.GetAMCRORFAforAcctfromp1p2p3p4
                              (msano, fromdate1, todate1, tempmhcode.Substring(0, 11).ToUpper(), TOCode);
                foreach (DataRow dr in dtcrorfa1.Rows)
                {
                    // "-" adds to net and deduction; any other sign subtracts from both, as in the
                    // printing version.
                    if (dr["amsign"].ToString() == "-")
                    {
                        alnet += Convert.ToInt32(dr["amt"]);
                        aldeduction += Convert.ToInt32(dr["amt"]);
                        mhnet += Convert.ToInt32(dr["amt"]);
                        mhdeduction += Convert.ToInt32(dr["amt"]);
                        grdeduction += Convert.ToInt32(dr["amt"]);
                        grnet += Convert.ToInt32(dr["amt"]);
                        mamsign = dr["amsign"].ToString();
                    }
                    else
                    {
                        alnet += Convert.ToInt32(dr["amt"])*-1;
                        aldeduction += Convert.ToInt32(dr["amt"])*-1;
                        mhnet += Convert.ToInt32(dr["amt"])*-1;
                        mhdeduction += Convert.ToInt32(dr["amt"])*-1;
                        grdeduction += Convert.ToInt32(dr["amt"])*-1;
                        grnet += Convert.ToInt32(dr["amt"])*-1;
                        mamsign = dr["amsign"].ToString();
                    }
                    
                }
            }
        }

        private void GenerateSAMainPage(string sano, string fdate, string todate, string version, string office, string paosto)
        {
            string desoff = "";
            try
            {
                // The comparison is exact and case-sensitive: only "PAO" keeps the office text as
                // given; anything else is uppercased and followed by " DISTRICT ".
                if (paosto == "PAO")
                {
                    desoff = office.Trim();
                }
                else
                {
                    desoff = office.ToUpper().Trim() + " DISTRICT ";
                }
                // The first two characters must be a two-digit month for Getmonth, and characters
                // 6–9 give the year, so a from-date starting "03" yields "Mar--" followed by those
                // four characters.
                string mon = fdate.Substring(0, 2);
                string year = fdate.Substring(6, 4);
                string fmonth = this.Getmonth(mon) + "--" + year;
                // The top border is 10 spaces followed by 70 stars, 80 columns in all.
                strrpttext.Append(string.Format("\r\n\n\n\n\n{0,10}{1,70}", "", "*".PadLeft(70, '*')));
                // Side lines put a star at column 11, pad it to 69 characters, then add a closing
                // star at column 80.
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-20}{2,-35}{3,15}", "", "*", version, "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-10}", "", "*"));
                // Each text line is placed between the Bigon and Bigoff outputs. The right-hand
                // star's width is fixed for each line, so text longer than its slot pushes that
                // star right instead of being cut.
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-20}", ("TREASURY ACCOUNT")));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,25}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-15}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-6}", "OF THE"));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,34}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-15}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                // The office text has a minimum width of 11; longer names extend the line.
                strrpttext.Append(string.Format("{0,-11}", desoff.ToString()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,29}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-10}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-17}", (" FOR THE MONTH OF")));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,28}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-20}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-9}", fmonth.ToString()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,41}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-20}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                // The sub-account is uppercased and right-aligned in 3 characters.
                strrpttext.Append(string.Format("{0,-16}{1,3}", "SUB ACCOUNT NO -", sano.ToUpper()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,31}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,70}", "", "*".PadLeft(70, '*')));
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // The rule and page break are appended outside the try, so the detailed pages always
            // start on a new page after the cover.
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());

            // This snapshot is replaced when GenerateAcctReport finishes.
            m_rptText = strrpttext.ToString();
        }
        private string Getmonth(string mon)
        {
            string fmonth = "";

            // Only "01" to "12" with a leading zero match; any other value, such as "3", leaves
            // the empty result.
            switch (mon)
            {
                case "01":
                    {
                        fmonth = "Jan";
                        break;
                    }
                case "02":
                    {
                        fmonth = "Feb";
                        break;
                    }
                case "03":
                    {
                        fmonth = "Mar";
                        break;
                    }
                case "04":
                    {
                        fmonth = "Apr";
                        break;
                    }
                case "05":
                    {
                        fmonth = "May";
                        break;
                    }
                case "06":
                    {
                        // June and July are written in full, while the other months use three
                        // letters.
                        fmonth = "June";
                        break;

                    }
                case "07":
                    {
                        fmonth = "July";
                        break;
                    }
                case "08":
                    {
                        fmonth = "Aug";
                        break;
                    }
                case "09":
                    {
                        fmonth = "Sep";
                        break;
                    }
                case "10":
                    {
                        fmonth = "Oct";
                        break;
                    }
                case "11":
                    {
                        fmonth = "Nov";
                        break;
                    }
                case "12":
                    {
                        fmonth = "Dec";
                        break;
                    }
            }
            return fmonth.ToString();

        }

        private void GenerateNilreport(string sano, string fdate, string todate, string office, string paosto,string repname)
        {
            // The same office rule as the cover page: "PAO" keeps the text, anything else is
            // uppercased and gets " DISTRICT ".
            string desoff = "";
            try
            {
                if (paosto == "PAO")
                {
                    desoff = office.Trim();
                }
                else
                {
                    desoff = office.ToUpper().Trim() + " DISTRICT ";
                }
                // The month and year are read by position, as on the cover page, so fdate needs at
                // least 10 characters.
                string mon = fdate.Substring(0, 2);
                string year = fdate.Substring(6, 4);
                string fmonth = this.Getmonth(mon) + "--" + year;

                strrpttext.Append(string.Format("\r\n\n\n\n\n{0,10}{1,70}", "", "*".PadLeft(70, '*')));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-10}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                // The report name is uppercased in a 25-character slot, so callers' names appear
                // in capitals.
                strrpttext.Append(string.Format("{0,-25}", (repname.ToUpper())));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,20}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-15}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-6}", "OF THE"));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,34}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-15}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-11}", desoff.ToString()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,29}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-10}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-17}", (" FOR THE MONTH OF")));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,28}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-20}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-9}", fmonth.ToString()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,41}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-20}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(string.Format("{0,-16}{1,3}", "SUB ACCOUNT NO -", sano.ToUpper()));
                // " Amount-NIL " follows the sub-account code on the same line, which is what
                // distinguishes this page from the normal cover page.
                strrpttext.Append(string.Format("{0,16}", " Amount-NIL "));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(string.Format("{0,15}", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(string.Format("\r\n{0,10}{1,70}", "", "*".PadLeft(70, '*')));
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // A rule and page break close the nil page, just as on the cover page.
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());

            // For an empty run this snapshot is the whole report, because the generator returns
            // without writing anything else.
            m_rptText = strrpttext.ToString();
        }
    }
}
