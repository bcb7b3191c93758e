/*
 * Builds a fixed-width text report of amounts summed per SA number, from the rows that
 * GetCPFRecReportRecords returns for a date range and TOCode. GenerateCPFRecReport sets up the
 * column heading before fetching the rows, because GenerateReport copies that heading into the
 * page header. GenerateReport adds Amount into SAmt until SANO changes, then prints the group
 * through Displasttot. Displasttot also rolls each group into Grtot, which is printed as the grand
 * total at the end. Text and heading both live in instance fields, so calling again on the same
 * instance appends to what is already there.
 */
using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using bravoDor.DataAccess;
using bravoDor.DataAccess.ReportClass;
 
namespace bravoDor.BusinessRules.ReportClass
{
    public class clsCPF8011RecrptBZ
    {
        private string m_head;
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private char spaceChar = ' ';
        private int lineLength = 100;
        private long lineCount;
        private long Grtot;
        /// <summary>
        /// Amount of the SA group being accumulated; reset to zero once Displasttot has printed it
        /// and added it to Grtot.
        /// </summary>
        private long SAmt;
        private long pageNo;
        private string subhead1;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptpagehead;
        private string m_grouphead;
        private DataTable dtrptCR;
        private StringBuilder strrpttext = new StringBuilder();

        public clsCPF8011RecrptBZ()
        {
        }

        public string Head
        {
            set { m_head = value; }
            get { return m_head; }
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


        /// <summary>
        /// Concatenates onto m_rptcolhead, so running it twice on one instance would repeat the
        /// heading. The rules are 100 dashes wide, and the 15-character left-aligned SA column and
        /// 20-character right-aligned amount column line up with Displasttot's rows.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-15}{1,20}",
                                          "SA.No", "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        public void GenerateCPFRecReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB objrptSPDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                dtrptCR = objrptSPDB.GetCPFRecReportRecords(fromdate, todate, TOCode);
                this.GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport()
        {
            bool bchk = true;
            string sano = "";

            try
            {
                // An empty table produces no heading and no totals; ReportText ends up as the
                // page-break marker alone.
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptCR.Rows)
                    {
                        if (lineCount > 60)
                        {
                            lineCount = 0;
                        }
                        // Only the first row prints the page heading, and it seeds sano from
                        // itself so the comparison below does not fire for it.
                        if (bchk == true)
                        {
                            NewPageHead();
                            bchk = false;
                            lineCount += 10;
                            sano = dtrow["sano"].ToString();        
                        }
                        // A group ends whenever SANO differs from the previous row, so rows must
                        // arrive sorted by SANO. For X 40, X 60, Y 5, X closes at 100 when Y
                        // appears, and Y 5 is printed after the loop.
                        if (sano != dtrow["SANO"].ToString())
                         {
                            Displasttot(sano);
                            lineCount++;
                         }
                        // Adding after the break check keeps this row's amount out of the group
                        // just printed.
                        FindTot(dtrow);
                        sano = dtrow["SANO"].ToString();
                    }
                    // No later row exists to close the final group, so it is closed here; the
                    // example gives a Gr.Total of 105.
                    Displasttot(sano);
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal();
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }
        
        private void NewPageHead()
        {
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,70}", "Page No  :" + pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_head));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_reporthead));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
            lineCount += 8;
        }

        private void FindTot(DataRow _dtrow)
        {
            // A blank Amount adds zero. Other text is parsed with Convert.ToInt32, so a decimal or
            // non-numeric value throws, and the catch in GenerateReport rethrows it as an
            // ApplicationException carrying only the message.
            SAmt += _dtrow["Amount"].ToString().Length == 0 ? 0 : Convert.ToInt32(_dtrow["Amount"].ToString());
        }

        private void Displasttot(string sno)
        {
                Grtot += SAmt;

                strrpttext.Append(string.Format("\r\n\t{0,-15}{1,20}",
                 sno, SAmt));
                SAmt = 0;
        }

        private void DispGrandtotal()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-15}{1,20}",
"Gr.Total", Grtot));

        }
        
    }
}
