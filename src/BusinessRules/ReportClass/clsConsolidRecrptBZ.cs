using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using bravoDor.DataAccess;
using bravoDor.DataAccess.ReportClass;
 
namespace bravoDor.BusinessRules.ReportClass
{
    public class clsConsolidRecrptBZ
    {

        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private char spaceChar = ' ';
        /// <summary>
        /// Width of every dashed rule in characters, produced through PadLeft(lineLength).
        /// </summary>
        private int lineLength = 130;
        private long lineCount;
        private double G1tot;
        private double G2tot;
        private double G3tot;
        private long pageNo;
        private string subhead1;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptcolhead1;
        private string m_rptpagehead;
        private string m_grouphead;
        /// <summary>
        /// tot and ded hold the gross amount and deductions of the group being built; Displasttot
        /// nets them and zeroes both.
        /// </summary>
        private double tot;
        private double ded;
        private DataTable dtrptCR;
        private DataTable dtrptded;
        private DataTable dtrptpart2;
        private DataTable dtrptpart3;
        private StringBuilder strrpttext = new StringBuilder();
        clsSPFrptDB objrptCR;

        public clsConsolidRecrptBZ()
        {
        }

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


        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,10}{2,-15}{3,20}{4,15}",
                                          "SA.No", "", "Receipt Head", "", "Total--(Rs)");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // ReportColumnHeading and ReportColumnHeading1 produce identical text: m_rptcolhead
            // heads the part sections and m_rptcolhead1 the abstract page. Each adds 3 to
            // lineCount, the counter that Displasttot checks against its page-break threshold.
            lineCount += 3;
        }

        private void ReportColumnHeading1()
        {
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
            m_rptcolhead1 += string.Format("\r\n\t{0,-8}{1,10}{2,-15}{3,20}{4,15}",
                                          "SA.No", "", "Receipt Head", "", "Total--(Rs)");
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(lineLength, '-');
            lineCount += 3;
        }

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        public void GenerateConRecReport(string fromdate, string todate, string TOCode)
        {
            objrptCR = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                ReportColumnHeading1();
                dtrptCR = objrptCR.GetConsolidRecRecords(fromdate, todate, 1, TOCode);
                this.GenerateReport(fromdate, todate, TOCode);
                dtrptpart3 = objrptCR.GetConsolidRecRecords(fromdate, todate, 3, TOCode);
                this.GeneratePart3Report(fromdate, todate, TOCode);
                this.GenerateAbstract(fromdate, todate, TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport(string fromdate, string todate, string TOCode)
        {
            bool bchk = true;
            string sano = "";
            string dpc = "";

            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptCR.Rows)
                    {
                        // The first row opens the section and seeds sano and dpc from itself, so
                        // Findtot sees no key change for that row.
                        if (bchk == true)
                        {
                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - I CONSOLIDATED FUND"));
                            strrpttext.Append(m_rptcolhead);
                            bchk = false;
                            lineCount += 10;
                            sano = dtrow["sano"].ToString();
                            dpc = dtrow["dpcode"].ToString();
                        }
                        Findtot(dpc, sano, dtrow, 1, fromdate, todate, TOCode);
                        sano = dtrow["SANO"].ToString();
                        dpc = dtrow["dpcode"].ToString();
                    }
                    // Findtot closes a group only when a later row differs, so the final group's
                    // deductions are fetched and it is printed here. dpc must have at least four
                    // characters or Substring throws.
                    objrptCR = new clsSPFrptDB();
                    dtrptded = objrptCR.GetConsolidRecDeduct(fromdate, todate, dpc.ToString().Substring(0, 4), sano, 1, TOCode);
                    if (dtrptded.Rows.Count > 0)
                    {
                        foreach (DataRow dtrowded in dtrptded.Rows)
                        {
                            ded += dtrowded["ded"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dtrowded["ded"].ToString());
                        }
                    }
                    Displasttot(sano, dpc, 1);
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal();
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
            tot = 0;
            ded = 0;
        }
        private void NewPageHead()
        {
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-50}", m_subtitle ));
            strrpttext.Append(string.Format("\r\t{0,90}", ("Page No  :" + pageNo)));
            strrpttext.Append("\r\n");
            lineCount += 3;
        }
        private void Displasttot(string sno, string dpc, int part)
        {
            // The group's net is gross minus deductions. The budget description is looked up from
            // the four-character head followed by five zeros and cut to 35 characters to fit its
            // column.
            tot -= ded;
            string budhead = clsReportUtil.GetBudMINIDescription(dpc.Substring(0, 4) + "00000");
            if (budhead.Length > 35)
            {
                budhead = budhead.Substring(0, 35);
            }
            // Past 55 counted lines, a rule, a page break, the page heading and the column heading
            // are written before the row.
            if (lineCount > 55)
            {
                lineCount = 0;
                pagebreak();
                NewPageHead();
                strrpttext.Append(m_rptcolhead);
                lineCount += 10;
            }
            // A group that nets to exactly zero prints no row, though it still passes through the
            // part total and adds nothing. Amounts print as the text of tot.ToString(".00"), so
            // 1234.5 appears as 1234.50.
            if (tot != 0)
            {
                strrpttext.Append(string.Format("\r\n\n\t{0,-8}{1,-6}{2,-39}{3,15}",
                    sno, dpc.Substring(0, 4), budhead.ToUpper(), string.Format("{0:#,###.00}", (tot.ToString(".00")))));
                    lineCount+=2; 
            }
            // Part numbers 1 and 2 have their own totals; any other value, including 3, goes to
            // G3tot.
            if (part == 1)
            {
                G1tot += tot;
            }
            else if (part == 2)
            {
                G2tot += tot;
            }
            else
            {
                G3tot += tot;
            }
            tot = 0;
            ded = 0;
            
        }


        private void DispGrandtotal()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-6}{2,-39}{3,15}",
