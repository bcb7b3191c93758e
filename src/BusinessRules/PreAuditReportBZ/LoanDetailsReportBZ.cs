/*
 * Builds a fixed-width plain-text loan details report for one employee ID and suffix.
 * GeneratePersonal loads the personal row set, then GenerateHistory loads the loan rows and
 * GenerateReport writes them into a shared StringBuilder. That StringBuilder, lineCount, pageNo
 * and the column heading are instance fields that are never cleared, so each call on the same
 * instance appends to the earlier text. ReportText exposes the finished text.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.PreAuditReportDB;

namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    public class LoanDetailsReportBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;

        private long lineCount;
        private long pageNo;
        private string m_rptText;
        private string m_rptcolhead;

        private DataTable dtrptCR;
        private DataTable dtrptPersonal;
         
        /// <summary>
        /// Width in dashes of every separator line; the seven data columns themselves take only 120
        /// characters (10+18+16+17+19+20+20).
        /// </summary>
        private int lineLength = 160;
        /// <summary>
        /// Shared output buffer that every Disp, head and Generate method appends to;
        /// GenerateReport copies it into m_rptText.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();

        protected LoanDetailsReportDB _objReports;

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
        /// <summary>
        /// Office text goes into the same buffer, so it appears in the report only if this runs
        /// before GenerateReport. The first row must exist: column 0 is right-aligned in 80
        /// characters and column 1 in 65.
        /// </summary>
        public void GetOffice()
        {
            DataTable dt = new DataTable();
            _objReports = new LoanDetailsReportDB();
            dt = _objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}", dt.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dt.Rows[0][1].ToString()));
        }

        public void GenerateHistory(string m_idno,string m_idsuffix)
        {
            LoanDetailsReportDB LDRep = new LoanDetailsReportDB();
            try
            {
                dtrptCR = LDRep.getSampleTable(m_idno,m_idsuffix);
                GenerateReport(m_idno,m_idsuffix);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        public void GeneratePersonal(string m_idno,string m_idsuffix)
        {
            LoanDetailsReportDB LDRep = new LoanDetailsReportDB();
            try
            {
                dtrptPersonal = LDRep.GetPersonal(m_idno,m_idsuffix);
                // Personal rows must be loaded first, because GenerateReport prints them at the
                // top of every page.
                GenerateHistory(m_idno,m_idsuffix);
           }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void ReportColumnHeading()
        {
            // Appends rather than assigns, so each report run adds another copy of the heading to
            // this field.
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,-10}{1,-18}{2,-16}{3,-17}{4,-19}{5,-20}{6,-20}", "SerialNo", "SanctionOrederNO", "OrderDate",
                "NatureOfLoan","LoanCode", "Total Of Amount", "Total Number");
            // Second heading line carries the wrapped rest of the last two labels, in the same
            // column widths as the data rows.
            m_rptcolhead += string.Format("\r\n{0,-10}{1,-18}{2,-16}{3,-17}{4,-19}{5,-20}{6,-20}", "", "", "", "", "", "Sanctioned", "Of Installments");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }
       
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        private void GenerateReport(string m_idno,string idsuffix)
        {
            bool firstpage = true;
            int i = 1;
            LoanDetailsReportDB objdatefunction = new LoanDetailsReportDB();            
            ReportColumnHeading();

            try
            {
                // With no loan rows nothing is written, but m_rptText is still set from whatever
                // the buffer holds.
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                        // Page break example: NewPageHead sets lineCount to 8 and the first row
                        // makes it 9. The else branch takes it to 60 after 51 more rows, so a page
                        // holds 52 rows. At 60 the else branch closes the page with a dash line,
                        // and the next row starts a new page here.
                        if (firstpage || lineCount == 60)
                        {
                            NewPageHead();
                            // DateTime.ToString uses the current culture and includes the midnight
                            // time; a value longer than 10 characters is not cut.
                            strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:",
                            System.DateTime.Today.ToString()));
                            DispPersonalDetails();
                            strrpttext.Append(m_rptcolhead);
                            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n{0,-10}{1,-18}{2,-16}{3,-17}{4,-19}{5,-20}{6,-20}",i,dr["SanctionOrderNO"], dr["OrderDate"], dr["NatureOfLoan"], dr["LoanCode"], dr["TotalAmountSanctioned"], dr["NoOfInstallments"]));
                            i++;
                            lineCount++;
                            firstpage = false;
                        }
                        else
                        {
                            strrpttext.Append(string.Format("\r\n{0,-10}{1,-18}{2,-16}{3,-17}{4,-19}{5,-20}{6,-20}",i, dr["SanctionOrderNO"], dr["OrderDate"], dr["NatureOfLoan"], dr["LoanCode"], dr["TotalAmountSanctioned"], dr["NoOfInstallments"]));
                            i++;
                            lineCount++;
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                            }
                        }
                    }
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }
        
        /// <summary>
        /// Alternative row layout in which each empty-string argument becomes a two-space gap
        /// between the wider columns.
        /// </summary>
        private void DispAllRecords()
        {
            foreach (DataRow dr in dtrptCR.Rows)
            
            {
                strrpttext.Append(string.Format("\r\n{0,-20}{1,2}{2,-20}{3,2}{4,-20}{5,2}{6,-20}{7,2}{8,-30}{9,2}{10,-10}", dr["SanctionOrderNO"], "", dr["OrderDate"], "", dr["NatureOfLoan"], "", dr["LoanCode"], "", dr["TotalAmountSanctioned"], "", dr["NoOfInstallments"]));
           }
        }

        private void DispPersonalDetails()
        {
            // Writes one four-line block per personal row, with label and value pairs on the left
            // and right of each line.
            foreach (DataRow dr in dtrptPersonal.Rows)
            {
                strrpttext.Append(string.Format("\r\n\n\n{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,6}", "EmpIdNo", "", dr["EmpIdNo"],"","Suffix","",dr["EmpIdSuffix"]));
                strrpttext.Append(string.Format("\r\n\n{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,6}", "Name", "", dr["EmpName"],"","Designation","",dr["EmpDesignation"])); 
                strrpttext.Append(string.Format("\r\n\n{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,-20}", "DateOfBirth", "", dr["EmpDOB"], "", "DOR", "", dr["EmpDOR"]));
                strrpttext.Append(string.Format("\r\n\n{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,-20}", "DCS", "", dr["EmpDCS"], "", "HomeTown", "", dr["HomeTown"]));
            }
        }

        /// <summary>
        /// Advances pageNo before printing it, so the first page is numbered 1 on a fresh instance.
        /// </summary>
        private void NewPageHead()
        {
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-90}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-60}", m_subtitle));
            strrpttext.Append(string.Format("\r\n{0,20}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            // Counts the heading lines as already used, so the 60-line page limit in
            // GenerateReport includes them.
            lineCount = 8;
        }
    }
}
