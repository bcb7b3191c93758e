/*
 * Builds a plain-text CR report for one sub account and date range in a single StringBuilder and
 * exposes it through ReportText. GenerateCRReport must run first. It stores the dates that
 * PageHeading reads, builds the column and page heading strings, and loads a detail table and an
 * abstract table through clsSPFrptDB. It then writes the detail section and, after a page break,
 * the abstract. The detail pass walks rows in the order returned and closes a group whenever the
 * LC number, the three characters after position 11 of the DP code, or its first eleven characters
 * change. Totals roll up from LC line to subhead, head and grand total. The shared fields
 * lineCount and pageNo drive page breaks and page numbers across both sections.
 */
using System;
using System.Text;
using System.Data;

using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsCRrptBZ
    {
        #region "Defined Variabled"
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private char spaceChar = ' ';
        /// <summary>
        /// Width of every dashed rule: "-".PadLeft(105, '-') yields 105 dashes.
        /// </summary>
        private Int32 lineLength = 105;
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Lines written on the current page. A break happens once it passes 60, and it is then set
        /// to 15 to cover the page heading and head block.
        /// </summary>
        private long lineCount = 0;
        /// <summary>
        /// Running totals: crfatot gathers LC lines for the current three-character subhead,
        /// MheadTotal for the current eleven-character head, and Grtot for all heads. Each is
        /// zeroed after it is printed.
        /// </summary>
        private double Grtot = 0;
        private double crfatot = 0;
        private double MheadTotal = 0;
        private bool hd2;

        /// <summary>
        /// Shared by the detail and abstract sections, so abstract pages continue the detail
        /// numbering.
        /// </summary>
        private Int64 pageNo = 0;

        #endregion

        #region "Property Declaration"
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptcolhead1;
        /// <summary>
        /// Built by PageHeading and written again after every page number.
        /// </summary>
        private string m_rptpagehead;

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

        /// <summary>
        /// Appends to m_rptcolhead rather than replacing it. NewPage writes the result under each
        /// head block.
        /// </summary>
        private void ReportColumnHeading()
        {           
            m_rptcolhead += "-".PadLeft(lineLength, '-');
           m_rptcolhead +=  string.Format("\r\n\t{0,-10}{1,-20}{2,-20}{3,-15}{4,-20}{5,-20}",
                "Date","     Vr.No","LC. NO","     Description","          C.R","      Remarks");

            m_rptcolhead += "\r\n\t"; //new line
            m_rptcolhead += "-".PadLeft(lineLength, '-');

        }
        /// <summary>
        /// Heading for GenerateAbsReport, kept in its own field so it does not mix with the detail
        /// heading.
        /// </summary>
        private void ReportAbsColumnHeading()
        {
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
            m_rptcolhead1 += string.Format("\r\n\t{0,-10}{1,15}{2,10}{3,-10}",
                "S.No", "DP Code","", "     Amount");

            m_rptcolhead1 += "\r\n\t"; //new line
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');

        }
        /// <summary>
        /// Rule that starts on a new tab-indented line. It is used around totals and before page
        /// breaks.
        /// </summary>
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');

        }

        private string fromdate1;
        private string todate1;
        private string TOCode1;
      
        private DataTable dtrptCR;
        private DataTable dtrptCR1;
        /// <summary>
        /// Adjustment flag and sign of the previous row. They are passed to disptot when that row's
        /// LC group is closed, so they describe the group being printed, not the current row.
        /// </summary>
        private string am;
        private string amsign;

  
        /// <summary>
        /// Entry point. The dates and treasury code are stored before PageHeading runs because it
        /// reads fromdate1 and todate1. Any failure is rethrown as ApplicationException carrying
        /// only the message, so the original exception type and stack trace do not reach the
        /// caller.
        /// </summary>
        public void GenerateCRReport(string sacno, string sfromdate, string stodate,string TOCode)
        {
            fromdate1 = sfromdate;
            todate1 = stodate;
            TOCode1 = TOCode;
            clsSPFrptDB objdb = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                PageHeading();
                strrpttext.Append("\r\n" );
                // Both tables are loaded before either section is written. GenerateReport sets
                // m_rptText to the detail text only, and GenerateAbsReport later overwrites it
                // with the full text.
                dtrptCR = objdb.GetCRReportRecords(sacno, sfromdate, stodate,TOCode);
                dtrptCR1 = objdb.GetABSCRReportRecords(sacno, sfromdate, stodate, TOCode);
                GenerateReport();

                ReportAbsColumnHeading();
                strrpttext.Append(clsReportUtil.PageBreak());
                GenerateAbsReport();
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

         /// <summary>
         /// Writes the detail section. Each row's amount is added to TokTot only after the group
         /// checks, so a row that starts a new group is counted in the new group. Every DP code
         /// needs at least 14 characters; a shorter one makes Substring throw, and the error is
         /// rewrapped.
         /// </summary>
         void GenerateReport()
        {
            
            bool first = true;
            string cpdpcode = "";
            string vdate = "";
            string vr = "";
            string lcno = "";
            string stocode1 = "";
            try
            {
                 // With no rows nothing is written here. Page 1 and its heading are printed only
                 // on the first row.
                 if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow  dtrow in dtrptCR.Rows)
                    {
                        // This check runs before the first-row block. lineCount starts at 0, so
                        // the first row never triggers a break.
                        if (lineCount > 60)
                        {
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            pageNo++;
                            strrpttext.Append(string.Format("\r\n\t{0,85}", "Page No :" + pageNo.ToString()));
                            strrpttext.Append(m_rptpagehead);
                            NewPage(cpdpcode);
                            lineCount = 15;
                        }
                        // The first row seeds the tracking values and prints page 1 with its head
                        // block, so the group tests below see no change for this row.
                        if (first)
                        {
                            cpdpcode = dtrow["DPCode"].ToString().Trim();
                            first = false;
                            lcno = dtrow["lcno"].ToString().Trim();
                            vdate = dtrow["TrDate"].ToString().Trim();
                            vr = dtrow["Voucherno"].ToString().Trim();
                            stocode1 = dtrow["stocode"].ToString().Trim();
                            pageNo++;
                            strrpttext.Append(string.Format("\r\n\t{0,85}", "Page No :" + pageNo.ToString()));
                            strrpttext.Append(m_rptpagehead);
                            NewPage(cpdpcode);
                            lineCount = 15;
                        }
                        // The LC number changed within the same head. Print the finished LC line,
                        // and, if the three-character subhead also changed, print its subtotal.
                        // The row's code is compared untrimmed, while cpdpcode is trimmed.
                        if (lcno != dtrow["lcno"].ToString().Trim() && (cpdpcode.Substring(0, 11) == dtrow["dpcode"].ToString().Substring(0, 11)))
                        {
                            disptot(lcno, vdate, vr, cpdpcode, stocode1, am, amsign);
                            if (cpdpcode.Substring(11, 3) != dtrow["dpcode"].ToString().Substring(11, 3))
                            {
                                dispcrfatot(cpdpcode.Substring(11, 3), am, amsign);
                            }
                            TokTot = 0;
                        }
                        // The head changed. Close the LC line, the subhead subtotal and the head
                        // total, then print the new head block and count nine more lines for it.
                        if (cpdpcode.Substring(0, 11) != dtrow["dpcode"].ToString().Substring(0, 11))
                        {
                            disptot(lcno, vdate, vr, cpdpcode, stocode1, am, amsign);
                            TokTot = 0;
                            dispcrfatot(cpdpcode.Substring(11, 3), am, amsign);

                            DispPgrTot();

                            NewPage(dtrow["dpcode"].ToString());
                            lineCount += 9;
                        }
                        Findpaytot(dtrow);

                        // Keep this row's values for the next row's comparisons and for the
                        // closing calls after the loop.
                        lcno = dtrow["lcno"].ToString().Trim();
                        vdate = dtrow["TrDate"].ToString().Trim();
                        vr = dtrow["Voucherno"].ToString().Trim();
                        cpdpcode = dtrow["DPCode"].ToString().Trim();
                        stocode1 = dtrow["stocode"].ToString().Trim();
                        am = dtrow["am"].ToString();
                        amsign = dtrow["amsign"].ToString();
                    }
                    // Flush the last LC line, subhead, head and grand total, since the loop never
                    // closes the final group.
                    disptot(lcno, vdate, vr, cpdpcode, stocode1, am, amsign);

                    dispcrfatot(cpdpcode.Substring(11, 3), am, amsign);

                    DispPgrTot();
                    dispGrtot();

                }
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }
         /// <summary>
         /// Prints four code levels of a DP code, each with a description looked up by a
         /// zero-padded prefix. For a code starting 12345678901 it shows 1234 (looked up as
         /// 123400000), 56 (123456000), 789 (123456789) and 01 (subheading for 12345678901), then
         /// the column heading.
         /// </summary>
         void NewPage(string dpcode)
         {
             strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(0, 4), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 4) + "00000")));
             strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 6) + "000")));
             strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(6, 3), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.ToString().Substring(0, 9))));
             strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(9, 2).ToUpper(), spaceChar, clsReportUtil.GetmBudSubheading(dpcode.Substring(0, 11))));
             strrpttext.Append("\r\n\t");
             strrpttext.Append(m_rptcolhead);
         }

        double TokTot=0;
         /// <summary>
         /// Prints one LC line from the amount gathered in TokTot, adds or deducts it in the
         /// subhead and head totals, then zeroes TokTot.
         /// </summary>
         void disptot(string Tnum, string Dt, string vr, string dpcode, string stocode,string am,string amsign)
        {
            // Keeps the LC number after its first eight characters. A 15-character value gives 7
            // characters and a 17-character value gives 9. Any other length gives 6, which needs
            // at least 14 characters.
            if (Tnum.Length ==15)
                Tnum = Tnum.Substring(8, 7);
            else if (Tnum.Length == 17)
                Tnum = Tnum.Substring(8, 9);
            else
                Tnum = Tnum.Substring(8, 6);

            string stoname = clsReportUtil.GetSubTreasuryName(stocode);
            // A page break here repeats the head block of the group being printed.
            if (lineCount > 60)
            {
                strrpttext.Append(Getline());
                strrpttext.Append(clsReportUtil.PageBreak());
                pageNo++;
                strrpttext.Append(string.Format("\r\n\t{0,85}", "Page No :" + pageNo.ToString()));
                strrpttext.Append(m_rptpagehead);
                NewPage(dpcode);
                 lineCount = 15;
            }
            
            // An am of "1" prints a plain line that is added. Otherwise a marker line comes first,
            // amsign decides whether to add or deduct, and the extra line is counted.
            if (am == "1")
            {
                // TokTot.ToString(".00") fixes two decimals before formatting. The outer #### is
                // applied to a string and changes nothing, so 1234.5 prints as 1234.50 and 0 as
                // .00.
                strrpttext.Append(string.Format("\r\n\t{0,-14}{1,-20}{2,-20}{3,-14}{4,15}{5,7}",
                    Dt, vr, Tnum, dpcode.Substring(11, 3), string.Format("{0:####}", TokTot.ToString(".00")), stoname));
                crfatot += TokTot;
                MheadTotal += TokTot;
            }
            else
            {
                if (amsign.Trim() == "+")
                {
                    strrpttext.Append("\n ADD AM");
                    strrpttext.Append(string.Format("\r\n\t{0,-14}{1,-20}{2,-17}{3,-14}{4,15}{5,7}",
                        Dt, vr, Tnum, dpcode.Substring(11, 3), string.Format("{0:####}", TokTot.ToString(".00")), stoname));
                    crfatot += TokTot;
                    MheadTotal += TokTot;
                }
                else
                {
                    strrpttext.Append("\n Deduct AM");
                    strrpttext.Append(string.Format("\r\n\t{0,-14}{1,-20}{2,-17}{3,-14}{4,15}{5,7}",
                        Dt, vr, Tnum, dpcode.Substring(11, 3), string.Format("{0:####}", TokTot.ToString(".00")), stoname));
                    crfatot -= TokTot;
                    MheadTotal -= TokTot;
                   
                }
                lineCount++;
            }
             
            lineCount++;
            TokTot = 0;
        }
        /// <summary>
        /// Prints the subtotal for a three-character subhead. Code 492 is labelled 492 FA(-); every
        /// other code is labelled 772 CR. Its page break writes no head block or column heading.
        /// </summary>
        void dispcrfatot(string dpcode, string am, string amsign)
         {
             if(dpcode=="492" )
             { dpcode = "492 FA(-)"; }
             else
             dpcode = "772 CR";
             if (lineCount > 60)
             {
                 strrpttext.Append(Getline());
                 strrpttext.Append(clsReportUtil.PageBreak());
                 pageNo++;
                 strrpttext.Append(string.Format("\r\n\t{0,85}", "Page No :" + pageNo.ToString()));
                 strrpttext.Append(m_rptpagehead);
                 lineCount = 15;
             }
             strrpttext.Append(string.Format("\r\n\t{0,-10}{1,-20}{2,-17}{3,-14}{4,15}",
                 "","","",dpcode, string.Format("{0:####}",crfatot.ToString(".00"))));
             lineCount++;
             crfatot = 0;
         }
         /// <summary>
         /// Prints the head total between rules, adds it to the grand total and zeroes it for the
         /// next head.
         /// </summary>
         void DispPgrTot()
         {
             strrpttext.Append(Getline());
             strrpttext.Append(string.Format("\r\n\t{0,-61}{1,15}",
                 "Total", string.Format("{0:####}",MheadTotal.ToString(".00"))));
             strrpttext.Append(Getline());
             lineCount += 3;
             Grtot += MheadTotal;
             MheadTotal = 0;
         }
         /// <summary>
         /// Grand total line between rules; lineCount is not advanced.
         /// </summary>
         void dispGrtot()
         {
             strrpttext.Append(Getline());
             strrpttext.Append(string.Format("\r\n\t{0,-61}{1,15}",
                 "Gr.Total", string.Format("{0:####}",Grtot.ToString(".00"))));
             strrpttext.Append(Getline());
         }


        private void Findpaytot(DataRow dtrow1)
        {

            TokTot += dtrow1["amount"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dtrow1["Amount"].ToString());
        }
        /// <summary>
        /// Both dates need at least 10 characters. Positions 3-4 print before 0-1, so AA/BB/CCCC
        /// shows as BB/AA/CCCC. The sub account number comes from clsReportUtil.ReportSANO, not
        /// from the sacno argument.
        /// </summary>
        void PageHeading()
        {
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead +="\r\n\t" + "From:".PadLeft(1, spaceChar) +
                            (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15,spaceChar)
                        +"To:"+
                         todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) +"\n";
           m_rptpagehead +="\r\n\tSub Account No.:"+ clsReportUtil.ReportSANO;
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_reporthead);
            
        }

        /// <summary>
        /// Writes the abstract: one numbered line per eleven-character DP code prefix with its
        /// signed total, then a grand total. MheadTotal and Grtot are zeroed first so detail totals
        /// do not carry over. This section has no page-break checks.
        /// </summary>
        void GenerateAbsReport()
        {
            bool first = true;
            int i = 1;
            string cpdpcode = "";
            MheadTotal = 0;
            Grtot = 0;
            try
            {
                // The page number, heading and title print even when the table has no rows.
                pageNo++;
                strrpttext.Append(string.Format("\r\n\t{0,85}", "Page No :" + pageNo.ToString()));
                strrpttext.Append(m_rptpagehead);
                strrpttext.Append(string.Format("\r\n\t{0,-50}", "ABSTRACT REPORT"));
                if (dtrptCR1.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptCR1.Rows)
                    {
                      
                        if (first)
                        {
                            strrpttext.Append("\r\n\t" + m_rptcolhead1);
                            cpdpcode = dtrow["DPCode"].ToString().Trim();
                            first = false;
                        }

                        // The prefix changed. Print the finished group with its serial number and
                        // start the next one.
                        if (cpdpcode.Substring(0, 11) != dtrow["DPCode"].ToString().Substring(0, 11))
                        {
                            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,16}{2,4}{3,15}",
                                i, cpdpcode.Substring(0, 11),"", string.Format("{0:####}",MheadTotal.ToString(".00"))));
                             i++;
                            Grtot += MheadTotal;
                            MheadTotal = 0;
                            lineCount++;
                        }
                        // Rows signed "-" are subtracted; any other sign adds. A null amount
                        // counts as 0. For example, +100 and -30 under one prefix give 70.00.
                        if (dtrow["amsign"].ToString() == "-")
                            MheadTotal -= Convert.IsDBNull(dtrow["Amount"]) ? 0 : Convert.ToDouble(dtrow["Amount"]);
                        else
                            MheadTotal += Convert.IsDBNull(dtrow["Amount"]) ? 0 : Convert.ToDouble(dtrow["Amount"]);

                        cpdpcode = dtrow["DPCode"].ToString().Trim();
                    }

                    // The last group, which the loop never closes.
                    strrpttext.Append(string.Format("\r\n\t{0,-10}{1,16}{2,4}{3,15}",
                            i, cpdpcode.Substring(0, 11), "", string.Format("{0:####}",MheadTotal.ToString(".00"))));
                    lineCount++;
                    Grtot += MheadTotal;
                    strrpttext.Append(Getline());
                    strrpttext.Append(string.Format("\r\n\t{0,-30}{1,15}",
                         "Grand Total", string.Format("{0:####}",Grtot.ToString(".00"))));
                    strrpttext.Append(Getline());
                    lineCount += 3;
                }
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            // A final page break, after which the text of both sections becomes ReportText.
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }
    }
}
