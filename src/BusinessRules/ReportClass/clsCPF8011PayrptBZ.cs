/*
 * Builds a fixed-width text report of amounts totalled per SA number, from the rows that
 * GetCPFPayReportRecords returns for a date range and TOCode. GenerateCPFPayReport builds the
 * column heading first, then fetches the table and runs GenerateReport. GenerateReport sums Amount
 * into SAmt while SANO stays the same, and prints each finished group through Displasttot.
 * Displasttot also adds each group into Grtot, which is printed last as the grand total. All text
 * builds up in instance fields, so a second call on the same instance appends to the earlier
 * report and heading.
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
    public class clsCPF8011PayrptBZ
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
        /// Running total of the current SA group; Displasttot zeroes it after printing, so no
        /// amount is counted in two groups.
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

        public clsCPF8011PayrptBZ()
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
        /// Appends to m_rptcolhead instead of assigning it, so it must run once per instance. Each
        /// rule is 100 dashes from PadLeft(lineLength), and the column widths match the detail
        /// rows: SA number left-aligned in 15 characters, amount right-aligned in 20.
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

        public void GenerateCPFPayReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB objrptSPDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                dtrptCR = objrptSPDB.GetCPFPayReportRecords(fromdate, todate, TOCode);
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
                // With no rows only the page break is written, and ReportText holds just that
                // marker.
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrptCR.Rows)
                    {
                        if (lineCount > 60)
                        {
                            lineCount = 0;
                        }
                        // The first row prints the page heading and seeds sano from itself, so it
                        // never causes a group break.
                        if (bchk == true)
                        {
                            NewPageHead();
                            bchk = false;
                            lineCount += 10;
                            sano = dtrow["sano"].ToString();        
                        }
                        // Groups form only over consecutive rows, so the data must arrive ordered
                        // by SANO. For A 100, A 50, B 20, the group A 150 prints when B arrives,
                        // and B 20 prints after the loop.
                        if (sano != dtrow["SANO"].ToString())
                         {
                            Displasttot(sano);
                            lineCount++;
                         }
                        // Runs after the break check so the row counts toward its own group, not
                        // the one just printed.
                        FindTot(dtrow);
                        sano = dtrow["SANO"].ToString();
                    }
                    // The last group has no following row to close it, so it is printed here; in
                    // the example above Gr.Total is 170.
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
            // An empty Amount counts as zero. Any other text goes through Convert.ToInt32, so a
            // non-integer value throws, and GenerateReport rethrows it as an ApplicationException
            // that keeps only the message.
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
