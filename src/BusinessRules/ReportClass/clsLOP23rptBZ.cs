/*
 * Builds a fixed-width report of vouchers for a date range and office code, with per-voucher
 * deduction columns and running totals at sub-office, group and grand level. GenerateLOP23Report
 * allocates voucher numbers, fetches the rows and hands them to GenerateReport, which walks the
 * rows in the order given and treats changes as control breaks: a new lcno prints the finished
 * voucher, a new Tocode prints the sub-office total, and a new two-character pgrp prefix prints
 * the group total and then that group's commutation section from FindCommuttot. FindP4tot and
 * FindP3tot gather each voucher's deductions into HTotal, disptot rolls them into the group and
 * sub-office arrays, and DispPgrTot rolls group totals into the grand array. The finished text
 * ends up in ReportText.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
 
namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Each instance produces one report: the output buffer, heading text, page number, voucher
    /// count, misc-head registry and grand amounts are never reset, so a second GenerateLOP23Report
    /// call would append to the first result.
    /// </summary>
    public class clsLOP23rptBZ
    {
        #region Fields and Properties

        private char spaceChar = ' ';
        /// <summary>
        /// Width of every dash rule; "-".PadLeft(132, '-') yields 132 dashes.
        /// </summary>
        private int lineLength = 132;
        private string m_title;
        private string m_subtitle;
        private string m_rptpagehead;
        private string m_reporthead;
        private string m_grouphead;
        /// <summary>
        /// Per-voucher amounts by slot: slot 0 from FindP3tot's single dpcode match, slots 1 to 3
        /// from the F, C and O sets in FindP4tot, and slot 4 onward one per misc deduction
        /// registered in ord and sub.
        /// </summary>
        private long[] HTotal = new long[30];
        /// <summary>
        /// Group-level sums of HTotal, printed and zeroed by DispPgrTot.
        /// </summary>
        private long[] PTotal = new long[30];
        /// <summary>
        /// Sub-office-level sums of HTotal, printed and zeroed by dispstrtot.
        /// </summary>
        private long[] STTotal = new long[30];
        /// <summary>
        /// Grand slot sums, fed only from PTotal through GrTotal.
        /// </summary>
        private long[] GTotal = new long[30];
        /// <summary>
        /// Registry shared by the whole report: slot 4+k holds the ordr value and subject of the
        /// k-th distinct misc deduction seen, for k below miscount. With 30 slots there is room for
        /// 26 such heads; a 27th would index past the array and surface as ApplicationException.
        /// </summary>
        private long[]ord=new long[30];
        private string[]sub=new string[30];

        private string Mhcode;
        /// <summary>
        /// Lines written on the current page; a page break happens once this exceeds 60.
        /// </summary>
        private long lineCount = 0;
        private long Grt = 0;
        private long Gross = 0;
        string des;
        private string temppg = "";
        private string tokno = "";
        string pg1;

        System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        private int VrCount=0;
        private bool bfirstrec = true;
        private long pageNo = 0;
        string Gr = "";
        /// <summary>
        /// Officer text of the last processed row. It is updated only after the break checks, so
        /// disptot prints the finished voucher's officer.
        /// </summary>
        string Doname = "";
        private string m_rptText;
        private string m_rptcolhead;
        private DataTable dtTemp,dtTemp1;
        private DataTable dtrptded,dtrptded1,dtrptded2,dtrptded3;
        private bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptCR;
        /// <summary>
        /// Number of registered misc slots; every loop over the misc area runs from 4 to
        /// miscount+3.
        /// </summary>
        int miscount = 0;
        /// <summary>
        /// Gpay and Deduct are the current voucher's gross and deductions; the T, P and ST fields
        /// are running gross, deduction and net at grand, group and sub-office level.
        /// </summary>
        private long Gpay, Tdeduct, Tnet, TGross, Deduct, Pdeduct, Pnet, PGross, STdeduct, STnet, STGross;
        /// <summary>
        /// The date range is kept in fields because PageHeading runs again on every page.
        /// </summary>
        private string fromdate1;
        private string todate1;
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

        #endregion

        #region Methods

        public void GenerateLOP23Report(string fromdate, string todate, string TOCode)
        {
            // The column heading is built before any rows are read because NewPage appends it to
            // every page, starting with the first data row.
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            fromdate1 = fromdate;
            todate1 = todate;
            try
            {
                ReportColumnHeading(TOCode);
                strrpttext.Append("\r\n");
                objrptCR.AllocateVnoLOP23(fromdate,todate,TOCode);
                dtTemp = objrptCR.GetLOP23ReportRecords(fromdate, todate, TOCode);
                GenerateReport(fromdate, todate, TOCode);
            }
            catch (Exception ex)
            {
                // Every failure, including from the data layer, is rethrown as
                // ApplicationException with the original message.
                throw new ApplicationException(ex.Message);
            }

        }
        /// <summary>
        /// Builds two heading lines between dash rules. The first uses the same widths as the
        /// voucher line in disptot, where the 7-character voucher field plus a 2-character gap
        /// equals the 9-wide heading, and the second puts P.P.O Name under the officer column and
        /// Deductions under Total. Appends with +=, so it is built once.
        /// </summary>
        private void ReportColumnHeading(string TOCode)
        {
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead +=
                string.Format(
                     "\r\n{0,-10}{1,-9}{2,9}{3,-20}{4,12}{5,8}{6,8}{7,8}{8,8}{9,8}{10,12}{11,13}{12,5}",
                     "Date", "Token No.", "Vr. No.", "    D.Officer / ", "Gross", "H.F", "FA(-)", "CR", "OR", "Misc", "Total", "NetAmount","Sub Tr");
            m_rptcolhead +=
                string.Format(
                        "\r\n{0,-10}{1,9}{2,20}{3,52}{4,12}",
                        "", "", "P.P.O Name", "", "Deductions");
            m_rptcolhead = m_rptcolhead + "\r\n" + "-".PadLeft(lineLength, '-');
        }

        private string Getline()
        {
            return ("\r\n" + "-".PadLeft(lineLength, '-'));
        }

        /// <summary>
        /// Increments the page number and builds the header: page number right-aligned to column
        /// 85, title, subtitle, report head, the office name for TOCode, and the date range.
        /// </summary>
        private void PageHeading(string TOCode)
        {
            pageNo++;
            m_rptpagehead += string.Format("\r\n{0,85}", "Page No :" + pageNo.ToString());
            m_rptpagehead += "\r\n";
            m_rptpagehead += string.Format("\r\n{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n{0,-70}", m_subtitle);
            m_rptpagehead += string.Format("\r\n{0,-70}", m_reporthead);
            m_rptpagehead = m_rptpagehead + "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // Each date swaps its first two 2-character fields and keeps characters 6 to 9, so a
            // value shaped AA/BB/CCCC prints as BB/AA/CCCC; both dates need at least 10
            // characters.
            m_rptpagehead = m_rptpagehead + "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4)+"\n";
            m_rptpagehead += "\r\n";
        }
        private void GenerateReport(string fromdate,string todate,string TOCode)
        {
            // Group, sub-office and grand slot arrays start at zero; HTotal relies on its initial
            // zeros and on ClearArr.
            for (long j = 0; j <= 29; j++)
            {
                GTotal[j] = 0;
            }
            for (long j = 0; j <= 29; j++)
            {
                PTotal[j] = 0;
            }
            for (long j = 0; j <= 29; j++)
            {
                STTotal[j] = 0;
            }

            bool first = true;
            string date = "";
            string token = "";
            string lastno = "";
            string plastno = "";
            string TAsubTX = "";
            try
            {
                // With no rows nothing is appended, so ReportText holds only the leading line
                // break from GenerateLOP23Report.
                if (dtTemp.Rows.Count > 0)
                {
                    foreach (DataRow drRecord in dtTemp.Rows)
                    {
                        // The page check runs before the row is handled. lineCount restarts at 13
                        // ahead of the header that NewPage writes, because NewPage does not count
                        // lines itself.
                        if (lineCount > 60)
                        {
                            lineCount = 13;
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            NewPage(TOCode);
                        }
                        // The first row seeds every comparison key with its own values so none of
                        // the breaks below fire for it. It then prints the first page and the
                        // first group's name from the first two characters of pgrp.
                        if (first)
                        {
                            first = false;

                            lastno = drRecord["lcno"].ToString().Trim();
                            plastno = drRecord["pgrp"].ToString().Trim();
                            date = drRecord["TrDate"].ToString().Trim();
                            token = drRecord["Voucherno"].ToString().Trim();
                            TAsubTX = drRecord["Tocode"].ToString().Trim();
                            Doname = drRecord["Dodesc"].ToString().Trim();
                            NewPage(TOCode);
                            
                            strrpttext.Append(string.Format("\r\n\n{0,-60}", clsReportUtil.GetGroupName(plastno.Substring(0, 2))));
                            lineCount = 14;
                        }
                        // A new lcno means the previous voucher is complete. Its deductions are
                        // looked up by its lcno, the voucher is printed and counted, and Gpay,
                        // Deduct and HTotal are cleared before this row's amount is added.
                        if (lastno != drRecord["lcno"].ToString().Trim())
                        {
                            FindP4tot(lastno);
                            FindP3tot(lastno);
                            disptot(lastno, date, token, TAsubTX);
                            VrCount++;
                            ClearArr();
                        }
                        // The sub-office total prints on a Tocode change. Both sides are compared
                        // trimmed.
                        if (TAsubTX != drRecord["Tocode"].ToString().Trim())
                        {
                            strrpttext.Append(Getline());
                            // The voucher flush above runs first, so the finished voucher is
                            // already included in STTotal when the sub-office total prints.
                            dispstrtot();
                            strrpttext.Append(Getline());
                        }
                        // Group break on the first two characters of pgrp. After the group total,
                        // FindCommuttot prints the commutation vouchers for the finished group's
                        // code, and only then does the new group's name appear.
                        if ((plastno.ToString().Substring(0, 2) != drRecord["Pgrp"].ToString().Substring(0, 2)))
                        {
                            strrpttext.Append(Getline());
                            DispPgrTot(plastno);
                            strrpttext.Append(Getline());
                            FindCommuttot(fromdate, todate,  plastno.ToString().Substring(0, 2),TOCode);
                            strrpttext.Append(string.Format("\r\n\n{0,-60}",clsReportUtil.GetGroupName(drRecord["pgrp"].ToString().Substring(0,2))));
                        }
                        // Gross is summed over all rows sharing an lcno; a blank Amt counts as 0,
                        // while other non-numeric text throws and surfaces as
                        // ApplicationException.
                        Gpay += drRecord["Amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["Amt"].ToString());

                        // Keys are refreshed only after the break tests, so those tests always
                        // compare against the previous row.
                        lastno = drRecord["lcno"].ToString().Trim();
                        plastno = drRecord["pgrp"].ToString().Trim();
                        date = drRecord["TrDate"].ToString().Trim();
                        token = drRecord["Voucherno"].ToString().Trim();
                        Doname = drRecord["Dodesc"].ToString().Trim();
                        TAsubTX = drRecord["Tocode"].ToString().Trim();
                    }
                    // Final flush, in the same order as inside the loop: voucher, then group and
                    // its commutation section, then sub-office, then grand total.
                    FindP4tot(lastno);
                    FindP3tot(lastno);
                    disptot(lastno, date, token, TAsubTX);
                    VrCount++;
                    strrpttext.Append(Getline());
                    DispPgrTot(plastno);
                    strrpttext.Append(Getline());
                    // ClearArr runs before FindCommuttot, so the first commutation voucher starts
                    // from zero gross and deductions.
                    ClearArr();
                    FindCommuttot(fromdate, todate, plastno.ToString().Substring(0, 2), TOCode);
                    // Because this comes after the commutation section, the last sub-office total
                    // also includes those vouchers, which reach STTotal through disptot.
                    dispstrtot();
                    strrpttext.Append(Getline());
                    dispGrtot();
                    // The count includes the commutation vouchers, since FindCommuttot also
                    // increments VrCount.
                    strrpttext.Append(string.Format("\r\n{0,-25}{1,25}","Total No. of Vouchers :",VrCount));
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        /// Prints one voucher line plus its misc lines and rolls the voucher into all three levels.
        /// Deduct already holds the misc amounts added by FindP3tot, and the four fixed slots are
        /// added here. Example: Gpay 10000, slots 0 to 3 of 100, 0, 200, 0 and one misc 50 give
        /// Deduct 350 and net 9650.
        /// </summary>
        private void disptot(string Tnum, string Dt, string vr, string Tocod)
        {
            string dt = "";
            long net = 0;

            for (int i = 0; i <= 3; i++)
            {
                Deduct +=  HTotal[i];
            }
            net =  Gpay-Deduct;
            Tdeduct += Deduct;
            Tnet += net;
            TGross += Gpay;
            Pdeduct += Deduct;
            Pnet += net;
            PGross += Gpay;
            STdeduct += Deduct;
            STnet += net;
            STGross += Gpay;

            // Keeps characters 0 to 5 and 8 to 9 of the date text, so AA/BB/CCDD prints as
            // AA/BB/DD; the value needs at least 10 characters.
            dt = Dt.Substring(0, 6) + Dt.Substring(8, 2);
            // The token column shows seven characters of lcno from index 8, so lcno needs at least
            // 15 characters. The Misc column always shows "-" because misc amounts print on their
            // own lines below.
            strrpttext.Append(string.Format("\r\n{0,-10}{1,-9}{2,7}{3,2}{4,-20}{5,12}{6,8}{7,8}{8,8}{9,8}{10,8}{11,12}{12,13}{13,5}",dt,Tnum.ToString().Substring(8,7),vr,"",Doname,Gpay,string.Format("{0:####}", HTotal[0].ToString()),
                    string.Format("{0:####}", HTotal[1].ToString()),
                    string.Format("{0:####}", HTotal[2].ToString()),
                    string.Format("{0:####}", HTotal[3].ToString()),
                    "-",Deduct, net,clsReportUtil.GetSubTreasuryName(Tocod.ToString())));
            lineCount += 1;
            // Only positive misc amounts get a line, with the subject right-aligned to column 59,
            // and each such line counts toward the page.
            for (int i = 4; i <= miscount + 3; i++)
            {
                if (HTotal[i] > 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,59}:{1,8}", sub[i], HTotal[i].ToString()));
                    lineCount++;
                }
            }
            // Both roll-ups cover slots 0 to miscount+3 and run before the misc slots are zeroed.
            PgrTotalCount(HTotal);
            StrTotalCount(HTotal);
            for (int i = 4; i <= miscount + 3; i++)
            {
                HTotal[i] = 0;

            }

        }

        /// <summary>
        /// Resets the per-voucher state. This must happen between vouchers because FindP4tot adds
        /// onto slots 1 to 3 and Gpay is summed row by row.
        /// </summary>
        private void ClearArr()
        {
            Gpay = 0;
            Deduct = 0;
            for (long i = 0; i <= 29; i++)
            {
                HTotal[i] = 0;
            }
        }


        /// <summary>
        /// Prints the sub-office total line from the ST fields and STTotal, then tab-indented misc
        /// lines for positive slots, and resets the sub-office level.
        /// </summary>
        private void dispstrtot()
        {
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-4}{2,-20}{3,12}{4,8}{5,8}{6,8}{7,8}{8,8}{9,12}{10,13}", "Subtr.Total","", "", STGross,
                    string.Format("{0:#,###}", STTotal[0].ToString()),
                    string.Format("{0:#,###}", STTotal[1].ToString()),
                    string.Format("{0:#,###}", STTotal[2].ToString()),
                    string.Format("{0:#,###}", STTotal[3].ToString()),
                    "-",STdeduct,STnet));
            lineCount++;

            for (int i = 4; i <= miscount + 3; i++)
            {
                if (STTotal[i] > 0)
                {
                    strrpttext.Append(string.Format("\r\n\t{0,59}:{1,8}", sub[i], STTotal[i].ToString()));
                    lineCount++;
                }
            }
            // Only registered slots are zeroed; higher slots never receive values.
            for (int i = 0; i <= miscount + 3; i++)
            {
                STTotal[i] = 0;
            }
            STdeduct = 0;
            STnet = 0;
            STGross = 0;

        }

        /// <summary>
        /// Chooses the label from characters 2 to 3 of pg: "09" gives COMMUTATION, "10" gives
        /// D.C.R.G, and anything else gives the group name for the first two characters. pg
        /// therefore needs at least 4 characters.
        /// </summary>
        private void DispPgrTot(string pg)
        {
            string gname = "";
            if (pg.Substring(2, 2) == "09")
            {
                gname = "COMMUTATION";
            }
            else if (pg.Substring(2, 2) == "10")
            {
                gname = "D.C.R.G ";
            }
            else
            {
                gname = clsReportUtil.GetGroupName(pg.Substring(0,2));
            }
            strrpttext.Append(string.Format("\r\n\t{0,-15}{1,-9}{2,15}{3,12}{4,8}{5,8}{6,8}{7,8}{8,8}{9,12}{10,13}", gname, "-Total", "",PGross,
                string.Format("{0:#,###}", PTotal[0].ToString()),
                string.Format("{0:#,###}", PTotal[1].ToString()),
                string.Format("{0:#,###}", PTotal[2].ToString()),
                string.Format("{0:#,###}", PTotal[3].ToString()),
                "-",Pdeduct,Pnet));
            lineCount++;
            for (int i = 4; i <= miscount + 3; i++)
            {
                if (PTotal[i] > 0)
                {
                    strrpttext.Append(string.Format("\r\n\t{0,59}:{1,8}", sub[i], PTotal[i].ToString()));
                    lineCount++;
                }
            }
            // Runs before PTotal is zeroed; this is the only path into GTotal, so the grand slot
            // columns equal the sum of all printed group totals.
            GrTotal(PTotal);

            for (int i = 0; i <= miscount + 3; i++)
            {
                PTotal[i] = 0;
            }
            Pdeduct = 0;
            Pnet = 0;
            PGross = 0;
        }

        /// <summary>
        /// Gross, deduction and net come from the T fields accumulated directly in disptot, while
        /// the slot columns come from GTotal. lineCount grows by a flat 3 whatever the number of
        /// misc lines, and there is no page check here.
        /// </summary>
        private void dispGrtot()
        {
            strrpttext.Append(string.Format("\r\n{0,-10}{1,-9}{2,-20}{3,12}{4,8}{5,8}{6,8}{7,8}{8,8}{9,12}{10,13}", "Gr.Total", "", "", TGross,
                string.Format("{0:#,###}", GTotal[0].ToString()),
                string.Format("{0:#,###}", GTotal[1].ToString()),
                string.Format("{0:#,###}", GTotal[2].ToString()),
                string.Format("{0:#,###}", GTotal[3].ToString()),
                "-",Tdeduct,Tnet));
            for (int i = 4; i <= miscount + 3; i++)
            {
                if (GTotal[i] > 0)
                {
                    // Misc lines at this level use a 50-wide label and a 15-wide amount, unlike
                    // the group and sub-office lines.
                    strrpttext.Append(string.Format("\r\n\t{0,50}:{1,15}", sub[i], GTotal[i].ToString()));
                }
            }
            lineCount += 3;
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
        }


        /// <summary>
        /// Adds the field HTotal into PTotal over the registered slots; the caller passes that same
        /// array.
        /// </summary>
        private void PgrTotalCount(long[] HTotal1)
        {
            for (int i = 0; i <= miscount + 3; i++)
            {
                PTotal[i] += HTotal[i];
            }
        }

        private void GrTotal(long[] _PTotal)
        {
            for (int i = 0; i <= miscount + 3; i++)
            {
                GTotal[i] += _PTotal[i];
            }
        }

        private void StrTotalCount(long[] _HTotal)
        {
            for (int i = 0; i <= miscount + 3; i++)
            {
                STTotal[i] += _HTotal[i];
            }
        }


        /// <summary>
        /// m_rptpagehead is cleared first because PageHeading appends with +=; otherwise each page
        /// would repeat every earlier header.
        /// </summary>
        private void NewPage(string TOCode)
        {
            m_rptpagehead = "";
            PageHeading(TOCode);
            strrpttext.Append(m_rptpagehead);
            strrpttext.Append(m_rptcolhead);
        }

        /// <summary>
        /// Fetches three deduction sets for voucher tno with flags F, C and O. Slot 1 sums the F
        /// rows whose dpcode characters 11 to 13 equal "492", slot 2 sums the C rows with "772",
        /// and slot 3 sums every O row. Amounts are added rather than assigned, which relies on
        /// ClearArr; dpcode needs at least 14 characters for the first two sets.
        /// </summary>
        private void FindP4tot(string tno)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptSP1 = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();

            dtrptded1 = objrptSP1.GetAll23P4Deduct(tno, "F");
            dtrptded2 = objrptSP1.GetAll23P4Deduct(tno, "C");
            dtrptded3 = objrptSP1.GetAll23P4Deduct(tno, "O");

            if (dtrptded1.Rows.Count > 0)
            {


                foreach (DataRow drRecord in dtrptded1.Rows)
                {
                    if (drRecord["dpcode"].ToString().Substring(11, 3) == "492")
                    {
                        HTotal[1] = HTotal[1] + (drRecord["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["amt"].ToString()));
                    }
                }
            }
            if (dtrptded2.Rows.Count > 0)
            {
                foreach (DataRow drRecord in dtrptded2.Rows)
                {
                    if (drRecord["dpcode"].ToString().Substring(11, 3) == "772")
                    {
                        HTotal[2] = HTotal[2] + (drRecord["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["amt"].ToString()));
                    }
                }
            }

            if (dtrptded3.Rows.Count > 0)
            {
                foreach (DataRow drRecord in dtrptded3.Rows)
                {
                    HTotal[3] = HTotal[3] + (drRecord["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["amt"].ToString()));
                }
            }

        }

        /// <summary>
        /// Routes each deduction row by its data. A row with the exact dpcode sets slot 0, and the
        /// last such row wins. A row with a non-empty ordr goes to a misc slot and is added to
        /// Deduct here. Rows matching neither test are ignored.
        /// </summary>
        private void FindP3tot(string tno)
        {
            int i = 0;
            bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptSP1 = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            dtrptded = objrptSP1.GetAll23P3Deduct(tno);
            bool first1 = true;

            if (dtrptded.Rows.Count > 0)
            {
                foreach (DataRow drRecord in dtrptded.Rows)
                {
                    if (drRecord["dpcode"].ToString() == "844300800AJ000F")
                    {
                        HTotal[0] = drRecord["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["amt"].ToString());
                    }
                    else if (drRecord["ordr"].ToString().Length > 0)
                    {
                        // A registered slot with the same ordr gets the row's amount assigned, not
                        // added. Example: with ord[4]=7, a row with ordr 7 and amt 30 sets
                        // HTotal[4] to 30 and raises Deduct by 30.
                        for (i = 4; i <= miscount + 3; i++)
                        {
                            if (ord[i] == Convert.ToInt32(drRecord["ordr"].ToString()))
                            {
                                HTotal[i] = drRecord["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["amt"].ToString());
                                Deduct += HTotal[i];
                                first1 = false;
                            }
                        }
                        // If no slot matched, the next free slot is registered with this row's
                        // subject and ordr. Example: with miscount 0, ordr 7 and amt 50 gives
                        // ord[4]=7, HTotal[4]=50, Deduct+50 and miscount 1. Later vouchers reuse
                        // the same slot.
                        if (first1)
                        {
                            HTotal[4 + miscount] += drRecord["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["amt"].ToString());
                            sub[4 + miscount] = drRecord["subject"].ToString();
                            ord[4 + miscount] = Convert.ToInt32(drRecord["ordr"].ToString());
                            Deduct += HTotal[4 + miscount];
                            miscount++;
                        }
                        // The flag is reset for each row so that one match does not suppress
                        // registration for the next row.
                        first1 = true;
                    }
                }
            }
        }
        /// <summary>
        /// Prints the commutation vouchers for a two-character group code and the date range. It
        /// uses the same voucher-break logic as GenerateReport, but subgroups break on pgrp
        /// characters 2 to 3, and there is no sub-office break. Its vouchers pass through disptot,
        /// so they feed every running level and VrCount. An empty result prints nothing.
        /// </summary>
        private void FindCommuttot(string fromdate, string todate, string pgrp, string TOCode)
        {
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            dtTemp1 = objrptCR.GetCommuteRecordsfor23LOP(fromdate, todate, pgrp);
            bool first = true;
            string date = "";
            string token = "";
            string lastno = "";
            string plastno = "";
            string TAsubTX = "";
            if (dtTemp1.Rows.Count > 0)
            {
                foreach (DataRow drRecord in dtTemp1.Rows)
                {
                    if (lineCount > 60)
                    {
                        lineCount = 13;
                        strrpttext.Append(Getline());
                        strrpttext.Append(clsReportUtil.PageBreak());
                        NewPage(TOCode);
                    }
                    if (first)
                    {
                        first = false;

                        lastno = drRecord["lcno"].ToString().Trim();
                        plastno = drRecord["pgrp"].ToString().Trim();
                        date = drRecord["TrDate"].ToString().Trim();
                        token = drRecord["Voucherno"].ToString().Trim();
                        Doname = drRecord["Dodesc"].ToString().Trim();
                        TAsubTX = drRecord["Tocode"].ToString().Trim();
                        // The first row's desc1 serves as the section heading; each subgroup
                        // change prints the new row's desc1 the same way.
                        strrpttext.Append(string.Format("\r\n\t{0,-25}", drRecord["desc1"].ToString()));
                    }
                    if (lastno != drRecord["lcno"].ToString().Trim())
                    {
                        FindP4tot(lastno);
                        FindP3tot(lastno);
                        disptot(lastno, date, token, TAsubTX);
                        VrCount++;
                        ClearArr();
                    }
                    // The finished subgroup is closed with DispPgrTot, which maps its characters 2
                    // to 3 to the COMMUTATION or D.C.R.G label.
                    if (plastno.ToString().Substring(2, 2) != drRecord["Pgrp"].ToString().Substring(2, 2))
                    {
                        strrpttext.Append(Getline());
                        DispPgrTot(plastno);
                        strrpttext.Append(Getline());
                        strrpttext.Append(string.Format("\r\n\t{0,-25}", drRecord["desc1"].ToString()));
                    }
                    Gpay += drRecord["Amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRecord["Amt"].ToString());

                    lastno = drRecord["lcno"].ToString().Trim();
                    plastno = drRecord["pgrp"].ToString().Trim();
                    date = drRecord["TrDate"].ToString().Trim();
                    token = drRecord["Voucherno"].ToString().Trim();
                    Doname = drRecord["Dodesc"].ToString().Trim();
                    TAsubTX = drRecord["Tocode"].ToString().Trim();
                }

                // Flushes the last voucher and subgroup. The closing ClearArr hands the caller
                // empty per-voucher state.
                FindP4tot(lastno);
                FindP3tot(lastno);
                disptot(lastno, date, token, TAsubTX);
                VrCount++;
                strrpttext.Append(Getline());
                DispPgrTot(plastno);
                strrpttext.Append(Getline());
                ClearArr();

            }
        }

        #endregion
    }
}