"Gr.total", "", "", string.Format("{0:#,###.00}", (G1tot.ToString(".00")))));
            lineCount++;

        }

        private void DispGrandtotal1()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-6}{2,-39}{3,15}",
"Gr.total", "", "", string.Format("{0:#,###.00}", (G2tot.ToString(".00")))));
            lineCount++;

        }

        private void DispGrandtotal2()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-6}{2,-39}{3,15}",
"Gr.total", "", "", string.Format("{0:#,###.00}", (G3tot.ToString(".00")))));
            lineCount++;

        }
        
        

        private void GeneratePart3Report(string fromdate, string todate, string TOCode)
        {
            bool bchk = true;
            string sano = "";
            string
                dpc = "";

            try
            {
                // When Part III has no rows, the else branch still prints the section heading, the
                // RBD line and the part total.
                if (dtrptpart3.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptpart3.Rows)
                    {
                        if (bchk == true)
                        {
                            lineCount = 0;
                            pagebreak();
                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - III PUBLIC ACCOUNT"));
                            strrpttext.Append(m_rptcolhead);
                            bchk = false;
                            lineCount += 10;
                            sano = dtrow["sano"].ToString();
                            dpc = dtrow["dpcode"].ToString();
                        }
                        Findtot(dpc, sano, dtrow, 3, fromdate, todate, TOCode);
                        sano = dtrow["SANO"].ToString();
                        dpc = dtrow["dpcode"].ToString();
                    }
                    objrptCR = new clsSPFrptDB();
                    dtrptded = objrptCR.GetConsolidRecDeduct(fromdate, todate, dpc.ToString().Substring(0, 4), sano, 3, TOCode);
                    if (dtrptded.Rows.Count > 0)
                    {
                        foreach (DataRow dtrowded in dtrptded.Rows)
                        {
                            ded += dtrowded["ded"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dtrowded["ded"].ToString());
                        }
                    }
                    Displasttot(sano, dpc, 3);
                    // Runs before DispGrandtotal2, so the RBD amount is included in G3tot.
                    DispRBDData(fromdate, todate, TOCode);
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal2();
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                }
                else
                {
                    pagebreak();
                    NewPageHead();
                    strrpttext.Append(string.Format("\r\n\t{0,-50}", "P A R T - III CONSOLIDATED FUND"));
                    strrpttext.Append(m_rptcolhead);
                    DispRBDData(fromdate, todate, TOCode);
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal2();
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }

        private void GenerateAbstract(string fromdate, string todate, string TOCode)
        {
            // gtot is the sum of the three part totals as they stand, e.g. 1000.00 + 0 + 250.50
            // prints 1250.50.
            double gtot = (G1tot + G2tot + G3tot);
            pagebreak();
            NewPageHead();
            strrpttext.Append(string.Format("\r\n\t{0,20}{1,-50}", "", "M A I N A C C O U N T  R E C E I P T S"));
            strrpttext.Append(m_rptcolhead1);
            strrpttext.Append(string.Format("\r\n\t{0,-53}{1,15}", "    P A R T   - I Consolidate Fund Total", string.Format("{0:#,###.00}", (G1tot.ToString(".00")))));
            strrpttext.Append(string.Format("\r\n\t{0,-53}{1,15}", "    P A R T  - II Contingency Total", G2tot.ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,-53}{1,15}", "    P A R T - III Public Account Total", string.Format("{0:#,###.00}", (G3tot.ToString(".00")))));
            strrpttext.Append("\r\n\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(string.Format("\r\n\t{0,-53}{1,15}", "   Gr.Total", string.Format("{0:#,###.00}", (gtot.ToString(".00")))));
            strrpttext.Append("\r\n\n\t" + "-".PadLeft(lineLength, '-'));
            
            // PAODTOFlag decides which of the two signature lines is used for this TOCode.
            if  (clsReportUtil.PAODTOFlag(TOCode))
            {
                strrpttext.Append("\r\n\n\n\n\t Accountant          Superintendent         Addl.T.O.       Treasury Officer");
            }
            else
            {
                strrpttext.Append("\r\n\n\n\n\t Accountant          Superintendent         APAO       Pay and Accounts Officer");
            }
            pagebreak();
            m_rptText = strrpttext.ToString();
        }

        private void Findtot(string dpc, string sno, DataRow dtrow, int part, string fromdate, string todate, string TOCode)
        {
            // The group key is SANO plus the first four characters of dpcode. A row whose head
            // starts with 8658 also closes the running group, so each such row prints on its own
            // line. Deductions are added only when the key actually changed. Example: S1/2030 100,
            // S1/2030 50, S2/2040 30, with 20 deducted for S1/2030, prints S1 130 on the third
            // row, and tot restarts at 30.
            if ((sno != dtrow["SANO"].ToString()) ||
                (dpc.Substring(0, 4) != dtrow["dpcode"].ToString().Substring(0, 4)) ||
                (dtrow["dpcode"].ToString().Substring(0, 4) == "8658"))
            {
                objrptCR = new clsSPFrptDB();
                dtrptded = objrptCR.GetConsolidRecDeduct(fromdate, todate, dpc.ToString().Substring(0, 4), sno, part, TOCode);
                bool newgroup = (sno != dtrow["SANO"].ToString()) ||
                    (dpc.Substring(0, 4) != dtrow["dpcode"].ToString().Substring(0, 4));
                if (newgroup && dtrptded.Rows.Count > 0)
                {
                    foreach (DataRow dtrowded in dtrptded.Rows)
                    {
                        ded += dtrowded["ded"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dtrowded["ded"].ToString());
                    }
                }
                Displasttot(sno, dpc, part);
            }
            // Gross is added after any close, so the row starts or continues the current group; a
            // blank gpay counts as zero.
            tot += dtrow["gpay"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dtrow["gpay"].ToString());
        }

        private void DispRBDData(string fromdate, string todate, string TOCode)
        {
            double paynet = 0;
            double recnet = 0;
            objrptCR = new clsSPFrptDB();
            dtrptpart2 = objrptCR.GetRBDRecords(fromdate, todate, TOCode);
            if (dtrptpart2.Rows.Count > 0)
            {
                foreach (DataRow dtrow in dtrptpart2.Rows)
                {
                    // Each row overwrites both values, so only the last row's paynet and Recnet
                    // are compared, and text that is not a number throws.
                    paynet = Convert.ToDouble(dtrow["paynet"].ToString());
                    recnet = Convert.ToDouble(dtrow["Recnet"].ToString());
                }
                // A line is printed only when payments exceed receipts: paynet 500 and recnet 300
                // print 200 under the fixed SA and head and add it to G3tot.
                if (paynet > recnet)
                {
                    tot = paynet - recnet;
                    Displasttot("27D", "8675", 3);
                }
            }
        }


        /// <summary>
        /// Closes the current page with a rule, then appends the page-break marker from
        /// clsReportUtil.
        /// </summary>
        private void pagebreak()
        {
            strrpttext.Append ("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
        }
    }

}
