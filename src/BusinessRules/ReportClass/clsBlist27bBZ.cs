/*
 * Builds a fixed-width text report of pension payment vouchers for a date range and treasury code,
 * with per-voucher deductions and subtotals, plus an abstract with one line per group.
 * GenerateBList27bReport allocates voucher numbers, reads the voucher rows and lets GenerateReport
 * print the detail lines and the totals for each completed group; it then prints the totals of the
 * last group and the grand total. GenerateBlist27bAbstract reads the same rows, and
 * GenerateAbstractReport prints one amount and voucher count per dpcode group. Both paths share
 * the StringBuilder, the page and line counters and the running totals held in fields, and both
 * finish by copying the text into ReportText.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Instances keep state between calls: the text buffer, page number and some totals are never
    /// cleared, so a second generate call on the same object appends to the earlier output.
    /// </summary>
    public class clsBlist27bBZ
    {
        #region Variable Declaration
        string m_title;
        string m_subtitle;
        string m_reporthead;
        string m_rptText;
        string m_rptcolhead;
        /// <summary>
        /// dtBlist holds the voucher rows being reported; dtrefp3 holds the deduction rows of the
        /// current voucher only.
        /// </summary>
        DataTable dtBlist,dtrefp3;
        string tokenno,date1,ppono,dodesc;
        /// <summary>
        /// Values of the voucher being printed; net is amt minus every deduction, including the CR,
        /// OR and FA amounts.
        /// </summary>
        long amt, deduction,net;
        /// <summary>
        /// Upper-cased dpcode of the previous row, used to detect a group change; null means no row
        /// has been processed yet.
        /// </summary>
        string tempmhcode;
        string fromdate1;
        string todate1;
        long mhgpay, stogpay;
        string tempstocode;
        /// <summary>
        /// Running totals at three levels: mh* per dpcode group, st* per sub-treasury, gr* for the
        /// whole report. Each level is reset only when its own group closes.
        /// </summary>
        long mhamt;
        long mhdeduction;
        long mhnet;
        long stamt;
        long stdeduction;
        long stnet;
        long gramt;
        long grdeduction;
        long grnet;
        long mhtotaldeduction;
        long grtotaldeduction;
        long stototaldeduction;
        long grgpay;
        int ind;
        string mcr;
        string mfa;
        string mor;
        long mhmfa;
        long mhmcr;
        long mhmor;
        long grmfa;
        long grmcr;
        long grmor;
        long stomfa;
        long stomcr;
        long stomor;
        long totaldeduction;
        /// <summary>
        /// Voucher count of the current dpcode group in the detail report; in the abstract it
        /// counts all rows.
        /// </summary>
        long cnt;
        private char spaceChar = ' ';
        /// <summary>
        /// Starts above the 60-line limit so the first check prints a page heading.
        /// </summary>
        private long lineCount = 61;
        /// <summary>
        /// Width of the separator lines; the abstract sets it to 80, and the new width stays on the
        /// instance.
        /// </summary>
        private int lineLength = 132;
        /// <summary>
        /// Post-incremented each time a heading is printed.
        /// </summary>
        private long pageNo = 1;
        string line;
        StringBuilder strrpttext = new StringBuilder();
        clsBlist27bDB objBlistDB = new clsBlist27bDB();
        clsAlistDB objAlistDB = new clsAlistDB();
        string stoname;
        /// <summary>
        /// Vouchers in the current group of the abstract, reset after that group's line is printed.
        /// </summary>
        long noofvouchers;
        Amount2Words amtword = new Amount2Words();
        /// <summary>
        /// sub and subamt are slots indexed by the deduction row's order1 value, so order1 must
        /// fall in 0 to 149.
        /// </summary>
        string[] sub = new string[150];
        string[] mhsub = new string[150];
        string[] grsub = new string[150];
        string[] stosub = new string[150];
        long[] subamt=new long[150];
        long[] mhsubamt=new long [150];
        long[] grsubamt=new long[150];
        long[] stosubamt=new long[150];
        /// <summary>
        /// Serial number of the next detail line; its value of 1 also marks that no detail line has
        /// been printed yet.
        /// </summary>
        long slno=1;
        #endregion      

        public clsBlist27bBZ()
        {
        }

        #region Properties
        /// <summary>
        /// Printed at the left of the first line of each detail page heading, before the page
        /// number.
        /// </summary>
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
        /// <summary>
        /// Assigned the whole accumulated buffer at the end of each generate call.
        /// </summary>
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        #endregion


        /// <summary>
        /// Produces the detail report. GenerateReport prints a group's totals only when the next
        /// row differs, so the totals of the last group are printed here after the loop. This
        /// requires at least one row: with none, tempmhcode stays null and the MH total line
        /// throws.
        /// </summary>
        public void GenerateBList27bReport(string fromdate, string todate,string TOCode)
        {
            this.fromdate1 = fromdate;
            this.todate1 = todate;

            try
            {
                 // The detail report allocates voucher numbers for the range before reading the
                 // rows; the abstract only reads.
                 objBlistDB.AllocateVnoBList27B(fromdate,todate,TOCode); //allocate v no 
                 dtBlist = objBlistDB.GetDataforBList27b_1(fromdate, todate, TOCode);//retrieve data for BL list 27b
                 GenerateReport(TOCode);


                 // The closing sub-treasury total is printed only for codes where PAODTOFlag is
                 // true, matching the per-group check in GenerateReport.
                 if (clsReportUtil.PAODTOFlag(TOCode))
                 {
                     if (lineCount > 60)
                     {
                         lineCount = 0;
                         strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                         strrpttext.Append(clsReportUtil.PageBreak());
                         ReportColumnHeading(TOCode);
                     }
                     // Sub treasury wise total
                     strrpttext.Append("\r\n");
                     strrpttext.Append("-".PadLeft(lineLength, '-'));

                     strrpttext.Append(string.Format("\r\n{0,-61}{1,12}{2,12}{3,12}{4,12}", " Sub Treasury Total", string.Format("{0:####}", stamt), "", string.Format("{0:####}", stdeduction), string.Format("{0:####}", stnet)));

                     strrpttext.Append("\r\n");
                     strrpttext.Append("-".PadLeft(lineLength, '-'));
                     strrpttext.Append("\r\n Rupees " + amtword.amt2Word(stnet) + " only");

                     strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                     lineCount += 3;
                     stamt = 0;
                     stdeduction = 0;
                     stnet = 0;
                 }
                 if (lineCount > 60)
                 {
                     lineCount = 0;
                     strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                     strrpttext.Append(clsReportUtil.PageBreak());
                     ReportColumnHeading(TOCode);
                 }
                 // ref pen wise total
                 strrpttext.Append("\r\n");
                 strrpttext.Append("-".PadLeft(lineLength, '-'));

                 // Substring(0, 4) needs the last dpcode to be non-null and at least four
                 // characters long.
                 strrpttext.Append(string.Format("\r\n{0,-61}{1,12}{2,12}{3,12}{4,12}", "MH  Total(" + tempmhcode.Substring(0, 4) + ")", string.Format("{0:####}", mhamt), "", string.Format("{0:####}", mhdeduction), string.Format("{0:####}", mhnet)));

                 strrpttext.Append("\r\n");

                 strrpttext.Append("-".PadLeft(lineLength, '-'));
                 strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                 strrpttext.Append("\r\n");
                 strrpttext.Append("-".PadLeft(lineLength, '-'));
                 //amount in words for individual ref pen code
                 strrpttext.Append("\r\n Rupees " + amtword.amt2Word(mhnet) + " only");

                 strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                 lineCount += 5;
                 cnt = 0;

                 mhamt = 0;
                 mhdeduction = 0;
                 mhnet = 0;

                 if (lineCount > 60)
                 {
                     lineCount = 0;
                     strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                     strrpttext.Append(clsReportUtil.PageBreak());
                     ReportColumnHeading(TOCode);
                 }
                 strrpttext.Append("\r\n");
                 strrpttext.Append("-".PadLeft(lineLength, '-'));

                 // The grand-total fields are never reset in the detail path, so they cover every
                 // row of this run.
                 strrpttext.Append(string.Format("\r\n{0,-61}{1,12}{2,12}{3,12}{4,12}", " Grand Total", string.Format("{0:####}", gramt), "", string.Format("{0:####}", grdeduction), string.Format("{0:####}", grnet)));
                 strrpttext.Append("\r\n");
                 strrpttext.Append("-".PadLeft(lineLength, '-'));
                 strrpttext.Append("\r\n Rupees " + amtword.amt2Word(grnet) + " only");

                 strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                 mhamt = 0;
                 mhdeduction = 0;
                 mhnet = 0;
                 m_rptText = strrpttext.ToString();
            
            }
            catch (Exception e)
            {
                // Only the message is carried over; the original exception type and stack trace
                // are not kept.
                throw new ApplicationException(e.Message);
            }
        }

        private void ReportColumnHeading(string TOCode)
        {
            // The page number is printed and then incremented, so the first heading shows 1.
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", m_title, "\t\tPage No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,50}", m_subtitle));																					   

            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);																								
            // Rebuilds each date from characters 3-4, 0-1 and 6-9 of the input, so the two leading
            // two-digit fields swap places. The inputs must be at least ten characters long.
            m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";													  
            m_rptcolhead += "\r\nSub. Account No.:27B";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-9}{1,-12}{2,-18}{3,-29}{4,-7}{5,-14}{6,-14}{7,5}{8,7}", "Sl. No", "Date", "Token Number", "P P O Number/DO Code", "Amount", "", "Deduction", "Net", "STO");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            // A heading counts as nine lines toward the 60-line page limit.
            lineCount += 9;
        }

        private void GenerateReport(string TOCode)
        {
            try
            {
                if (lineCount > 60)
                {
                    lineCount = 0;
                    // On the first page the separator and page break are skipped, so the report
                    // does not open with an empty page.
                    if (pageNo != 1)
                    {
                        strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                        strrpttext.Append(clsReportUtil.PageBreak());
                    }
                    ReportColumnHeading(TOCode);
                }                
                foreach (DataRow dr in dtBlist.Rows)
                {
                    // Group breaks are checked only from the second row on, because there is no
                    // previous group before it.
                    if (tempmhcode != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                            // A change of either sub-treasury or dpcode closes the sub-treasury
                            // group. This check runs before the dpcode check, so its total is
                            // printed above the MH total.
                            if (dr["STOCode"].ToString() != tempstocode || dr["dpcode"].ToString().ToUpper() != tempmhcode)
                            {
                                if (lineCount > 60)
                                {
                                    lineCount = 0;
                                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                    strrpttext.Append(clsReportUtil.PageBreak());
                                    ReportColumnHeading(TOCode);
                                }
                                // Sub treasury wise total
                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));

                                strrpttext.Append(string.Format("\r\n{0,-61}{1,12}{2,12}{3,12}{4,12}", "Sub Treasury Total", string.Format("{0:####}", stamt), "", string.Format("{0:####}", stdeduction), string.Format("{0:####}", stnet)));

                                strrpttext.Append("\r\n");
                                strrpttext.Append("-".PadLeft(lineLength, '-'));
                                strrpttext.Append("\r\n Rupees " + amtword.amt2Word(stnet) + " only");

                                strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                                lineCount += 3;
                                stamt = 0;
                                stdeduction = 0;
                                stnet = 0;
                            }
                        }
                        if (dr["dpcode"].ToString().ToUpper() != tempmhcode)
                        {
                            if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeading(TOCode);
                            }
                            // ref pen wise total
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));

                            // Prints the totals of the group that just ended, under its old code,
                            // before the counters are reset for the new group.
                            strrpttext.Append(string.Format("\r\n{0,-61}{1,12}{2,12}{3,12}{4,12}", "MH Total(" + tempmhcode.Substring(0, 4) + ")", string.Format("{0:####}", mhamt), "", string.Format("{0:####}", mhdeduction), string.Format("{0:####}", mhnet)));

                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
                            strrpttext.Append("\r\n");
                            strrpttext.Append("-".PadLeft(lineLength, '-'));
                            //amount in words for individual ref pen code
                            strrpttext.Append("\r\n Rupees " + amtword.amt2Word(mhnet) + " only");

                            strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");
                            // Each new dpcode group always starts on a new page, whatever the
                            // current line count is.
                            lineCount = 0;
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading(TOCode);
                            // Heading of the new group, showing the code and its description.
                            strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", dr["dpcode"].ToString() + ":", clsReportUtil.GetRefPenDescription(dr["dpcode"].ToString())));
                            lineCount += 6;
                            cnt = 0;

                            mhamt = 0;
                            mhdeduction = 0;
                            mhnet = 0;

                        }
                    }
                    // True only before the first detail line, so this prints the heading of the
                    // first group; the heading of each later group is printed at the group break
                    // above.
                    if (slno == 1)
                    {
                        strrpttext.Append(string.Format("\r\n{0,-12}{1,-25}", dr["dpcode"].ToString() + ":", clsReportUtil.GetRefPenDescription(dr["dpcode"].ToString())));
                        strrpttext.Append("\r\n");
                        lineCount++;
                    }
                    tokenno = dr["Tokenno"].ToString();
                    date1 = dr["date1"].ToString();
                    if (dr.IsNull("gpf_ppo"))
                    {
                        // Without a gpf_ppo value the column shows a DO description looked up with
                        // characters 4-7 of the token number, so the token must have at least
                        // eight characters.
                        ppono = clsReportUtil.GetDODescription(dr["docode"].ToString(), tokenno.Substring(4, 4));
                    }
                    else
                    {
                        ppono = dr["gpf_ppo"].ToString();
                    }
                    // Converted through Int32, so an amount outside the int range throws and
                    // surfaces as an ApplicationException.
                    amt = System.Convert.ToInt32(dr["amt"]);
                    dtrefp3 = objBlistDB.GetDataforBList27b_2(System.Convert.ToInt64(tokenno));
                    int len = dtrefp3.Rows.Count;
                    deduction = 0;
                    // The slot arrays are reused for every voucher, so they are cleared to keep
                    // earlier deductions from being printed again.
                    Array.Clear(sub, 0, sub.Length);
                    Array.Clear(subamt, 0, subamt.Length);
                    foreach(DataRow dr1 in dtrefp3.Rows)
                    {
                        // The order1 value picks the slot, and an index outside 0-149 throws. If
                        // two rows share an order1, the later one overwrites the printed slot, but
                        // deduction still adds both amounts.
                        sub[System.Convert.ToInt32(dr1["order1"].ToString())] = dr1["subject"].ToString();
                        subamt[System.Convert.ToInt32(dr1["order1"].ToString())] = System.Convert.ToInt32(dr1["amt"]);
                        deduction += System.Convert.ToInt32(dr1["amt"]);
                    }

                    mcr = objAlistDB.GetCRAmount(System.Convert.ToInt64(tokenno));
                    mfa = objAlistDB.GetFAAmount(System.Convert.ToInt64(tokenno));
                    mor = objAlistDB.GetORAmount(System.Convert.ToInt64(tokenno));
                    // An empty string from the lookup counts as zero; any other value must parse
                    // as an integer.
                    long mcrr = mcr==""?0:System.Convert.ToInt32(mcr);
                    long morr = mor == "" ? 0 : System.Convert.ToInt32(mor);
                    long mfaa = mfa == "" ? 0 : System.Convert.ToInt32(mfa);
                    deduction = deduction + mcrr + morr + mfaa;


                    // Example: amt 10000 with deduction rows of 500 and 300, CR empty and OR 200
                    // gives deduction 1000 and net 9000.
                    net = amt-deduction;
                    // The "####" format turns a zero into an empty string, so a zero amount,
                    // deduction or net shows as a blank column.
                    strrpttext.Append(string.Format("\r\n{0,-5}{1,-12}{2,-17}{3,-27}{4,12}{5,10}{6,14}{7,12}{8,5}", slno++, date1, tokenno, ppono, string.Format("{0:####}", amt), "", string.Format("{0:####}", deduction), string.Format("{0:####}", net), stoname));
                    lineCount++;

                    strrpttext.Append(string.Format("\r\n{0,-5}{1,-12}{2,-17}", "", "", dr["voucherno"].ToString()));
                    lineCount++;

                    // Walks every slot, which were cleared before this voucher's deductions were
                    // placed. A line is counted only when an item is printed.
                    for (int k = 0; k < sub.Length; k++)
                    {

                        // Only non-zero slots are printed, in order1 order, and each adds one line
                        // to the page count.
                        if (subamt[k] != 0)
                        {
                            strrpttext.Append(string.Format("\r\n{0,74}{1,12}", sub[k], string.Format("{0:####}", subamt[k])));
                            lineCount++;
                        }
                    }
                    // The CR, OR and FA amounts follow the itemised deductions, in that order,
                    // each only when it is non-zero.
                    if (mcrr != 0)
                    {
                        strrpttext.Append(string.Format("\r\n{0,74}{1,12}", "CR", string.Format("{0:####}", mcrr)));
                        lineCount++;
                    }
                    if (morr != 0)
                    {
                        strrpttext.Append(string.Format("\r\n{0,74}{1,12}", "OR", string.Format("{0:####}", morr)));
                        lineCount++;
                    }
                    if (mfaa != 0)
                    {
                        strrpttext.Append(string.Format("\r\n{0,74}{1,12}", "FA", string.Format("{0:####}", mfaa)));
                        lineCount++;
                    }
                    // Each voucher adds to all three total levels at once.
                    mhamt += amt;
                    mhdeduction += deduction;
                    mhnet += net;
                    stamt += amt;
                    stdeduction += deduction;
                    stnet += net;
                    gramt += amt;
                    grdeduction += deduction;
                    grnet += net;
                    // Recorded after the group checks so the next row is compared with this one;
                    // upper-casing makes the dpcode comparison ignore case.
                    tempmhcode = dr["dpcode"].ToString().ToUpper();
                    tempstocode = dr["stocode"].ToString();
                    cnt++;
                }

                
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Heading for the abstract: a fixed title with narrower columns for description, amount
        /// and voucher count. It adds nine lines, like the detail heading.
        /// </summary>
        private void ReportColumnHeadingAbstract(string TOCode)
        {
            strrpttext.Append(string.Format("\r\n{0,-30}{1,25}{2,5}", "B. List for Pension Payments(Other States)", "Page No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,50}", m_subtitle));

            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nSub. Account No.:27B";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-7}{1,-25}{2,-12}{3,-15}", "Sl. No", "Description", "Amount", "No of vouchers");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9;
        }
        /// <summary>
        /// Produces the abstract. It resets the totals, serial number, group key and page geometry,
        /// but not the text buffer or the page number, then prints the last group's line, the total
        /// row and the amount in words.
        /// </summary>
        public void GenerateBlist27bAbstract(string fromdate,string todate,string TOCode)
        {
            this.fromdate1 = fromdate;
            this.todate1 = todate;
            // Forces a heading before the first abstract line.
            lineCount = 61;
            lineLength = 80;
            mhamt = 0;
            gramt = 0;
            slno = 0;
            tempmhcode = null;
            try
            {
                dtBlist = objBlistDB.GetDataforBList27b_1(fromdate, todate, TOCode);//retrieve data for BL list 27b
                GenerateAbstractReport(TOCode);  

                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeadingAbstract(TOCode);
                }
                // The loop prints a group only when the code changes, so the last group is printed
                // here. Example: rows A 100, A 200, B 50 print A 300 with 2 vouchers in the loop,
                // then B 50 with 1 voucher here; the total row shows 350 and 3.
                slno++;
                // With no rows tempmhcode is null here, and the line uses whatever amount and
                // count the fields still hold.
                strrpttext.Append(string.Format("\r\n{0,-7}{1,-25}{2,-10}{3,10}",slno.ToString(),clsReportUtil.GetRefPenDescription(tempmhcode),string.Format("{0:####}",mhamt),noofvouchers));
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeadingAbstract(TOCode);
                }
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));

                // cnt counts every row read in GenerateAbstractReport, so the total row shows the
                // voucher count of the whole report.
                strrpttext.Append(string.Format("\r\n{0,-15}{1,22}{2,15}", "Total", string.Format("{0:####}", gramt), cnt));

                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(lineLength, '-'));
                strrpttext.Append("\r\n Rupees " + amtword.amt2Word(gramt) + " only");

                strrpttext.Append("\r\n\n\n\t\t\t\tPay and Accounts Officer");

                // The abstract ends with a separator and a page break.
                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();

            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        private void GenerateAbstractReport(string TOCode)
        {
            // cnt is reset here so that it counts only the rows of this abstract.
            cnt = 0;
            try
            {
                // Unlike the detail path, this emits the separator and page break even before the
                // first heading.
                if (lineCount > 60)
                {
                    lineCount = 0;
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                    ReportColumnHeadingAbstract(TOCode);
                }
                foreach (DataRow dr in dtBlist.Rows)
                {
                    // The previous group is printed only after its code changes, using the amount
                    // and count built up over its rows.
                    if (tempmhcode != null)
                    {  
                        if (dr["dpcode"].ToString().ToUpper() != tempmhcode)
                        {
                            if (lineCount > 60)
                            {
                                lineCount = 0;
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                                ReportColumnHeadingAbstract(TOCode);
                            }
                            slno++;                            
                            strrpttext.Append(string.Format("\r\n{0,-7}{1,-25}{2,-10}{3,10}", slno.ToString(), clsReportUtil.GetRefPenDescription(tempmhcode), string.Format("{0:####}", mhamt), noofvouchers));
                            // Each group line adds four to the line count toward the 60-line
                            // limit, although only one line is printed.
                            lineCount += 4;
                            mhamt = 0;
                            noofvouchers = 0;
                        }
                    }
                   
                    amt = System.Convert.ToInt32(dr["amt"]);
                   
                    mhamt += amt;                   
                    gramt += amt;                    
                    tempmhcode = dr["dpcode"].ToString().ToUpper();
                    // noofvouchers is reset only after a group line is printed, so the first group
                    // also counts any value left from an earlier call.
                    noofvouchers++;
                    cnt++;
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }    
    }
}
