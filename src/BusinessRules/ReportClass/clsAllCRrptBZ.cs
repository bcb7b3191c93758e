/*
 * Builds a text report of credit amounts from clsSPFrptDB.GetAllCRReportRecords for a date range
 * and TOCode. GenerateAllCRReport builds the column heading, loads the rows and calls
 * GenerateReport. GenerateReport sums the cr column over runs of consecutive rows with equal SA
 * number, prints one line per run and then a grand total, and starts a new page after 60 lines.
 * The finished text ends up in ReportText.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess.ReportClass;


namespace bravoDor.BusinessRules.ReportClass
{
    public class clsAllCRrptBZ
    {
        string m_title, m_subtitle, m_reporthead;
        /// <summary>
        /// Starts at 0; GenerateReport brings it to 18 on the first page and breaks pages once it
        /// passes 60.
        /// </summary>
        long lineCount;
        double Grtot; 
        /// <summary>
        /// Running total of the current SA number; Displasttot adds it into Grtot and resets it to
        /// zero.
        /// </summary>
        double SAmt;
        long pageNo = 0;
        string subhead1;

        int lineLength = 100;
        
        char spaceChar = ' ';
        StringBuilder strrpttext = new StringBuilder();
        string m_rptText;
        string m_rptcolhead;
        string m_rptpagehead, m_grouphead;

        DataTable dtrptCR;

        
        #region Properties
        public string Title
        {
            set
            {
                m_title = value;
            }
            get
            {
                return m_title;
            }
        }

        public string SubTitle
        {
            set
            {
                m_subtitle = value;
            }
            get
            {
                return m_subtitle;
            }
        }

        public string ReportHead
        {
            set
            {
                m_reporthead = value;
            }
            get
            {
                return m_reporthead;
            }
        }

        public string ReportText
        {
            set
            {
                m_rptText = value;
            }
            get
            {
                return m_rptText;
            }
        }
        #endregion


        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n\t{0,-15}{1,20}", "SA.No", "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
       }
       private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }
        /// <summary>
        /// The column heading must be built before GenerateReport runs, because NewPageHead copies
        /// it onto each page.
        /// </summary>
        public void GenerateAllCRReport(string fromdate, string todate,string TOCode)
        {
            clsSPFrptDB clsDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                dtrptCR = clsDB.GetAllCRReportRecords(fromdate, todate, TOCode);
                GenerateReport();
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }

        /// <summary>
        /// Each new SA number adds 2 to lineCount, one in Displasttot and one here. Starting from
        /// 18, the first page takes 22 changes to reach 62, and the next row begins a new page. On
        /// a page break, the pending total of the previous SA number prints at the top of the new
        /// page, and counting resumes at 19 (8 + 1 + 10).
        /// </summary>
        private void GenerateReport()
        {
            bool newflag = true;
            string sno = "";
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow _dtrow in dtrptCR.Rows)
                    {
                        if (newflag || lineCount > 60)
                        {
                            lineCount = 0;
                            if (!newflag)
                            {
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                                strrpttext.Append(clsReportUtil.PageBreak());
                            }
                            NewPageHead();
                            if (!newflag) Displasttot(sno);
                            newflag = false;
                            lineCount = lineCount + 10;
                            // Seeding sno from this row keeps the change check below from firing
                            // on the same row.
                            sno = _dtrow["sano"].ToString();
                        }

                        if (sno != _dtrow["SANO"].ToString())
                        {
                            Displasttot(sno);                            
                            lineCount = lineCount + 1;
                        }
                        
                        FindTot(_dtrow);
                        sno = _dtrow["SANO"].ToString();

                    }
                    // Prints the last run, which no SA change closed.
                    Displasttot(sno); 
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    DispGrandtotal();
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
            // These lines also run when no rows came back, so an empty result still yields a rule
            // and a page break.
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString ();
        }
      
        private void NewPageHead()
        {
            pageNo = pageNo + 1;
            strrpttext.Append(string.Format("\r\n\t{0,70}", "Page No  :" + pageNo));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
            lineCount = lineCount + 8;
        }

        private void FindTot(DataRow _dtrow)
        {
            // A blank cr adds zero; any other value is parsed as a double, and a non-numeric value
            // throws.
            SAmt = SAmt + (((_dtrow["cr"].ToString().Length == 0)) ? 0 : Convert.ToDouble(_dtrow["cr"].ToString()));
        }

        /// <summary>
        /// The .00 format prints two decimals with no leading zero, so 1234.5 shows as 1234.50 and
        /// 0.5 shows as .50.
        /// </summary>
        private void Displasttot(string sno)
        {
            Grtot = Grtot + SAmt;  
            strrpttext.Append(string.Format("\r\n\t{0,-15}{1,20}", sno, string.Format("{0:#,###}", SAmt.ToString(".00"))));
            lineCount = lineCount + 1;
            SAmt = 0;
        }

        private void DispGrandtotal()
        {
            strrpttext.Append(string.Format("\r\n\t{0,-15}{1,20}", "Gr.Total", string.Format("{0:#,###}", Grtot.ToString(".00"))));
            lineCount = lineCount + 1;
        }
    }
}
