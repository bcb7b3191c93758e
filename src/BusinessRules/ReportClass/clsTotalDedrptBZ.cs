/*
 * Lists total deduction amounts per sub-account number in a 100-column text report, ending with a
 * grand total. GenerateTotDeductReport builds the column heading, loads rows through clsSPFrptDB
 * and runs GenerateReport. GenerateReport groups adjacent rows with equal SANO, adds each row's
 * amount into SAmt through FindTot, and prints the group's line through Displasttot when the key
 * changes. A page heading is written before the first row and whenever lineCount has passed 60. An
 * empty result writes no text at all.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using bravoDor.BusinessRules;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsTotalDedrptBZ
    {
        private string m_title;
        private string m_subtitle, m_reporthead, m_head;
        /// <summary>
        /// SAmt holds the open group's sum and is zeroed after each printed line. Grtot accumulates
        /// every printed group.
        /// </summary>
        private long lineCount, Grtot, SAmt, pageNo;
        private char spaceChar = ' ';
        private int lineLength = 100;
        private string subhead1, m_rptText, m_rptcolhead, m_rptpagehead, m_grouphead;
        private DataTable dtrptCR;
        private StringBuilder strrpttext = new StringBuilder();
        

        public clsTotalDedrptBZ()
        {          
        }
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        public string Head
        {
            get { return m_head; }
            set { m_head = value; }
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

        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n\t{0,-15}{1,20}", "SA.No", "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Returns one lineLength-wide dash rule preceded by a line break and a tab.
        /// </summary>
        private string Getline()
        {
            string line;
            line = "\r\n\t" + "-".PadLeft(lineLength, '-');
            return (line);
        }

        /// <summary>
        /// The heading must exist before GenerateReport, because NewPageHead copies it onto each
        /// page. Failures come back as ApplicationException with only the message.
        /// </summary>
        public void GenerateTotDeductReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB clssparptdb = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                dtrptCR = clssparptdb.GetTotDeductReportRecords(fromdate, todate, TOCode);
                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport()
        {
            bool flag = true;
            string sano = "";
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drow in dtrptCR.Rows)
                    {
                        // NewPageHead adds 8 and the branch adds 10, so a page starts at 18. The
                        // count rises by one per key change: the 43rd change takes it to 61, and
                        // the next row opens a new page.
                        if (flag == true || lineCount > 60)
                        {
                            // When the row after the page limit has the same key, the group is not
                            // flushed. SAmt keeps summing, and the group's line prints once,
                            // later, on the new page.
                            if (flag == false && sano != drow["SANO"].ToString())
                            {
                                Displasttot(sano);
                            }
                            lineCount = 0;
                            NewPageHead();
                            flag = false;
                            lineCount += 10;
                            // Re-seeding sano on a page break is safe, since an open group with a
                            // different key was flushed above.
                            sano = drow["sano"].ToString();
                        }
                        if (sano != drow["SANO"].ToString())
                        {
                            Displasttot(sano);
                            lineCount++;
                        }
                        FindTot(drow);
                        sano = drow["SANO"].ToString();
                    }
                    // Flushes the last group, then draws dash rules above and below the
                    // grand-total line.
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
            m_rptText = strrpttext.ToString();
        }

        //Display New Page Head
        private void NewPageHead()
        {
            // Pages are separated only by this heading block; no page-break marker is appended.
            pageNo++;
            strrpttext.Append(String.Format("\r\n\t{0,70}", "Page No  :" + pageNo));
            strrpttext.Append(String.Format("\r\n\t{0,40}", m_head));
            strrpttext.Append(String.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(String.Format("\r\n\t{0,-70}", m_subtitle));
            strrpttext.Append(String.Format("\r\n\t{0,-70}", m_reporthead));
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
            lineCount += 8;
        }
        //Find total of each Deposited Account
        private void FindTot(DataRow _dtrow)
        {
            // An empty amount string counts as 0. Any other string that Convert.ToInt64 cannot
            // parse throws, and GenerateReport wraps the exception.
            SAmt += _dtrow["amount"].ToString().Length == 0 ? 0 : Convert.ToInt64(_dtrow["amount"].ToString());
        }

        //Find total
        private void Displasttot(string sno)
        {
            // Grtot must take SAmt before SAmt is zeroed below, or the group would be lost from
            // the grand total.
            Grtot = Grtot + SAmt;

            strrpttext.Append(String.Format("\r\n\t{0,-15}{1,20}", sno, SAmt));
            SAmt = 0;
        }

        //Display Grand total
        private void DispGrandtotal()
        {
            strrpttext.Append(String.Format("\r\n\t{0,-15}{1,20}", "Gr.Total", Grtot));
        }


    }
}
