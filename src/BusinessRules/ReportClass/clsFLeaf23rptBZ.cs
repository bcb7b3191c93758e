/*
 * Produces a 132-column text report of sub-account 23 rows between two dates for a TO code,
 * grouped into vouchers by lcno and into groups by pgrp. Rows are summed per voucher into HTotal
 * by status code. At each voucher boundary, FindP4tot fetches two deduction amounts, and disptot
 * prints three lines and folds the voucher into MhTotal. At each group boundary, DispPgrTot prints
 * MhTotal and folds it into GTotal before clearing it, and FindCommuttot runs the same logic over
 * commute records for the finished group. lineCount, pageNo, VrCount, Fan, CR and the three arrays
 * are shared by all these steps, so calls must keep the order used in GenerateReport.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;
using bravoDor.DataAccess.ReportClass;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsFLeaf23rptBZ
    {        
        string m_title;
        string m_subtitle;
        string m_rptpagehead;
        string m_reporthead;
        string m_grouphead;
        string Mhcode;
        /// <summary>
        /// Lines on the current page; every row loop starts a new page once it passes 60.
        /// </summary>
        long lineCount;
        /// <summary>
        /// Running sum of every voucher's gross, printed as the gross column in dispGrtot.
        /// </summary>
        long Grt;
        long Gross;
        char spaceChar = ' ';
        /// <summary>
        /// Per-voucher amounts by slot: 0–15 come from status codes, 16 holds the CR deduction, 17
        /// the gross and 20 DP. ClearArr zeroes it between vouchers.
        /// </summary>
        long[] HTotal = new long[30];
        /// <summary>
        /// Grand totals, built by adding each group's MhTotal in GrTotal.
        /// </summary>
        long[] GTotal = new long[30];
        /// <summary>
        /// Group totals, built by adding each voucher's HTotal in PgrTotalCount and zeroed after
        /// DispPgrTot prints them.
        /// </summary>
        long[] MhTotal = new long[30];
        string des = "";
        /// <summary>
        /// Number of vouchers closed, shown at the end of the report.
        /// </summary>
        int VrCount;
        /// <summary>
        /// Starts at 0 and is incremented before each page heading, so the first page is 1.
        /// </summary>
        long pageNo;
        int lineLength = 132;

        string m_rptText;
        string m_rptcolhead;
        StringBuilder strrpttext = new StringBuilder();
        DataTable dtbleaf;
        DataTable dtrptded;
        DataTable dtTemp;
        DataTable dtTemp1;
        clsSPFrptDB objrptFleaf;
        /// <summary>
        /// Deduction amounts FindP4tot finds for the voucher being closed; disptot consumes them
        /// and resets both to 0.
        /// </summary>
        long Fan = 0;
        long CR = 0;
        string Doname = ""; 
                        
        
        public clsFLeaf23rptBZ()
        {

        }      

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

        
        /// <summary>
        /// Title, SubTitle and ReportHead must be set before this call, because PageHeading copies
        /// them into the page heading now and later headings read the same fields.
        /// </summary>
        public void GenerateFLeaf23Report( string fromdate, string todate,string TOCode )
        {
            try
            {
                objrptFleaf = new clsSPFrptDB();

                pageNo++;

                // Both headings are built before data is fetched; GenerateReport appends them to
                // the body on the first row and through NewPage.
                PageHeading();

                ReportColumnHeading();

                dtTemp = objrptFleaf.GetFLeaf23ReportRecords(fromdate, todate,TOCode);
               
                GenerateReport(fromdate, todate);
            }
            catch (Exception e)
            {
                // Only the message is kept.
                throw new ApplicationException(e.Message);
            }
            
        }


        
        private string Getline()
        {
            return ("\r\n" + "-".PadLeft(lineLength, '-'));
        }
               

        /// <summary>
        /// The three heading rows line up with the three rows disptot prints. Pen, Da, MA, IR, PG
        /// and MOC are slots 0–5, followed by gross and FA(-), slot 6. FA(+) is 7, COM 8, DCR 9, CR
        /// 16, MIS/GRANT 10 and MRE 11. DCRGI is 12 (status ICR), then PAY 13, HRA 14, CCA 15 and
        /// DP 20. m_rptcolhead is only appended to, so it is built once per instance.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n{0,-10}{1,-15}{2,13}{3,-13}{4,-13}{5,-13}{6,-13}{7,13}{8,-13}{9,9}{10,-5}", "  Date", "      Vr.No","Pen","         Da","          MA","         IR","           PG"," MOC","        Gross"," FA(-) ","Sub-tr");
            m_rptcolhead += String.Format("\r\n{0,10}{1,-15}{2,13}{3,-13}{4,-13}{5,-13}{6,-13}{7,8}", "","      Lc.No", "FA(+)", "         COM", "         DCR", "         CR", "          MIS/GRANT", "MRE");
            m_rptcolhead += String.Format("\r\n{0,-10}{1,-15}{2,13}{3,-13}{4,-13}{5,-13}{6,-13}", "","","DCRGI", "         PAY", "         HRA", "         CCA", "          DP");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }


        /// <summary>
        /// Page Title Heading
        /// </summary>
        private void PageHeading()
        {
            // Appends rather than assigns, so callers clear m_rptpagehead before each new page;
            // the first call starts from null, which concatenation treats as empty. The page
            // number is right-aligned in 85 characters.
            m_rptpagehead += String.Format("\r\n{0,85}", "Page No :" + pageNo.ToString());
            m_rptpagehead += "\r\n";
            m_rptpagehead += String.Format("\r\n{0,-70}", m_title);
            m_rptpagehead += String.Format("\r\n{0,-70}", m_subtitle);
            m_rptpagehead += String.Format("\r\n{0,-70}", m_reporthead);
            m_rptpagehead += "\r\n";
        }


       

        /// <summary>
        /// Builds a two-part heading from a code and a sub-major code. sSubMajor needs at least 6
        /// characters for Substring(4, 2), and the description keys are padded with zeros (sMHCode
        /// plus 00000, sSubMajor plus 000).
        /// </summary>
        private void GroupHead(string sMHCode, string sSubMajor)
        {
            m_grouphead = "";
            m_grouphead += String.Format("\r\n\n\t{0,5}:{1,2}{2,-40}", sMHCode, spaceChar, clsReportUtil.GetBudMINIDescription(sMHCode + "00000"));
            m_grouphead += String.Format("\t\t\t\t{0,5}:{1,2}{2,-40}", sSubMajor.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(sSubMajor + "000"));
        }
        /// <summary>
        /// Major Head Description
        /// </summary>
        private string GetHeading(string sMHCode, string sSubMajor)
        {
            GroupHead(sMHCode, sSubMajor);
            return (m_grouphead + "\r\n\t");
        }

        /// <summary>
        /// Generate Report
        /// </summary>
        private void GenerateReport(string fromdate, string todate)
        {
            // All three levels of totals start at zero for the run.
            for(long i=0;i<=29;i++)
            {
                GTotal[i]=0;
            }
            for(long i=0;i<=29;i++)
            {
                MhTotal[i]=0;
            }
            ClearArr();
            bool first = true;
            string tno="";
            string dpcode="";
            string pg="";
            string dt="";
            string p4tcode="";
            string vr="";
            string tocod="";
            try
            {
                strrpttext.Append("\r\n");
                lineCount = 0;

                // With no rows, only the closing rule and page break are added, with no heading.
                if (dtTemp.Rows.Count > 0)
                {

                    foreach (DataRow dr in dtTemp.Rows)
                    {

                        // Checked before the row is handled, so the page-break heading still uses
                        // the previous row's dpcode and pg; lineCount restarts at 10, and NewPage
                        // adds 7 more.
                        if (lineCount > 60)
                        {
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            pageNo++;
                            m_rptpagehead = "";
                            PageHeading();
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(string.Format("\r\n{0,10}:{1,3}", "Sub.Acc-no", "23"));
                            lineCount = 10;
                            NewPage(dpcode, pg);

                        }

                        // Seeds the tracking values from the first row so the boundary checks
                        // below compare it with its own values, and writes the first page heading;
                        // lineCount becomes 8 plus 7 from NewPage.
                        if (first == true)
                        {
                            dpcode = dr["DPCode"].ToString().Trim();
                            des = dr["Desc1"].ToString().Trim();
                            first = false;
                            tno = dr["lcno"].ToString().Trim();
                            pg = dr["pgrp"].ToString().Trim();
                            dt = dr["TrDate"].ToString().Trim();
                            vr = dr["voucherno"].ToString().Trim();
                            tocod = dr["Tocode"].ToString().Trim();
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(string.Format("\r\n{0,10}:{1,3}", "Sub.Acc-no", "23"));
                            lineCount = 8;
                            NewPage(dpcode, pg);
                        }

                        // A change of lcno closes the previous voucher: its deductions are
                        // fetched, it is printed and counted, and HTotal is cleared before this
                        // row is added.
                        if (tno != dr["lcno"].ToString())
                        {
                            FindP4tot(tno, dpcode);
                            disptot(tno, dt, vr, tocod);
                            VrCount = VrCount + 1;
                            ClearArr();
                        }

                        // A change in the first two characters of pgrp closes the group. This
                        // follows the voucher flush, so the closed voucher is already in MhTotal.
                        // Both pgrp values need at least 2 characters.
                        if (pg.ToString().Substring(0, 2) != dr["pgrp"].ToString().Substring(0, 2))
                        {
                            DispPgrTot();
                            strrpttext.Append(clsReportUtil.PageBreak());
                            pageNo++;
                            m_rptpagehead = "";
                            PageHeading();
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(string.Format("\r\n{0,10}:{1,3}", "Sub.Acc-no", "23"));
                            lineCount = 8;
                            // The new page shows the incoming row's DPCode and pgrp.
                            NewPage(dr["DPCode"].ToString(), dr["pgrp"].ToString());
                            // Commute records for the group that just ended are processed after
                            // the new group's page heading, using the two-character code taken
                            // from the previous pg.
                            FindCommuttot(fromdate, todate,pg.ToString().Substring(0,2));

                        }

                        // The row is added after any boundary handling, so it counts toward the
                        // voucher it belongs to.
                        Findpaytot(dr);
                        pg = dr["pgrp"].ToString().Trim();

                        tno = dr["lcno"].ToString();
                        dt = dr["TrDate"].ToString().Trim();
                        dpcode = dr["DPCode"].ToString().Trim();
                        tocod = dr["Tocode"].ToString().Trim();
                        vr = dr["voucherno"].ToString().Trim();
                    }

                    // The last voucher and group meet no boundary inside the loop, so they are
                    // closed here in the same order, followed by commute records for the last
                    // group and the grand total.
                    FindP4tot(tno, dpcode);
                    disptot(tno, dt, vr, tocod);
                    DispPgrTot();
                    ClearArr();
                    FindCommuttot(fromdate, todate, pg.ToString().Substring(0, 2));
                    dispGrtot();
                    // Counts the final voucher closed just above.
                    VrCount = VrCount + 1;
                    strrpttext.Append(string.Format("\r\n\n{0,-15}{1,-10}", "Total No. of Vouchers  :", VrCount.ToString()));
                    lineCount = lineCount + 1;

                }

            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            // Runs only when no exception was raised, as do the page break and the ReportText
            // assignment.
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }

        private void Findpaytot(DataRow dtrow1)
        {
            // Routes one row's amount into an HTotal slot by status; statuses not listed are
            // ignored. A blank amt adds 0; other text must parse as an Int32.
            switch (dtrow1["status"].ToString())
            {
                case "PEN":
                    HTotal[0] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "DA":
                    HTotal[1] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MA":
                    HTotal[2] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "IR":
                    HTotal[3] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "PG":
                    HTotal[4] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MOC":
                    HTotal[5] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "FAN":
                    HTotal[6] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "FAP":
                    HTotal[7] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "COM":
                    HTotal[8] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;                
                case "DCR":
                    HTotal[9] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MIS":
                    HTotal[10] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MRE":
                    HTotal[11] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                // ICR feeds slot 12, printed under the DCRGI heading.
                case "ICR":
                    HTotal[12] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "PAY":
                    HTotal[13] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "HRA":
                    HTotal[14] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "CCA":
                    HTotal[15] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                // DP goes to slot 20 because disptot fills 16 and 17 with CR and the gross.
                case "DP":
                    HTotal[20] += (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString())) ;
                    break;

            }
        }

        /// <summary>
        /// Prints one voucher and feeds it into the group total. Gross is the sum of slots 0–16
        /// plus slot 20, minus CR and twice FA(-): FA(-) is in the sum and is also a deduction.
        /// FA(-) already includes Fan from the deductions. For example, PEN 1000 + DA 200 + CR 50
        /// with Fan 30 gives 1280 − (2 × 30 + 50) = 1170.
        /// </summary>
        private void disptot(string Tnum, string Dt, string vr, string Tocod)
        {
            // Fan is added to slot 6 here, so FA(-) holds the FAN rows plus the deduction.
            HTotal[6] = HTotal[6] + Fan;
            HTotal[16] = CR;
            Gross = 0;
            // The loop includes slot 16 (CR) but not 17, which receives the gross only after this
            // sum.
            for (int i = 0; i <= 16; i++)
            {
                    Gross = Gross + (HTotal[i]);
            }
            Gross = Gross + (HTotal[20]);

            Gross = Gross - (2 * HTotal[6] + CR);

            Grt = Grt+(Gross);
            // Prints characters 8 to 14 of the lcno, so every lcno must have at least 15
            // characters; the last column is the name GetSubTreasuryName returns for the TO code.
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-10}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,8}{10,7}", Dt, Tnum.ToString().Substring(8,7), string.Format("{0:#,###}",HTotal[0].ToString()), string.Format("{0:#,###}",HTotal[1].ToString()), string.Format("{0:#,###}",HTotal[2].ToString()), string.Format("{0:#,###}",HTotal[3].ToString()), string.Format("{0:#,###}", HTotal[4].ToString()), string.Format("{0:#,###}", HTotal[5].ToString()), string.Format("{0:#,###}",Gross.ToString()), string.Format("{0:#,###}", HTotal[6].ToString()),clsReportUtil.GetSubTreasuryName(Tocod.ToString())));
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-10}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", vr, string.Format("{0:#,###}", HTotal[7].ToString()), string.Format("{0:#,###}", HTotal[8].ToString()), string.Format("{0:#,###}", HTotal[9].ToString()), string.Format("{0:#,###}", HTotal[16].ToString()), string.Format("{0:#,###}", HTotal[10].ToString()), string.Format("{0:#,###}", HTotal[11].ToString())));
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-10}{2,13}{3,13}{4,13}{5,13}{6,13}", "", "", string.Format("{0:#,###}", HTotal[12].ToString()), string.Format("{0:#,###}", HTotal[13].ToString()), string.Format("{0:#,###}", HTotal[14].ToString()), string.Format("{0:#,###}", HTotal[15].ToString()), string.Format("{0:#,###}", HTotal[20].ToString())));
            // Storing the gross in slot 17 lets PgrTotalCount carry it into MhTotal[17], the group
            // gross column.
            HTotal[17] = Gross;
            lineCount = lineCount + 3;
            // Reset so the next voucher does not inherit deductions when FindP4tot finds no
            // matching row.
            Fan = 0;
            CR = 0;
            PgrTotalCount(HTotal);
        }

        /// <summary>
        /// Clears all 30 slots so the next voucher starts from zero.
        /// </summary>
        private void ClearArr()
        {
            for (long i = 0; i <= 29; i++)
            {
                HTotal[i] = 0;
            }
            
        }

        /// <summary>
        /// Prints the grand totals from GTotal under the labels NonPlan and G.Total, with Grt as
        /// the gross column.
        /// </summary>
        private void dispGrtot()
        {
            strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,8}{10,7}", "NonPlan", "G.Total", string.Format("{0:#,###}", GTotal[0].ToString()), string.Format("{0:#,###}", GTotal[1].ToString()), string.Format("{0:#,###}", GTotal[2].ToString()), string.Format("{0:#,###}", GTotal[3].ToString()), string.Format("{0:#,###}", GTotal[4].ToString()), string.Format("{0:#,###}", GTotal[5].ToString()), string.Format("{0:#,###}", Grt.ToString()), string.Format("{0:#,###}", GTotal[6].ToString()),""));
            strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", GTotal[7].ToString()), string.Format("{0:#,###}", GTotal[8].ToString()), string.Format("{0:#,###}", GTotal[9].ToString()), string.Format("{0:#,###}", GTotal[16].ToString()), string.Format("{0:#,###}", GTotal[10].ToString()), string.Format("{0:#,###}", GTotal[11].ToString())));
            strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}", "", "", string.Format("{0:#,###}", GTotal[12].ToString()), string.Format("{0:#,###}", GTotal[13].ToString()), string.Format("{0:#,###}", GTotal[14].ToString()), string.Format("{0:#,###}", GTotal[15].ToString())));
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 5;
        }


        /// <summary>
        /// Adds slots 0–17 and 20 of the voucher into the group totals. The loop reads the HTotal
        /// field, which is the array disptot passes.
        /// </summary>
        private void PgrTotalCount(long[] HTotal1)
        {
            for (int i = 0; i <= 17; i++)
            {
                MhTotal[i] = MhTotal[i] + (HTotal[i]);
            }
            MhTotal[20] = MhTotal[20] + (HTotal[20]);
        }

        /// <summary>
        /// Adds slots 0–17 and 20 of the group into the grand totals.
        /// </summary>
        private void GrTotal(long[] _MhTotal)
        {
            for (int i = 0; i <= 17; i++)
            {
                GTotal[i] = GTotal[i] + (_MhTotal[i]);
            }
            GTotal[20] = GTotal[20] + (_MhTotal[20]);
        }

        /// <summary>
        /// Prints the group totals with MhTotal[17] as the gross, folds them into GTotal and only
        /// then zeroes MhTotal; zeroing first would drop the group from the grand total.
        /// </summary>
        private void DispPgrTot()
        {
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-10}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,8}{10,7}", "Total", "", string.Format("{0:#,###}", MhTotal[0].ToString()), string.Format("{0:#,###}", MhTotal[1].ToString()), string.Format("{0:#,###}", MhTotal[2].ToString()), string.Format("{0:#,###}", MhTotal[3].ToString()), string.Format("{0:#,###}", MhTotal[4].ToString()), string.Format("{0:#,###}", MhTotal[5].ToString()), string.Format("{0:#,###}", MhTotal[17].ToString()), string.Format("{0:#,###}", MhTotal[6].ToString()),""));
            strrpttext.Append(string.Format("\r\n{0,-15}{1,-10}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", MhTotal[7].ToString()), string.Format("{0:#,###}", MhTotal[8].ToString()), string.Format("{0:#,###}", MhTotal[9].ToString()), string.Format("{0:#,###}", MhTotal[16].ToString()), string.Format("{0:#,###}", MhTotal[10].ToString()), string.Format("{0:#,###}", MhTotal[11].ToString())));

            strrpttext.Append(string.Format("\r\n{0,-15}{1,-10}{2,13}{3,13}{4,13}{5,13}{6,13}", "", "", string.Format("{0:#,###}", MhTotal[12].ToString()), string.Format("{0:#,###}", MhTotal[13].ToString()), string.Format("{0:#,###}", MhTotal[14].ToString()), string.Format("{0:#,###}", MhTotal[15].ToString()), string.Format("{0:#,###}", MhTotal[20].ToString())));
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            GrTotal(MhTotal);
            lineCount = lineCount + 5;

            for (long i = 0; i <= 29; i++)
            {
                MhTotal[i] = 0;
            }
           
        }
        
        /// <summary>
        /// Writes the section heading for a dpcode of at least 11 characters, split into parts of
        /// 4, 2, 3 and 2 characters. Most parts get a description looked up by a 9-character key,
        /// such as the first 4 characters plus 00000 or the first 6 plus 000. The fourth part is
        /// looked up by the first 11 characters. pg needs at least 2 characters for the group name.
        /// The block counts as 7 lines and ends with the prebuilt column heading.
        /// </summary>
        private void NewPage(string dpcode,string pg)
        {
            // Descriptions longer than 40 characters are cut to 40.
            string DPDesc = clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 9));
            if (DPDesc.Length > 40)
            { DPDesc = DPDesc.Substring(0, 40); }
            strrpttext.Append(string.Format("\r\n\n{0,-20}:{1,-60}", dpcode, clsReportUtil.GetGroupName(pg.Substring(0, 2))));
            strrpttext.Append(string.Format("\r\n\n{0,-5}:{1,2}{2,-40}", dpcode.Substring(0, 4), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 4) + "00000")));
            strrpttext.Append(string.Format("\t\t\t\t{0,10}:{1,2}{2,-40}", dpcode.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 6) + "000")));
            strrpttext.Append(string.Format("\r\n\n{0,-5}:{1,2}{2,-40}", dpcode.Substring(6, 3), spaceChar, DPDesc));
            strrpttext.Append(string.Format("\t\t\t\t{0,10}:{1,2}{2,-40}", dpcode.Substring(9, 2).ToUpper(), spaceChar, clsReportUtil.GetmBudSubheading(dpcode.Substring(0, 11))));
            strrpttext.Append("\r\n");
            lineCount = lineCount + 7;
            strrpttext.Append(m_rptcolhead);
        }


        /// <summary>
        /// Fetches the deduction rows for voucher tno. A dpcode starting 2071 with 492 at
        /// characters 11–13 sets Fan, and one with 772 there sets CR. Each is assigned, not added,
        /// so with several matches the last one wins. Each dpcode needs at least 14 characters.
        /// </summary>
        private void FindP4tot(string tno,string dpcode)
        {
            clsSPFrptDB objrptFleaf1 = new clsSPFrptDB();
            dtrptded = objrptFleaf1.Get23P4Deduct(tno);
            if (dtrptded.Rows.Count > 0)
            {                
                foreach (DataRow dtrow in dtrptded.Rows)
                {
                    if (dtrow["dpcode"].ToString().Substring(11, 3) == "492" && dtrow["dpcode"].ToString().Substring(0, 4) == "2071")
                    
                        Fan = (dtrow["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow["amt"].ToString()));
                    
                    if (dtrow["dpcode"].ToString().Substring(11, 3) == "772" && dtrow["dpcode"].ToString().Substring(0, 4) == "2071")
                    
                        CR = (dtrow["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow["amt"].ToString()));
                    
                }
            }
        }


        /// <summary>
        /// Runs the voucher and group logic of GenerateReport over commute records for group pgrp
        /// between the two dates, writing into the same buffer and totals. A change in characters
        /// 2–3 of pgrp prints the group total and the incoming row's desc1 as a caption. It ends by
        /// closing its last voucher and printing its group total, which also folds that total into
        /// GTotal.
        /// </summary>
        private void FindCommuttot(string fromdate, string todate,string pgrp)
        {
            objrptFleaf = new clsSPFrptDB();
            dtTemp1 = objrptFleaf.GetCommuteRecordsfor23LOP(fromdate, todate,pgrp);
            bool first = true;
            string dpcode = "";
            string dt = "";
            string vr = "";
            string tno = "";
            string pg = "";
            string tocod = "";


            // With no commute rows, nothing is printed and the totals are untouched.
            if (dtTemp1.Rows.Count > 0)
            {

                foreach (DataRow dr in dtTemp1.Rows)
                {

                    // A page break within the list restarts lineCount at 5 before NewPage adds 7.
                    if (lineCount > 60)
                    {
                        strrpttext.Append(Getline());
                        strrpttext.Append(clsReportUtil.PageBreak());
                        pageNo++;
                        m_rptpagehead = "";
                        PageHeading();
                        strrpttext.Append(m_rptpagehead);
                        strrpttext.Append(string.Format("\r\n{0,10}:{1,3}", "Sub.Acc-no", "23"));
                        lineCount = 5;
                        NewPage(dpcode, pg);

                    }

                    if (first == true)
                    {
                        dpcode = dr["DPCode"].ToString().Trim();
                        first = false;
                        tno = dr["lcno"].ToString().Trim();
                        pg = dr["pgrp"].ToString().Trim();
                        dt = dr["TrDate"].ToString().Trim();
                        vr = dr["Voucherno"].ToString().Trim();
                        tocod = dr["Tocode"].ToString().Trim();
                        Doname = dr["Dodesc"].ToString().Trim();
                        string desc = dr["desc1"].ToString().Trim();

                        // The section heading is repeated for the first commute row only once
                        // lineCount is above 9.
                        if (lineCount > 9)
                        { NewPage(dpcode, pg); }
                    }

                    if (tno != dr["lcno"].ToString())
                    {
                        FindP4tot(tno, dpcode);
                        disptot(tno, dt, vr, tocod);
                        VrCount++;
                        ClearArr();
                    }
                    // Characters 2–3 of pgrp must exist, so pgrp needs at least 4 characters here.
                    if (pg.ToString().Substring(2, 2) != dr["Pgrp"].ToString().Substring(2, 2))
                    {
                        DispPgrTot();

                        strrpttext.Append(string.Format("\r\n\t{0,-25}", dr["desc1"].ToString()));
                    }

                    Findpaytot(dr);
                    tno = dr["lcno"].ToString().Trim();
                    pg = dr["pgrp"].ToString().Trim();
                    dt = dr["TrDate"].ToString().Trim();
                    vr = dr["Voucherno"].ToString().Trim();
                    dpcode = dr["DPCode"].ToString().Trim();
                    Doname = dr["Dodesc"].ToString().Trim();
                    string desc1 = dr["desc1"].ToString().Trim();
                    tocod = dr["Tocode"].ToString().Trim();
                }

                // Closes the last commute voucher and its group; ClearArr leaves HTotal empty for
                // the caller.
                FindP4tot(tno, dpcode);
                disptot(tno, dt, vr,tocod);
                VrCount++;
                DispPgrTot();
                ClearArr();

            }

        }

    }
}
