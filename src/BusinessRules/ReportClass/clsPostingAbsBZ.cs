using System;
using System.Data;
using System.Linq;
using System.Text;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// One instance serves one report: the heading strings are built with += and the builder is
    /// never reset, so a second GenerateAllRecPostingReport call on the same instance appends a
    /// second report, with doubled headings, to the first.
    /// </summary>
    public class clsPostingAbsBZ
    {
        #region "Data Members"
        
        //String builder to generate the Payment Posting Abstract report

        System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// clscounterdb supplies every DataTable the report reads: the rows of each section and the
        /// head descriptions looked up by GetDescr.
        /// </summary>
        CommonDB clscounterdb = new CommonDB();
        //Data Members to pass values to Payment Posting Abstract

        private string m_title, m_subtitle,m_title1,m_title2, m_reporthead, subhead1, m_rptText, m_rptcolhead, m_rptpagehead,m_rptcolhead1,
            m_rptpagehead1,m_rptpagehead2,m_grouphead;
        /// <summary>
        /// Title, SubTitle, Title1 and Title2 are read only once, when GenerateAllRecPostingReport
        /// builds the heading blocks, so they must be set before that call; changing them later has
        /// no effect on the text.
        /// </summary>
        public string Title { get { return m_title; } set { m_title = value; } }
        public string SubTitle { get { return m_subtitle; } set { m_subtitle = value; } }
        public string Title1 { get { return m_title1; } set { m_title1 = value; } }
        public string Title2 { get { return m_title2; } set { m_title2 = value; } }
        public string ReportHead { get { return m_reporthead; } set { m_reporthead = value; } }
        /// <summary>
        /// ReportText is filled only when GenerateAllRecPostingReport finishes without an
        /// exception.
        /// </summary>
        public string ReportText { get { return m_rptText; } set { m_rptText = value; } }
        /// <summary>
        /// lineLength is the width of every dashed rule, 170 dashes; a full day line is 15 + 10 ×
        /// 13 + 15 = 160 characters, so it fits inside the rule.
        /// </summary>
        int lineLength = 170,lineCount=60,VrCount;
        int pageno;
        /// <summary>
        /// Credit amounts of the group being collected, one string per day, filled by FindPaytot;
        /// entries start null, so ClearCrArr must run before DispCrtot reads them.
        /// </summary>
        string[] cr = new string[35];
        /// <summary>
        /// Amounts of the group being collected, one string per day: day d goes to index d-1, and
        /// an empty string marks a day with no entry, printed as '-'. Entries start null, so
        /// ClearArr must run before the first Disp call, which trims each entry.
        /// </summary>
        string[] dat = new string[35];
        /// <summary>
        /// Running per-day sums of the groups printed under the current head; FindMhTot adds to it,
        /// and DispMhTot prints it and clears it.
        /// </summary>
        long[] Mhdat = new long[35];
        long[] RBDdat = new long[35];
        /// <summary>
        /// Per-day grand totals for the payment, RBD payment and breakup sections: head subtotals
        /// enter through FindGrTot, RBD payment groups through FindRBDGrTot.
        /// </summary>
        long[] Grdat = new long[35];
        long[] RBDGrdat = new long[35];
        /// <summary>
        /// Per-day grand totals for the receipt abstract and RBD receipt sections, filled from dat
        /// by FindRGrTot and printed by DispRGrTot.
        /// </summary>
        long[] RGrdat = new long[35];
        /// <summary>
        /// Per-day credit grand totals filled by FindPayCRTot and printed by DispGrCRTot.
        /// </summary>
        long[] Grcrdat = new long[35];
        string dt;
        /// <summary>
        /// Tocode is the treasury code of the open group; each Generate method overwrites it per
        /// row and compares the next row against it to detect a group break.
        /// </summary>
        string Tocode, fromdt, todt;
        /// <summary>
        /// tot is shared scratch: every Disp method overwrites it with its own sum. Grcrtot
        /// collects the credits printed by DispCrtot until ClearGrArr zeroes it, and DispGrTot
        /// subtracts it from its Total column.
        /// </summary>
        double tot=0, Mhtot=0, Grtot=0,Grcrtot=0;
        /// <summary>
        /// dtrpt holds the rows of the section now running and is replaced before each Generate
        /// call; dtrpt1 holds the last GetDescr lookup.
        /// </summary>
        DataTable dtrpt,dtrpt1;
        #endregion

        #region "Report Functions"
        /// <summary>
        /// Builds the column heading for the receipt abstract and RBD receipt pages: days 1–10 and
        /// Total on the first line, 11–20 on the second, 21–31 on the third, matching the three
        /// lines DispRecords prints per group.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');

            // The first column is 15 wide and each day 13, the same widths DispRecords uses (10
            // for the code plus 5 for the treasury name), so amounts line up under their day
            // numbers.
            m_rptcolhead += string.Format("\r\n{0,-15}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,15}",
                "MHCODE", "1", "2", "3", "4", "5", "6", "7", "8", "9","10","Total");
            m_rptcolhead += string.Format("\r\n{0,-15}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                "DESC", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20");
            m_rptcolhead += string.Format("\r\n{0,-15}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                "",  "21", "22", "23", "24", "25", "26", "27", "28", "29", "30","31");

            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Builds the title block for the receipt abstract pages from Title and SubTitle, each on
        /// its own tab-indented line; PageHeading appends it on every such page.
        /// </summary>
        private void pagehead()
        {
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead += "\r\n\t";
        }
        /// <summary>
        /// Title block for the receipt breakup pages, built from Title1 and SubTitle and appended
        /// by PageHeading1.
        /// </summary>
        private void pagehead1()
        {
            m_rptpagehead1 += string.Format("\r\n\t{0,-70}", m_title1);
            m_rptpagehead1 += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead1 += "\r\n\t";
        }

        /// <summary>
        /// Title block for the payment and payment breakup pages, built from Title2 and SubTitle
        /// and appended by PageHeading2.
        /// </summary>
        private void pagehead2()
        {
            m_rptpagehead2 += string.Format("\r\n\t{0,-70}", m_title2);
            m_rptpagehead2 += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead2 += "\r\n\t";
        }

        /// <summary>
        /// Column heading for the layouts printed by DispRecords1, shared by PageHeading1,
        /// PageHeading2 and PageHeadingRBDPay; it splits the days over three lines as
        /// ReportColumnHeading does.
        /// </summary>
        private void ReportColumnHeading1()
        {            
            m_rptcolhead1 += "\r\n";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');

            m_rptcolhead1 += string.Format("\r\n{0,-14}{1,-7}{2,11}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                "MHCODE    SANO", " TrName ", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "Total");
            m_rptcolhead1 += string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                "DESC", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20");
            m_rptcolhead1 += string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                "", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31");

            m_rptcolhead1 += "\r\n";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Returns a new line followed by a 170-dash rule; every printed group and total block ends
        /// with it.
        /// </summary>
        private string Getline()
        {
            return "\r\n" + "-".PadLeft(lineLength, '-');
        }

        #endregion

        #region "PostingAbstract"

        /// <summary>
        /// Runs every section in a fixed order into one builder: payments, RBD payments, payment
        /// breakups, receipt abstract, RBD receipts and receipt breakups. Both dates are passed
        /// unchanged to each CommonDB query.
        /// </summary>
        public void GenerateAllRecPostingReport(String fromdate, String todate)
        {
            
            // Any failure in a section is rethrown as an ApplicationException carrying only the
            // message, so the original exception type and stack are not passed on, and ReportText
            // stays unset.
            try
            {
                // The Condensed() text opens the report and the CondensedOff() text closes it,
                // around all six sections.
                strrpttext.Append(clsReportUtil.Condensed());  
              //-------Report Column Head
                ReportColumnHeading();
                // The heading strings are built here, before any section runs, because every
                // PageHeading method appends them as they stand at that moment.
                pagehead();
                pagehead1();
                pagehead2();
                ReportColumnHeading1();
              //*--- Payment
                strrpttext.Append("\r\n");
                // Runs before any amounts are collected; dat and cr get their first clearing from
                // the first row of GeneratePaymentReport.
                ClearGrArr();
                //--------payment abstract
                dtrpt = clscounterdb.GetPaymentPostingReportRegister(fromdate, todate);
                // Each query replaces dtrpt, so every Generate call must finish before the next
                // query runs.
                GeneratePaymentReport();
                //*-- Page Eject
                pageeject();
                //-------------RBD payment
                dtrpt = clscounterdb.GetRBDPostingRecords(fromdate, todate);
                // The same RBD rows are read twice: here only negative rbd amounts are used, and
                // GenerateRBDRecptReport later uses only the positive ones.
                GenerateRBDPayReport();
                pageeject();
                //---------------Gpay
                dtrpt = clscounterdb.GetAllPayment7610Breakups(fromdate, todate);
                // No page eject precedes this section or the receipt abstract; each prints its
                // page heading straight after the previous section's output.
                GenerateReport2();
                //--------------Receipt Report
                dtrpt = clscounterdb.GetAllReceiptPostingabstract(fromdate, todate);
                GenerateReport();
                dtrpt = clscounterdb.GetRBDPostingRecords(fromdate, todate);
                GenerateRBDRecptReport();
                pageeject();
                dtrpt = clscounterdb.GetAllReceiptPostingBreakups(fromdate, todate);
                GenerateReport1();
                strrpttext.Append(clsReportUtil.CondensedOff());
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);

            }
            // Reached only when every section succeeds.
            m_rptText = strrpttext.ToString();
        }


        /// <summary>
        /// Prints the receipt abstract: rows are grouped by treasury code within a head code. Each
        /// group is printed by DispRecords and added into RGrdat, a head subtotal line follows each
        /// change of mhcode, and the RGrdat grand total ends the section.
        /// </summary>
        private void GenerateReport()
        {
            // blnValue marks the first row, which sets the starting keys and prints the first page
            // heading instead of closing a group.
            bool blnValue = true;
            string mhcode = ""; string sdesc = "";int linecnt=0;

            try
            {
                // As in every section, an empty table prints nothing at all, not even a heading.
                if(dtrpt.Rows.Count>0)
                {
                    foreach (DataRow _drtrrow in dtrpt.Rows)
                    {
                        //--- Checking the data reach the end of the page or not
                        if (linecnt > 60)
                        {
                            // linecnt is a rough line count: 10 for a heading and 4 per group, so
                            // a new page starts once it passes 60; resetting to 10 accounts for
                            // the heading printed here.
                            pageeject();
                            PageHeading();
                            linecnt = 10;
                        }
                        //------if flag true then to display record to orginal mhcode for next mhcode
                        if (blnValue == true)
                        {
                            // The first row only seeds the keys; its amount is stored by FindTot
                            // at the bottom of the loop like any other row.
                            mhcode = _drtrrow["mhcode"].ToString().Trim();
                            sdesc = _drtrrow["sdesc"].ToString().Trim();
                            Tocode = _drtrrow["tocode"].ToString();
                            blnValue = false;
                            PageHeading();
                            ClearArr();
                            linecnt = linecnt + 10;                          
                        }
                        // A change of treasury code closes the group: the collected days print
                        // with the treasury name of the previous code, then go into RGrdat and are
                        // cleared.
                        if (Tocode != _drtrrow["tocode"].ToString())
                        {
                            DispRecords(mhcode, sdesc, Tocode);
                            linecnt = linecnt + 4;
                            FindRGrTot();
                            ClearArr();
                        }
                        //-------------------------- Vi Mhcode
                        if (mhcode != _drtrrow["mhcode"].ToString())
                        {
                            // When the head changes but the treasury code does not, the open group
                            // prints here without a treasury name. When both change on the same
                            // row, the block above already printed and cleared dat, so this call
                            // prints nothing and only the subtotal from DispMhTot appears.
                            DispRecords(mhcode, sdesc, "");
                            DispMhTot(mhcode);
                            // If dat was cleared by the treasury break above, this adds nothing,
                            // so each group reaches RGrdat once.
                            FindRGrTot();
                            linecnt = linecnt + 4;
                            ClearArr();
                            ClearMhArr();
                        }
                        //------------------------
                        mhcode = _drtrrow["mhcode"].ToString().Trim();
                        sdesc = _drtrrow["sdesc"].ToString().Trim();
                        Tocode = _drtrrow["tocode"].ToString();
                        // FindTot stores this row's amount under its day; a second row with the
                        // same day in the same group replaces the first amount rather than adding
                        // to it.
                        FindTot(_drtrrow);
                    }
                    // After the loop the last open group, its head subtotal and the RGrdat grand
                    // total are printed; without these the final group would never appear.
                    DispRecords(mhcode, sdesc, "");
                    DispMhTot(mhcode);
                    linecnt = linecnt + 4;
                    FindRGrTot();
                    // DispRGrTot prints only when RGrdat has a positive sum, and only then calls
                    // ClearGrArr.
                    DispRGrTot();
                    ClearArr();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Starts a receipt abstract page: the title block and the column heading built at the
        /// start follow the page number.
        /// </summary>
        private void PageHeading()
        {
            // pageno starts at 0 and is incremented inside the format call, so the first heading
            // shows 1 and numbering continues across all sections instead of restarting.
            strrpttext.Append(string.Format("\r\n{0,90}:{1,3}", "Page No ", pageno = pageno + 1));
            strrpttext.Append(m_rptpagehead);
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead);
        }

        /// <summary>
        /// Heading for the RBD receipt pages: a fixed caption replaces the title block, and the
        /// receipt column heading matches the DispRecords layout.
        /// </summary>
        private void PageHeadingRBDRecpt()
        {
            strrpttext.Append(string.Format("\r\n{0,90}:{1,3}", "Page No ", pageno = pageno + 1));
            strrpttext.Append(string.Format("\r\n{0,55}",  "RBD Details of Receipt side"));
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead);
        }

        /// <summary>
        /// Only the break is appended; each caller prints the next page heading itself.
        /// </summary>
        private void pageeject()
        {
            strrpttext.Append(clsReportUtil.PageBreak());
        }

        /// <summary>
        /// Places one row's amount in dat by day: the first two characters of dt, read as an
        /// integer, give the day, so '07' lands in dat[6]. A non-numeric prefix or a day outside 1
        /// to 35 throws, and the Generate method rethrows it as an ApplicationException.
        /// </summary>
        private void FindTot(DataRow _dtrow)
        {
            int dd=0;             
                dd= Convert.ToInt32(_dtrow["dt"].ToString().Substring(0, 2));
                // The amount is kept as text; DispRecords and FindMhTot convert it to Int64 when
                // they sum it.
                dat[dd - 1] = _dtrow["amt"].ToString();
            
        }
        /// <summary>
        /// Splits one payment row by day into gross and credit: a non-zero p1Gpay goes into dat and
        /// a non-zero p4Gpay into cr, both at the index taken from the first two characters of dt.
        /// For dt '12…', p1Gpay 500 and p4Gpay 0, dat[11] becomes '500' and cr is left as it was.
        /// </summary>
        private void FindPaytot(DataRow _dtrow)
        {            
                int dd = 0;
                if (Convert.ToInt64(_dtrow["p1Gpay"].ToString()) != 0)
                {
                    dd = Convert.ToInt32(_dtrow["dt"].ToString().Substring(0, 2));
                    dat[dd - 1] = (_dtrow["p1Gpay"].ToString());
                }
                    if (Convert.ToInt64(_dtrow["p4Gpay"].ToString()) != 0)
                    {
                        dd = Convert.ToInt32(_dtrow["dt"].ToString().Substring(0, 2));
                        cr[dd - 1] = (_dtrow["p4Gpay"].ToString());
                    }
        }
        /// <summary>
        /// Resets indexes 0 to 31 of dat to empty strings, which the Disp methods skip when summing
        /// and print as '-'.
        /// </summary>
        private void ClearArr()
        {
            for(int guc=0;guc<=31;guc++)
            {
                dat[guc] = "";
            }
        }

        /// <summary>
        /// Resets indexes 0 to 31 of cr to empty strings so DispCrtot and FindPayCRTot can trim
        /// every entry.
        /// </summary>
        private void ClearCrArr()
        {
            for (int guc = 0; guc <= 31; guc++)
            {
                cr[guc] = "";
            }
        }

        /// <summary>
        /// Zeroes the head subtotal array; DispMhTot calls it after printing, and the Generate
        /// methods call it on head breaks.
        /// </summary>
        private void ClearMhArr()
        {
            for (int guc = 0; guc <= 31; guc++)
            {
                Mhdat[guc] = 0;
            }
        }

        /// <summary>
        /// Resets the gross and receipt grand arrays, the credit total and the head array
        /// together. Each section calls it before it starts, so totals from one section do not leak
        /// into the next.
        /// </summary>
        private void ClearGrArr()
        {
            Grcrtot = 0;
            for (int guc = 0; guc <= 31; guc++)
            {
                Grdat[guc] = 0;              
                Mhdat[guc] = 0;
            }
            // Grcrdat and Grtot are not touched here, so they keep their values from one section
            // to the next.
            for (int guc = 0; guc <= 31; guc++)
            {
                RGrdat[guc] = 0;
            }
        }

        /// <summary>
        /// Prints one group from dat in the receipt layout: code and treasury name with days 1–10
        /// and the group total, then the description with days 11–20, then days 21–31, then a rule.
        /// It also adds the group into Mhdat.
        /// </summary>
        private void DispRecords(string mhcode, string mhdesc, string tocode)
        {
            string tr_code = "";
            // The treasury name is looked up only when a code is passed; callers pass an empty
            // string for the head-change lines.
            if (tocode != "")
            {
                tr_code = clsReportUtil.GetSubTreasuryName(tocode.ToString());
            }
            // tot is the sum of all non-empty day entries; '100' on day 3 and '250' on day 17 give
            // 350.
            tot = 0;
            for (int i = 0; i <= 31; i++)
            {
                if (dat[i].Trim().Length > 0)
                {
                    tot = tot + System.Convert.ToInt64("" + dat[i]);
                }
            }
            // A group whose sum is zero or negative is neither printed nor added to Mhdat.
            if (tot > 0)
            {
                // FindMhTot runs only for printed groups, so Mhdat holds just the groups that
                // appear on the page.
                FindMhTot();
                strrpttext.Append(string.Format("\r\n{0,-10}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                        mhcode.ToString(), tr_code, dat[0].ToString().Length == 0 ? "-" : dat[0].ToString(),
                        dat[1].ToString().Length == 0 ? "-" : dat[1].ToString(),
                        dat[2].ToString().Length == 0 ? "-" : dat[2].ToString(),
                        dat[3].ToString().Length == 0 ? "-" : dat[3].ToString(),
                        dat[4].ToString().Length == 0 ? "-" : dat[4].ToString(),
                        dat[5].ToString().Length == 0 ? "-" : dat[5].ToString(),
                        dat[6].ToString().Length == 0 ? "-" : dat[6].ToString(),
                        dat[7].ToString().Length == 0 ? "-" : dat[7].ToString(),
                        dat[8].ToString().Length == 0 ? "-" : dat[8].ToString(),
                        dat[9].ToString().Length == 0 ? "-" : dat[9].ToString(), tot));                       
                // The second line carries the description in the 15-character code column, and a
                // trailing empty value fills the unused Total position.
                strrpttext.Append(string.Format("\r\n{0,-15}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                    mhdesc.ToString(), dat[10].ToString().Length == 0 ? "-" : dat[10].ToString(),
                        dat[11].ToString().Length == 0 ? "-" : dat[11].ToString(),
                        dat[12].ToString().Length == 0 ? "-" : dat[12].ToString(),
                        dat[13].ToString().Length == 0 ? "-" : dat[13].ToString(),
                        dat[14].ToString().Length == 0 ? "-" : dat[14].ToString(),
                        dat[15].ToString().Length == 0 ? "-" : dat[15].ToString(),
                        dat[16].ToString().Length == 0 ? "-" : dat[16].ToString(),
                        dat[17].ToString().Length == 0 ? "-" : dat[17].ToString(),
                        dat[18].ToString().Length == 0 ? "-" : dat[18].ToString(),
                        dat[19].ToString().Length == 0 ? "-" : dat[19].ToString(),""));
                strrpttext.Append(string.Format("\r\n{0,-10}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                    "", "",dat[20].ToString().Length == 0 ? "-" : dat[20].ToString(),
                        dat[21].ToString().Length == 0 ? "-" : dat[21].ToString(),
                        dat[22].ToString().Length == 0 ? "-" : dat[22].ToString(),
                        dat[23].ToString().Length == 0 ? "-" : dat[23].ToString(),
                        dat[24].ToString().Length == 0 ? "-" : dat[24].ToString(),
                        dat[25].ToString().Length == 0 ? "-" : dat[25].ToString(),
                        dat[26].ToString().Length == 0 ? "-" : dat[26].ToString(),
                        dat[27].ToString().Length == 0 ? "-" : dat[27].ToString(),
                        dat[28].ToString().Length == 0 ? "-" : dat[28].ToString(),
                        dat[29].ToString().Length == 0 ? "-" : dat[29].ToString(),
                        dat[30].ToString().Length == 0 ? "-" : dat[30].ToString()));
                strrpttext.Append(Getline());
            }            
        }

        /// <summary>
        /// Prints the receipt breakups: rows are grouped by stocode and sub-account within each
        /// full mhcode, and each head is introduced by a label line with its first four characters
        /// and the description from GetDescr. Head subtotals feed Grdat, and the section ends with
        /// DispR1GrTot.
        /// </summary>
        private void GenerateReport1()
        {
            bool blnValue = true;
            string mhcode = ""; string sano = "" ;int linecnt=0;

            try
            {
                if(dtrpt.Rows.Count>0)
                {
                    foreach (DataRow _drtrrow in dtrpt.Rows)
                    {
                        //--- Checking the data reach the end of the page or not
                        if (linecnt > 60)
                        {
                            pageeject();
                            PageHeading1();
                            linecnt = 10;
                        }
                        //------if flag true then to display record to orginal mhcode for next mhcode
                        if (blnValue == true)
                        {
                            mhcode = _drtrrow["mhcode"].ToString().Trim();
                            sano = _drtrrow["sano"].ToString().Trim();
                            Tocode = _drtrrow["stocode"].ToString();
                            blnValue = false;   
                            strrpttext.Append("\r\n\r\n");
                            PageHeading1();
                            // The label uses the first four characters of mhcode, so a shorter
                            // code throws here.
                            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,15}",mhcode.ToString().Substring(0,4),GetDescr(mhcode.ToString())));
                            ClearArr();
                            linecnt = 10;                            
                        }
                        if (Tocode != _drtrrow["stocode"].ToString())
                        {
                            // A treasury-code change prints the open group with the treasury name
                            // and no code or sub-account.
                            DispRecords1("", "", Tocode);
                            linecnt = linecnt + 4;
                            ClearArr();
                            ClearCrArr();
                        }
                        //-------------------------- Vi Mhcode
                        if (mhcode != _drtrrow["mhcode"].ToString())
                        {
                            DispRecords1("", sano, "");
                            DispMhTot(mhcode);
                            linecnt = linecnt + 8;
                            // The label for the incoming head is taken from the current row,
                            // because mhcode still holds the previous head at this point.
                            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,-15}", _drtrrow["mhcode"].ToString().Substring(0, 4), GetDescr(_drtrrow["mhcode"].ToString())));
                            FindGrTot();
                            ClearArr();
                            ClearMhArr();
                        }
                        // A sub-account change within the same head prints a sub-account line; the
                        // head subtotal line is printed only when the head changes.
                        if (mhcode == _drtrrow["mhcode"].ToString() && sano != _drtrrow["sano"].ToString())
                        {
                            DispRecords1("", sano, "");
                            linecnt = linecnt + 4;
                            ClearArr();
                        }
                        //------------------------
                        mhcode = _drtrrow["mhcode"].ToString().Trim();
                        sano = _drtrrow["sano"].ToString().Trim();
                        Tocode = _drtrrow["stocode"].ToString();
                        FindTot(_drtrrow);
                    }
                    // After the loop the last sub-account group and the head subtotal print,
                    // followed by the grand total.
                    DispRecords1("", sano, "");
                    DispMhTot(mhcode);
                    FindGrTot();
                    // DispR1GrTot prints the plain sum, with no credit deduction.
                    DispR1GrTot();                    
                    linecnt = linecnt + 12;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Prints the payment breakups with the same grouping as GenerateReport1, but keyed on
        /// tocode, under PageHeading2, with no tab before head labels, and ending with DispGrTot.
        /// </summary>
        private void GenerateReport2()
        {
            bool blnValue = true;
            string mhcode = ""; string sano = ""; int linecnt = 0;

            try
            {
                if (dtrpt.Rows.Count > 0)
                {
                    foreach (DataRow _drtrrow in dtrpt.Rows)
                    {
                        //--- Checking the data reach the end of the page or not
                        if (linecnt > 60)
                        {
                            pageeject();
                            PageHeading2();
                            linecnt = 10;
                        }
                        //------if flag true then to display record to orginal mhcode for next mhcode
                        if (blnValue == true)
                        {
                            mhcode = _drtrrow["mhcode"].ToString().Trim();
                            sano = _drtrrow["sano"].ToString().Trim();
                            Tocode = _drtrrow["tocode"].ToString();
                            blnValue = false;
                            strrpttext.Append("\r\n\r\n");
                            PageHeading2();
                            strrpttext.Append(string.Format("\r\n{0,-5}:{1,15}", mhcode.ToString().Substring(0, 4), GetDescr(mhcode.ToString())));
                            ClearArr();
                            linecnt = 10;
                        }
                        if (Tocode != _drtrrow["tocode"].ToString())
                        {
                            // A treasury-code change prints the open group with the treasury name
                            // and clears both day arrays.
                            DispRecords1("", "", Tocode);
                            linecnt = linecnt + 4;
                            ClearArr();
                            ClearCrArr();
                        }
                        //-------------------------- Vi Mhcode
                        if (mhcode != _drtrrow["mhcode"].ToString())
                        {
                            DispRecords1("", sano, "");
                            DispMhTot(mhcode);
                            linecnt = linecnt + 8;
                            // The label for the incoming head comes from the current row, since
                            // mhcode still holds the previous head.
                            strrpttext.Append(string.Format("\r\n{0,-5}:{1,-15}", _drtrrow["mhcode"].ToString().Substring(0, 4), GetDescr(_drtrrow["mhcode"].ToString())));
                            FindGrTot();
                            ClearArr();
                            ClearMhArr();
                        }
                        if (mhcode == _drtrrow["mhcode"].ToString() && sano != _drtrrow["sano"].ToString())
                        {
                            DispRecords1("", sano, "");
                            linecnt = linecnt + 4;
                            ClearArr();
                        }
                        //------------------------
                        mhcode = _drtrrow["mhcode"].ToString().Trim();
                        sano = _drtrrow["sano"].ToString().Trim();
                        Tocode = _drtrrow["tocode"].ToString();
                        FindTot(_drtrrow);
                    }
                    DispRecords1("", sano, "");
                    DispMhTot(mhcode);
                    // No credits are collected in this section and Grcrtot was zeroed at the start
                    // of the RBD payment section, so the Total column here is the gross sum.
                    DispGrTot();
                    linecnt = linecnt + 12;
                    ClearArr();
                    ClearMhArr();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        private void PageHeading1()
        {
            strrpttext.Append(string.Format("\r\n{0,90}:{1,3}", "Page No ", pageno = pageno + 1));
            strrpttext.Append(m_rptpagehead1);
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead1);
        }


        private void PageHeading2()
        {
            strrpttext.Append(string.Format("\r\n{0,90}:{1,3}", "Page No ", pageno = pageno + 1));
            strrpttext.Append(m_rptpagehead2);
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead1);
        }

        private void PageHeadingRBDPay()
        {
            strrpttext.Append(string.Format("\r\n{0,90}:{1,3}", "Page No ", pageno = pageno + 1));
            strrpttext.Append(string.Format("\r\n{0,55}",  " RBD Details of Payment side"));
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead1);
        }

        /// <summary>
        /// Does the same job as DispRecords for the payment, breakup and RBD payment layouts: code,
        /// sub-account and treasury name share the first line with days 1–10 and the total, and
        /// days 11–20 and 21–31 follow under a blank 21-character margin.
        /// </summary>
        private void DispRecords1(string mhcode, string sano, string tocode)
        {
            string tr_code = "";
            if (tocode != "")
            {
                tr_code = clsReportUtil.GetSubTreasuryName(tocode.ToString());
            }
            // As in DispRecords, the group is printed and added to Mhdat only when its day entries
            // sum above zero.
            tot = 0;
            for (int i = 0; i <= 31; i++)
            {
                if (dat[i].Trim().Length>0)
                {
                    tot = tot + System.Convert.ToInt64(dat[i]);
                }
            }
            if (tot > 0)
            {
                FindMhTot();
                strrpttext.Append(string.Format("\r\n{0,-11}{1,-5}{2,-5}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,13}{13,15}",
                        mhcode, sano.ToString(), tr_code, dat[0].ToString().Length == 0 ? "-" : dat[0].ToString(),
                        dat[1].ToString().Length == 0 ? "-" : dat[1].ToString(),
                        dat[2].ToString().Length == 0 ? "-" : dat[2].ToString(),
                        dat[3].ToString().Length == 0 ? "-" : dat[3].ToString(),
                        dat[4].ToString().Length == 0 ? "-" : dat[4].ToString(),
                        dat[5].ToString().Length == 0 ? "-" : dat[5].ToString(),
                        dat[6].ToString().Length == 0 ? "-" : dat[6].ToString(),
                        dat[7].ToString().Length == 0 ? "-" : dat[7].ToString(),
                        dat[8].ToString().Length == 0 ? "-" : dat[8].ToString(),
                        dat[9].ToString().Length == 0 ? "-" : dat[9].ToString(), tot));
                strrpttext.Append(string.Format("\r\n{0,-21}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                    "", 
                        dat[10].ToString().Length == 0 ? "-" : dat[10].ToString(),
                        dat[11].ToString().Length == 0 ? "-" : dat[11].ToString(),
                        dat[12].ToString().Length == 0 ? "-" : dat[12].ToString(),
                        dat[13].ToString().Length == 0 ? "-" : dat[13].ToString(),
                        dat[14].ToString().Length == 0 ? "-" : dat[14].ToString(),
                        dat[15].ToString().Length == 0 ? "-" : dat[15].ToString(),
                        dat[16].ToString().Length == 0 ? "-" : dat[16].ToString(),
                        dat[17].ToString().Length == 0 ? "-" : dat[17].ToString(),
                        dat[18].ToString().Length == 0 ? "-" : dat[18].ToString(),
                        dat[19].ToString().Length == 0 ? "-" : dat[19].ToString()));
                strrpttext.Append(string.Format("\r\n{0,-21}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                    "", dat[20].ToString().Length == 0 ? "-" : dat[20].ToString(),
                        dat[21].ToString().Length == 0 ? "-" : dat[21].ToString(),
                        dat[22].ToString().Length == 0 ? "-" : dat[22].ToString(),
                        dat[23].ToString().Length == 0 ? "-" : dat[23].ToString(),
                        dat[24].ToString().Length == 0 ? "-" : dat[24].ToString(),
                        dat[25].ToString().Length == 0 ? "-" : dat[25].ToString(),
                        dat[26].ToString().Length == 0 ? "-" : dat[26].ToString(),
                        dat[27].ToString().Length == 0 ? "-" : dat[27].ToString(),
                        dat[28].ToString().Length == 0 ? "-" : dat[28].ToString(),
                        dat[29].ToString().Length == 0 ? "-" : dat[29].ToString(),
                        dat[30].ToString().Length == 0 ? "-" : dat[30].ToString()));
                strrpttext.Append(Getline());
            }
        }


        /// <summary>
        /// Prints the credits collected in cr for the open group, in the DispRecords1 layout with
        /// 'CR' after the code; the tocode argument is printed as given, without a name lookup.
        /// </summary>
        private void DispCrtot(string mhcode, string sano, string tocode)
        {
            // crtot is the sum of the non-empty cr entries; cr 300 on day 2 and 400 on day 5 give
            // 700, which is also added to Grcrtot.
            long crtot = 0;
            for (int i = 0; i <= 31; i++)
            {
                if (cr[i].Trim().Length > 0)
                {
                    crtot = crtot + System.Convert.ToInt64(cr[i]);
                }
            }
            // Grcrtot is the section's credit total; DispGrTot subtracts it from the grand total.
            Grcrtot = Grcrtot + crtot;
            // A group without credits prints no credit lines, and FindPayCRTot below then adds
            // nothing.
            if (crtot > 0)
            {
                strrpttext.Append(string.Format("\r\n{0,-11}CR{1,-4}{2,-4}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,13}{13,15}",
                       mhcode, sano.ToString(), tocode.ToString(), cr[0].ToString().Length == 0 ? "-" : cr[0].ToString(),
                        cr[1].ToString().Length == 0 ? "-" : cr[1].ToString(),
                        cr[2].ToString().Length == 0 ? "-" : cr[2].ToString(),
                        cr[3].ToString().Length == 0 ? "-" : cr[3].ToString(),
                        cr[4].ToString().Length == 0 ? "-" : cr[4].ToString(),
                        cr[5].ToString().Length == 0 ? "-" : cr[5].ToString(),
                        cr[6].ToString().Length == 0 ? "-" : cr[6].ToString(),
                        cr[7].ToString().Length == 0 ? "-" : cr[7].ToString(),
                        cr[8].ToString().Length == 0 ? "-" : cr[8].ToString(),
                        cr[9].ToString().Length == 0 ? "-" : cr[9].ToString(), crtot));
                strrpttext.Append(string.Format("\r\n{0,-21}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                    "",  cr[10].ToString().Length == 0 ? "-" : cr[10].ToString(),
                        cr[11].ToString().Length == 0 ? "-" : cr[11].ToString(),
                        cr[12].ToString().Length == 0 ? "-" : cr[12].ToString(),
                        cr[13].ToString().Length == 0 ? "-" : cr[13].ToString(),
                        cr[14].ToString().Length == 0 ? "-" : cr[14].ToString(),
                        cr[15].ToString().Length == 0 ? "-" : cr[15].ToString(),
                        cr[16].ToString().Length == 0 ? "-" : cr[16].ToString(),
                        cr[17].ToString().Length == 0 ? "-" : cr[17].ToString(),
                        cr[18].ToString().Length == 0 ? "-" : cr[18].ToString(),
                        cr[19].ToString().Length == 0 ? "-" : cr[19].ToString()));
                strrpttext.Append(string.Format("\r\n{0,-21}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                    "",  cr[20].ToString().Length == 0 ? "-" : cr[20].ToString(),
                        cr[21].ToString().Length == 0 ? "-" : cr[21].ToString(),
                        cr[22].ToString().Length == 0 ? "-" : cr[22].ToString(),
                        cr[23].ToString().Length == 0 ? "-" : cr[23].ToString(),
                        cr[24].ToString().Length == 0 ? "-" : cr[24].ToString(),
                        cr[25].ToString().Length == 0 ? "-" : cr[25].ToString(),
                        cr[26].ToString().Length == 0 ? "-" : cr[26].ToString(),
                        cr[27].ToString().Length == 0 ? "-" : cr[27].ToString(),
                        cr[28].ToString().Length == 0 ? "-" : cr[28].ToString(),
                        cr[29].ToString().Length == 0 ? "-" : cr[29].ToString(),
                        cr[30].ToString().Length == 0 ? "-" : cr[30].ToString()));
                strrpttext.Append(Getline());
            }
            // Credit amounts are added into the credit grand array on every call; the gross
            // amounts reach the grand totals through the head subtotal (DispMhTot).
            FindPayCRTot();
        }
        /// <summary>
        /// Prints the head subtotal from Mhdat, adds it into Grtot and Grdat, and then clears
        /// Mhdat.
        /// </summary>
        private void DispMhTot(string mhcode)
        {
            // Only positive day sums count toward the Total column; days of 300, -50 and 200 show
            // all three values but a Total of 500.
            tot = 0;
            for (int guc = 0; guc <= 31; guc++)
            {
                if (Mhdat[guc] > 0)
                {
                    tot = tot + Mhdat[guc];
                }
            }
            Grtot = Grtot + tot;
            // Unlike group lines, the subtotal prints even when it is zero, and empty days show as
            // 0 rather than '-'.
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                        mhcode, "", Mhdat[0].ToString(), Mhdat[1].ToString(),Mhdat[2].ToString(), Mhdat[3].ToString(), Mhdat[4].ToString(), 
                        Mhdat[5].ToString(), Mhdat[6].ToString(), Mhdat[7].ToString(), Mhdat[8].ToString(), Mhdat[9].ToString(), tot));
            strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                        "",  Mhdat[10].ToString(), Mhdat[11].ToString(), Mhdat[12].ToString(), Mhdat[13].ToString(),
                        Mhdat[14].ToString(), Mhdat[15].ToString(), Mhdat[16].ToString(), Mhdat[17].ToString(), Mhdat[18].ToString(), Mhdat[19].ToString()));
            strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                        "", Mhdat[20].ToString(), Mhdat[21].ToString(), Mhdat[22].ToString(), Mhdat[23].ToString(),
                        Mhdat[24].ToString(), Mhdat[25].ToString(), Mhdat[26].ToString(), Mhdat[27].ToString(), Mhdat[28].ToString(), Mhdat[29].ToString(), Mhdat[30].ToString()));
            strrpttext.Append(Getline());
            // FindGrTot must run before ClearMhArr below; this is the point where the head
            // subtotal is carried into Grdat.
            FindGrTot();
            Mhtot = 0;
            ClearMhArr();
        }

        /// <summary>
        /// Looks up the description of a head code with one CommonDB query per call and returns the
        /// first column of the first row, or an empty string when no row comes back.
        /// </summary>
        private string GetDescr(string mhcode)
        {
            string mhdescr = "";

               dtrpt1 = clscounterdb.GetRefp3RefdprDescr(mhcode.ToString());
                if (dtrpt1.Rows.Count > 0)
                {
                        mhdescr = dtrpt1.Rows[0][0].ToString();                    
                }
                else
                {
                    mhdescr = "";                
                }
            return mhdescr;
        }


        /// <summary>
        /// Adds each non-empty day of dat into Mhdat; the Disp methods call it only for groups they
        /// print.
        /// </summary>
        private void FindMhTot()
        {
            for (int i = 0; i <= 31; i++)
            {
                if (dat[i].Trim().Length > 0)
                {
                    Mhdat[i] = Mhdat[i] + System.Convert.ToInt64("" + dat[i]);
                }
            }
        }

        /// <summary>
        /// Adds every slot of Mhdat into Grdat; it only has an effect while Mhdat has not yet been
        /// cleared.
        /// </summary>
        private void FindGrTot()
        {
            for (int aa = 0; aa <= 31; aa++)
            {
                Grdat[aa] = Grdat[aa] + Mhdat[aa];
            }
        }

        /// <summary>
        /// Adds the open RBD payment group from dat straight into Grdat, since that section prints
        /// no head subtotals.
        /// </summary>
        private void FindRBDGrTot()
        {
            for (int aa = 0; aa <= 31; aa++)
            {
                if (dat[aa].Trim().Length > 0)
                {
                    Grdat[aa] = Grdat[aa] + Convert.ToInt64(dat[aa].ToString());
                }
            }
        }

        /// <summary>
        /// Adds the open group in dat into RGrdat; it reads dat, so it has to run before ClearArr.
        /// </summary>
        private void FindRGrTot()
        {
            for (int aa = 0; aa <= 31; aa++)
            {
                if (dat[aa].Trim().Length > 0)
                {
                    RGrdat[aa] = RGrdat[aa] + Convert.ToInt64(dat[aa].ToString());
                }
            }
        }


        /// <summary>
        /// Adds the open group's credits from cr into Grcrdat, day by day.
        /// </summary>
        private void FindPayCRTot()
        {
            for (int aa = 0; aa <= 31; aa++)
            {
                if (cr[aa].Trim().Length > 0)
                {
                    Grcrdat[aa] = Grcrdat[aa] + System.Convert.ToInt64(cr[aa]);
                }
            }
        }

        /// <summary>
        /// Prints the Grdat grand total. The day columns show gross amounts, while the Total column
        /// is the sum of positive days minus Grcrtot: days summing to 5000 with 700 of credits show
        /// 4300.
        /// </summary>
        private void DispGrTot()
        {
            tot = 0;
            for (int guc = 0; guc <= 31; guc++)
            {
                if (Grdat[guc] > 0)
                {
                    tot = tot + Grdat[guc];
                }
            }
            // When no day is positive nothing prints and ClearGrArr is not called, so Grdat and
            // Grcrtot carry into the next section.
            if (tot > 0)
            {
                strrpttext.Append(string.Format("\r\n{0,-15}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                    "Gr.Total", "",Grdat[0].ToString(), Grdat[1].ToString(),
                    Grdat[2].ToString(), Grdat[3].ToString(), Grdat[4].ToString(), 
                    Grdat[5].ToString(), Grdat[6].ToString(), Grdat[7].ToString(), Grdat[8].ToString(), Grdat[9].ToString(), tot-Grcrtot));
                strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                    "",Grdat[10].ToString(),
                        Grdat[11].ToString(),
                        Grdat[12].ToString(),
                        Grdat[13].ToString(),
                        Grdat[14].ToString(),
                        Grdat[15].ToString(),
                        Grdat[16].ToString(),
                        Grdat[17].ToString(),
                        Grdat[18].ToString(),
                        Grdat[19].ToString()));
                        strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                            "",Grdat[20].ToString(),
                        Grdat[21].ToString(),
                        Grdat[22].ToString(),
                        Grdat[23].ToString(),
                        Grdat[24].ToString(),
                        Grdat[25].ToString(),
                        Grdat[26].ToString(),
                        Grdat[27].ToString(),
                        Grdat[28].ToString(),
                        Grdat[29].ToString(),
                        Grdat[30].ToString()));
                strrpttext.Append(Getline());
                // Clearing after printing starts the next section with empty grand arrays and a
                // zero credit total.
                ClearGrArr();
            }
        }


        /// <summary>
        /// Prints the Grdat grand total like DispGrTot, but the Total column is the plain sum of
        /// positive days with no credit deduction; the receipt breakups end with it.
        /// </summary>
        private void DispR1GrTot()
        {
            tot = 0;
            for (int guc = 0; guc <= 31; guc++)
            {
                if (Grdat[guc] > 0)
                {
                    tot = tot + Grdat[guc];
                }
            }
            if (tot > 0)
            {
                strrpttext.Append(string.Format("\r\n{0,-15}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                        "Gr.Total", "", Grdat[0].ToString(), Grdat[1].ToString(),
                        Grdat[2].ToString(), Grdat[3].ToString(), Grdat[4].ToString(),
                        Grdat[5].ToString(), Grdat[6].ToString(), Grdat[7].ToString(), Grdat[8].ToString(), Grdat[9].ToString(), tot));
                strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                    "", Grdat[10].ToString(),
                        Grdat[11].ToString(),
                        Grdat[12].ToString(),
                        Grdat[13].ToString(),
                        Grdat[14].ToString(),
                        Grdat[15].ToString(),
                        Grdat[16].ToString(),
                        Grdat[17].ToString(),
                        Grdat[18].ToString(),
                        Grdat[19].ToString()));
                strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                            "", Grdat[20].ToString(),
                        Grdat[21].ToString(),
                        Grdat[22].ToString(),
                        Grdat[23].ToString(),
                        Grdat[24].ToString(),
                        Grdat[25].ToString(),
                        Grdat[26].ToString(),
                        Grdat[27].ToString(),
                        Grdat[28].ToString(),
                        Grdat[29].ToString(),
                        Grdat[30].ToString()));
                strrpttext.Append(Getline());
                ClearGrArr();
            }
        }

        /// <summary>
        /// Prints the receipt-side grand total from RGrdat in the DispRecords layout, with the 10-
        /// and 5-character leading columns.
        /// </summary>
        private void DispRGrTot()
        {
            tot = 0;
            for (int guc = 0; guc <= 31; guc++)
            {
                if (RGrdat[guc] > 0)
                {
                    tot = tot + RGrdat[guc];
                }
            }
            if (tot > 0)
            {
                strrpttext.Append(string.Format("\r\n{0,-10}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                    "Gr.Total", "", RGrdat[0].ToString(), RGrdat[1].ToString(),
                RGrdat[2].ToString(), RGrdat[3].ToString(), RGrdat[4].ToString(),
                RGrdat[5].ToString(), RGrdat[6].ToString(), RGrdat[7].ToString(), RGrdat[8].ToString(), RGrdat[9].ToString(), tot));
                strrpttext.Append(string.Format("\r\n{0,-10}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                            "", "", RGrdat[10].ToString(),
                        RGrdat[11].ToString(),
                        RGrdat[12].ToString(),
                        RGrdat[13].ToString(),
                        RGrdat[14].ToString(),
                        RGrdat[15].ToString(),
                        RGrdat[16].ToString(),
                        RGrdat[17].ToString(),
                        RGrdat[18].ToString(),
                        RGrdat[19].ToString(),""));
                strrpttext.Append(string.Format("\r\n{0,-10}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                            "", "", RGrdat[20].ToString(),
                        RGrdat[21].ToString(),
                        RGrdat[22].ToString(),
                        RGrdat[23].ToString(),
                        RGrdat[24].ToString(),
                        RGrdat[25].ToString(),
                        RGrdat[26].ToString(),
                        RGrdat[27].ToString(),
                        RGrdat[28].ToString(),
                        RGrdat[29].ToString(),
                        RGrdat[30].ToString()));
                
                strrpttext.Append(Getline());
                ClearGrArr();
            }
        }

        /// <summary>
        /// Prints the credit grand total from Grcrdat under 'CR-Total'; neither this method nor
        /// ClearGrArr resets Grcrdat, so it keeps its values after the call.
        /// </summary>
        private void DispGrCRTot()
        {
            tot = 0;
            for (int guc = 0; guc <= 31; guc++)
            {
                if (Grcrdat[guc] > 0)
                {
                    tot = tot + Grcrdat[guc];
                }
            }
            if (tot > 0)
            {
                strrpttext.Append(string.Format("\r\n{0,-15}{1,-5}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}{12,15}",
                    "CR-Total", "", Grcrdat[0].ToString(), Grcrdat[1].ToString(),
                    Grcrdat[2].ToString(), Grcrdat[3].ToString(), Grcrdat[4].ToString(),
                    Grcrdat[5].ToString(), Grcrdat[6].ToString(), Grcrdat[7].ToString(), Grcrdat[8].ToString(), Grcrdat[9].ToString(), tot));
                strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}",
                    "", Grcrdat[10].ToString(),
                        Grcrdat[11].ToString(),
                        Grcrdat[12].ToString(),
                        Grcrdat[13].ToString(),
                        Grcrdat[14].ToString(),
                        Grcrdat[15].ToString(),
                        Grcrdat[16].ToString(),
                        Grcrdat[17].ToString(),
                        Grcrdat[18].ToString(),
                        Grcrdat[19].ToString()));
                strrpttext.Append(string.Format("\r\n{0,-20}{1,13}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,13}{10,13}{11,13}",
                    "", Grcrdat[20].ToString(),
                        Grcrdat[21].ToString(),
                        Grcrdat[22].ToString(),
                        Grcrdat[23].ToString(),
                        Grcrdat[24].ToString(),
                        Grcrdat[25].ToString(),
                        Grcrdat[26].ToString(),
                        Grcrdat[27].ToString(),
                        Grcrdat[28].ToString(),
                        Grcrdat[29].ToString(),
                        Grcrdat[30].ToString()));
                strrpttext.Append(Getline());
            }
        }


        /// <summary>
        /// Prints the payment section: rows are grouped by treasury code and sub-account within a
        /// head identified by the first four characters of mhcode. Each closed group prints its
        /// gross amounts and then its credits, head changes add a subtotal, and the end adds the
        /// net grand total and the credit grand total.
        /// </summary>
        private void GeneratePaymentReport()
        {
            bool blnValue = true;
            string mhcode = ""; string sano = ""; int linecnt = 0;

            try
            {
                if (dtrpt.Rows.Count > 0)
                {
                    foreach (DataRow _drtrrow in dtrpt.Rows)
                    {
                        //--- Checking the data reach the end of the page or not
                        if (linecnt > 60)
                        {
                            pageeject();
                            // This section uses PageHeading2, the same heading as the payment
                            // breakups.
                            PageHeading2();
                            linecnt = 10;
                        }
                        //------if flag true then to display record to orginal mhcode for next mhcode
                        if (blnValue == true)
                        {
                            // Every mhcode here needs at least four characters, or Substring
                            // throws and the section fails.
                            mhcode = _drtrrow["mhcode"].ToString().Trim();
                            sano = _drtrrow["sano"].ToString().Trim();
                            Tocode = _drtrrow["tocode"].ToString().Trim();
                            blnValue = false;
                            strrpttext.Append("\r\n\r\n");
                            PageHeading2();
                            ClearArr();
                            // cr gets its first clearing here; before it every entry is null.
                            ClearCrArr();
                            ClearMhArr();
                            linecnt = 10;
                        }
                        if (Tocode != _drtrrow["tocode"].ToString())
                        {
                            // Each group prints its gross amounts first and then its credits
                            // (DispCrtot), which adds the credits into the credit grand array.
                            // Clearing dat or cr earlier would drop that group from the totals.
                            DispRecords1(mhcode.Substring(0, 4), sano, Tocode);
                            DispCrtot(mhcode.Substring(0, 4), sano, "");
                            linecnt = linecnt + 4;
                            ClearArr();
                            ClearCrArr();
                        }
                        //-------------------------- Vi Mhcode
                        if (mhcode.Substring(0, 4) != _drtrrow["mhcode"].ToString().Substring(0, 4))
                        {
                            // A head change closes the open group under the previous head and
                            // sub-account, prints its credits and then the head subtotal.
                            DispRecords1(mhcode.Substring(0, 4), sano, "");
                            DispCrtot(mhcode.Substring(0, 4), sano, "");
                            DispMhTot(mhcode);
                            linecnt = linecnt + 8;
                            FindGrTot();
                            ClearArr();
                            ClearCrArr();
                            ClearMhArr();
                        }
                        if (mhcode.Substring(0, 4) == _drtrrow["mhcode"].ToString().Substring(0, 4) && sano != _drtrrow["sano"].ToString())
                        {
                            // If the treasury code also changed on this row, dat and cr were
                            // already printed and cleared above, so this prints nothing and adds
                            // nothing to the credit totals.
                            DispRecords1(mhcode.Substring(0, 4), sano, "");
                            DispCrtot(mhcode.Substring(0, 4), sano, "");
                            linecnt = linecnt + 4;
                            ClearArr();
                            ClearCrArr();
                        }
                        //------------------------
                        mhcode = _drtrrow["mhcode"].ToString().Trim();
                        sano = _drtrrow["sano"].ToString().Trim();
                        Tocode = _drtrrow["Tocode"].ToString();
                        // FindPaytot writes this row's gross and credit amounts by day; a repeated
                        // day within one group keeps only the last row's values.
                        FindPaytot(_drtrrow);
                    }
                    // After the loop the last group, its credits and the head subtotal print, then
                    // the grand total net of Grcrtot and the credit grand total.
                    DispRecords1(mhcode.Substring(0, 4), sano, "");
                    DispCrtot(mhcode.Substring(0, 4), sano, "");
                    DispMhTot(mhcode);
                    DispGrTot();
                    DispGrCRTot();
                    linecnt = linecnt + 12;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Prints the RBD payment details grouped only by treasury code, each under the fixed code
        /// passed to DispRecords1; only negative rbd amounts are taken, and they are shown as
        /// positive.
        /// </summary>
        private void GenerateRBDPayReport()
        {
            // ClearGrArr runs first, so Grcrtot is zero and the Total column of DispGrTot is the
            // plain gross sum.
            ClearGrArr();
            bool blnValue = true;            
            int linecnt = 0;

            try
            {
                if (dtrpt.Rows.Count > 0)
                {
                    foreach (DataRow _drtrrow in dtrpt.Rows)
                    {
                        //--- Checking the data reach the end of the page or not
                        if (linecnt > 60)
                        {
                            pageeject();
                            PageHeadingRBDPay();
                            linecnt = 10;
                        }
                        //------if flag true then to display record to orginal mhcode for next mhcode
                        if (blnValue == true)
                        {
                            Tocode = _drtrrow["tocode"].ToString().Trim();
                            blnValue = false;
                            strrpttext.Append("\r\n\r\n");
                            PageHeadingRBDPay();
                            ClearArr();
                            ClearGrArr();                            
                            linecnt = 10;
                        }
                        if (Tocode != _drtrrow["tocode"].ToString())
                        {
                            // Each closed group also goes into Grdat through FindRBDGrTot, since
                            // this section has no head subtotals.
                            DispRecords1("8675", "", Tocode);
                            linecnt = linecnt + 4;
                            FindRBDGrTot();
                            ClearArr();
                        }
                        //------------------------
                        Tocode = _drtrrow["Tocode"].ToString();
                        FindRBDPaytot(_drtrrow);
                    }
                    // The last treasury group is printed and totalled after the loop, then the
                    // grand total.
                    DispRecords1("8675", "", Tocode);
                    FindRBDGrTot();
                    DispGrTot();
                    linecnt = linecnt + 12;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Keeps only negative rbd values, flipping the sign: rbd -250 with dt '04…' puts '250' in
        /// dat[3]. Zero and positive values leave dat unchanged.
        /// </summary>
        private void FindRBDPaytot(DataRow _dtrow)
        {
            int dd = 0;
            if (Convert.ToInt64(_dtrow["rbd"].ToString()) != 0 && Convert.ToInt64(_dtrow["rbd"].ToString()) < 0)
            {
                dd = Convert.ToInt32(_dtrow["dt"].ToString().Substring(0, 2));
                Int64 newint = Convert.ToInt64(_dtrow["rbd"].ToString()) * -1; 
                dat[dd - 1] = (newint.ToString());
            }
        }

        /// <summary>
        /// Keeps only positive rbd values, stored as they come: rbd 400 with dt '09…' puts '400' in
        /// dat[8].
        /// </summary>
        private void FindRBDRecpttot(DataRow _dtrow)
        {
            int dd = 0;
            if (Convert.ToInt64(_dtrow["rbd"].ToString()) != 0 && Convert.ToInt64(_dtrow["rbd"].ToString()) > 0)
            {
                dd = Convert.ToInt32(_dtrow["dt"].ToString().Substring(0, 2));
                dat[dd - 1] = (_dtrow["rbd"].ToString());
            }
        }
        /// <summary>
        /// Prints the RBD receipt details from the same RBD rows, grouped by treasury code, using
        /// the receipt layout of DispRecords and the RGrdat grand total.
        /// </summary>
        private void GenerateRBDRecptReport()
        {
            bool blnValue = true;
            int linecnt = 0;

            try
            {
                if (dtrpt.Rows.Count > 0)
                {
                    foreach (DataRow _drtrrow in dtrpt.Rows)
                    {
                        //--- Checking the data reach the end of the page or not
                        if (linecnt > 60)
                        {
                            pageeject();
                            PageHeadingRBDRecpt();
                            linecnt = 10;
                        }
                        //------if flag true then to display record to orginal mhcode for next mhcode
                        if (blnValue == true)
                        {
                            Tocode = _drtrrow["tocode"].ToString();
                            blnValue = false;
                            PageHeadingRBDRecpt();
                            ClearArr();
                            // Resetting RGrdat here keeps amounts left over from the receipt
                            // abstract out of this section's total.
                            ClearGrArr();
                            linecnt = linecnt + 10;
                        }
                        if (Tocode != _drtrrow["tocode"].ToString())
                        {
                            // Each closed treasury group prints under the fixed code and then goes
                            // into RGrdat.
                            DispRecords("8675", "", Tocode);
                            linecnt = linecnt + 4;
                            FindRGrTot();
                            ClearArr();
                        }
                        //------------------------
                        Tocode = _drtrrow["tocode"].ToString();                       
                        FindRBDRecpttot(_drtrrow);
                    }
                    // The last treasury group is printed and totalled after the loop, then the
                    // RGrdat grand total.
                    DispRecords("8675", "", Tocode);
                    linecnt = linecnt + 4;
                    FindRGrTot();
                    DispRGrTot();
                    ClearArr();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }
}
