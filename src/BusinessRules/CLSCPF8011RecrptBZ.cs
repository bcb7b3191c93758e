/*
 * Builds a plain-text report of amounts totalled per SA number. GenerateCPFPayReport builds the
 * column heading, loads rows for a date range and code through clsSPFrptDB, and hands them to
 * GenerateReport. GenerateReport walks the rows once, printing the page heading before the first
 * row and summing each row's Amount into SAmt through FindTot. Whenever the SANO value changes it
 * writes that group's line and folds the group into Grtot through Displasttot, so rows must arrive
 * ordered by SANO. The finished text is left in ReportText; the builder, headings and totals live
 * in fields that no call clears.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using bravoDor.DataAccess.ReportClass;
using System.Data;

namespace bravoDor.BusinessRules
{
    public class CLSCPF8011RecrptBZ
    {
        private string m_head;
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;

        /// <summary>
        /// Lines written so far; GenerateReport adds 10 after the first heading on top of the 8
        /// NewPageHead adds, and sets it back to zero once it passes 60.
        /// </summary>
        private long lineCount;
       
        /// <summary>
        /// Grand total over every SA number; Displasttot adds each group total here before SAmt is
        /// cleared.
        /// </summary>
        private long Grtot=0;
        /// <summary>
        /// Running total of the current SA group, cleared after each group line is written.
        /// </summary>
        private long SAmt=0;
        private long pageNo;
        private string subhead1;
      
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptpagehead;
        private string m_grouphead;



        private DataTable dtrptCR;

        private char spaceChar = ' ';
        private int lineLength = 100;

        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();

        public CLSCPF8011RecrptBZ()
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
        /// Appends to m_rptcolhead with +=, so calling it a second time on the same instance would
        /// store two copies of the heading.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-15}{1,20}", "SA.No", "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead+= "-".PadLeft(lineLength, '-');
        }
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }
        //This is the main Report Generation module. It calls all other user
        //define functions. After Successfully executing of this    the Report text is passed 
        //as a string to the aspx page
        public void GenerateCPFPayReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB objtdb = new clsSPFrptDB();

            try
            {            
                // The heading has to exist before GenerateReport runs, because NewPageHead copies
                // m_rptcolhead into the text.
                ReportColumnHeading();
                dtrptCR = objtdb.GetCPFRecReportRecords(fromdate, todate, TOCode);
                GenerateReport();
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the inner exception and its
                // stack trace are not kept.
                throw new ApplicationException(ex.Message);
            }

        }
        private void GenerateReport()
        {
            bool firsttime = true;
            string oldsano = "";
            try
            {
                // With no rows nothing is appended, so ReportText ends up as an empty string.
                if (dtrptCR.Rows.Count > 0)
                {
                        
                    foreach (DataRow dtrow in dtrptCR.Rows)
                    {
                        if (lineCount > 60)
                        {
                            lineCount = 0;
                        }

                        // On the first row the heading is printed and oldsano is primed with this
                        // row's SANO, so the change test below does not fire and no empty group
                        // line is written.
                        if(firsttime)
                        {
                            NewPageHead();
                            firsttime = false;                            
                            lineCount +=10;
                            oldsano = dtrow["sano"].ToString();                            
                        }
                        // A changed SANO closes the previous group. Example: rows A 100, A 250, B
                        // 50 print A 350 when B arrives, then B 50 after the loop, and Gr.Total
                        // 400.
                        if (oldsano != dtrow["SANO"].ToString())
                        {
                            Displasttot(oldsano);
                            lineCount++;
                        }

                        FindTot(dtrow);
                        oldsano = dtrow["SANO"].ToString();
                        
                    }
                    // Closes the last group, whose end the loop never sees as a change.
                    Displasttot(oldsano);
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


        //Preparing New Page Heading with Column Headings and Page Number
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
     
 
        //Adds the row amount to the running total of the current SA number
        private void FindTot(DataRow _dtrow)
        {
           
            // An empty Amount counts as 0; any other text must parse as a 32-bit integer, so a
            // value like "12.50" makes Convert.ToInt32 throw.
            SAmt += _dtrow["Amount"].ToString().Length == 0 ? 0 : Convert.ToInt32(_dtrow["Amount"].ToString());        

        }


        //Writes the total line of an SA number and adds it to the grand total
        private void Displasttot(string sno)
        {
            Grtot += SAmt;
        
            // SA number left-aligned in 15 characters and the amount right-aligned in 20, matching
            // the heading columns.
            strrpttext.Append(string.Format("\r\n\t{0,-15}{1,20}", sno, SAmt));
            SAmt = 0;
           
        }
        //Writes the grand total line
        private void DispGrandtotal()
        {
            
            strrpttext.Append(string.Format("\r\n\t{0,-15}{1,20}", "Gr.Total", Grtot ));
            
        }     
    }
}
