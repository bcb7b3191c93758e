/*
 * Produces a fixed-width plain-text bill distribution report for one date from the table that
 * clsFillDropDownList.GetBillDistReportDetails returns. Each bill gets one line with its presented
 * date, bill type, amount, token number and return date. Callers set Title and SubTitle, may call
 * GetOffice to write the two office lines first, then call GenerateGetBillDistReportDetails and
 * read ReportText. Paging, headings and ruled lines follow the same scheme as the advance-drawn
 * report, but with 145-dash rules and no serial column.
 */
using System;
using System.Data;
using System.Web;
using bravoDor.DataAccess.PreAuditReportDB;
using bravoDor.DataAccess.PreAuditDB;

namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    public class BillDistReportBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        /// <summary>
        /// Starts at 0, but the first row always gets a page head through m_blnStart, and
        /// NewPageHead sets this to 1.
        /// </summary>
        private long lineCount=0;
        private long pageNo;
        /// <summary>
        /// Width of every ruled line: "-".PadLeft(145, '-') gives 145 dashes.
        /// </summary>
        private int lineLength = 145;
        private string m_rptText;
        private string m_rptcolhead;
        private DataTable dtrptCR;
        protected LastPayCertificateDB _objReports;
        private clsFillDropDownList _objcommon;

        /// <summary>
        /// Never cleared, so GetOffice text, every page and every run on this instance pile up in
        /// order. ReportText is copied from it only at the end of GenerateReport.
        /// </summary>
        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();

        public BillDistReportBZ()
        {
        }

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

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        private void NewPageHead()
        {

            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-90}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-90}", m_subtitle));
            strrpttext.Append(string.Format("\r\t{0,20}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            lineCount = 1;

        }

        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-20}{1,-20}{2,-20}{3,-28}{4,-20}", "BillPresented", "Description of", "Amount Of", "TokenNo.Of Bills Handled", "Date Of Return");
            m_rptcolhead += string.Format("\r\n\t{0,-20}{1,-20}{2,-20}{3,-28}{4,-20}", "Date", "the Bill", "the Bill", "Over By the Token Junior ", "Of Audited Bills");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        public void GetOffice()
        {
            DataTable dt = new DataTable();

            _objReports = new LastPayCertificateDB();
            dt = _objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}", dt.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dt.Rows[0][1].ToString()));
        }

        /// <summary>
        /// The date string is passed to the data layer unchanged; the period in the report heading
        /// does not come from it.
        /// </summary>
        public void GenerateGetBillDistReportDetails(string date)
        {
            try
            {
                _objcommon = new clsFillDropDownList();
                dtrptCR = _objcommon.GetBillDistReportDetails(date);
                GenerateReport();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        private void GenerateReport()
        {
            bool m_blnStart = true;
            ReportColumnHeading();
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drCR in dtrptCR.Rows)
                    {
                        // The first row on a page brings lineCount to 2, and 58 more rows reach 60
                        // and close the page with a rule, so 59 bill lines fit on each page.
                        if (m_blnStart || lineCount == 60)
                        {
                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                            strrpttext.Append(string.Format("\r\n\t{0,-20}", "Report Generate For MARCH-2010"));
                            strrpttext.Append(m_rptcolhead);
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            
                            // Both branches write the same row format; only this branch first adds
                            // the page head, date, period line and column heading.
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-20}{2,-20}{3,-30}{4,-20}", drCR["PresentedDate"], drCR["BillType"], drCR["BillAmount"], drCR["TokenNo"], drCR["Bill_SubDate"]));
                            lineCount++;
                            m_blnStart = false;
                        }
                        else
                        {
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-20}{2,-20}{3,-30}{4,-20}", drCR["PresentedDate"], drCR["BillType"], drCR["BillAmount"], drCR["TokenNo"], drCR["Bill_SubDate"]));
                            lineCount++;
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            }
                        }
                    }

                }
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            }

            catch (Exception ex)
            {
                // GenerateGetBillDistReportDetails catches this and wraps it again, keeping only
                // the message.
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Writes all rows in one pass with no paging. BillType and TokenNo fall in the width-0
        /// slots, so they are written without padding.
        /// </summary>
        private void DispAllRecords()
        {

            foreach (DataRow drCR in dtrptCR.Rows)
            {

                strrpttext.Append(string.Format("\r\n\t{0,-20}{1,0}{2,-20}{3,0}{4,-20}",
                  drCR["PresentedDate"], drCR["BillType"], drCR["BillAmount"], drCR["TokenNo"], drCR["Bill_SubDate"]
                  ));
            }
        }


    }
}
