/*
 * Builds a single-page fixed-width service-history text for one employee, identified by an id
 * number and suffix, and copies it into ReportText. GeneratePersonal loads the personal details
 * and then calls GenerateHistory, which loads the service records and calls GenerateReport. That
 * method writes a header, the personal block, the column heading and every service row in one
 * pass. GetOffice, if called first, puts the office lines on top; with no service records, nothing
 * beyond those lines is written.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;


using bravoDor.DataAccess.PreAuditReportDB;
namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    public class HistoryOfServiceReportBZ
    {

        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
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

        /// <summary>
        /// NewPageHead adds 8 to lineCount rather than resetting it. GenerateReport writes
        /// everything once and does not page by row.
        /// </summary>
        private long lineCount, pageNo;
        private string m_rptText, m_rptcolhead;

        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        /// <summary>
        /// Rule width of 190 dashes, which matches the row format exactly
        /// (10+13+17+90+10+10+10+10+20).
        /// </summary>
        private int lineLength = 190;
        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        /// <summary>
        /// dtrptCR holds the service records and dtrptPersonal the personal details; both must be
        /// loaded before GenerateReport runs.
        /// </summary>
        private DataTable dtrptCR;
        private DataTable dtrptPersonal;
        protected HistoryOfServiceDB _objReports;
        public HistoryOfServiceReportBZ()
        {

        }
        /// <summary>
        /// Reads row 0 of HistoryOfServiceDB.GetOffice, right-aligned at widths 80 and 65. Call it
        /// before the generate methods. An empty table throws here unwrapped.
        /// </summary>
        public void GetOffice()
        {
            DataTable dtheader = new DataTable();
            _objReports = new HistoryOfServiceDB();
            dtheader = _objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}", dtheader.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dtheader.Rows[0][1].ToString()));
        }
        /// <summary>
        /// Loads the service records and writes the report. It does not load dtrptPersonal and
        /// relies on GeneratePersonal having filled it; with rows present and no personal table,
        /// DispPersonalDetails fails and the error arrives as ApplicationException.
        /// </summary>
        public void GenerateHistory(string m_idno, string m_idsuffix)
        {
            HistoryOfServiceDB _objHistoryOfService = new HistoryOfServiceDB();
            try
            {
               
                dtrptCR = _objHistoryOfService.getSampleTable(m_idno, m_idsuffix);
                GenerateReport(m_idno, m_idsuffix);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// The entry point that loads the personal details first so that GenerateHistory can print
        /// them. An error from the inner call is wrapped a second time with the same message.
        /// </summary>
        public void GeneratePersonal(string m_idno, string m_idsuffix)
        {
            HistoryOfServiceDB _objPersonalDetails = new HistoryOfServiceDB();
            try
            {
                
                dtrptPersonal = _objPersonalDetails.GetPersonal(m_idno, m_idsuffix);
                GenerateHistory(m_idno, m_idsuffix);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // Heading widths total 189. The FromDate and ToDate headings each sit over a date
            // column and a session column in the rows.
            m_rptcolhead += string.Format("\r\n\t{0,-10}{1,-13}{2,-17}{3,-90}{4,-20}{5,-19}{6,20}",
                "Order No", "OrderDate", "PostName", "Appointment and Posting/Events", "FromDate", "ToDate", "Scale of PayDetails");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }
        string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// When service records exist, writes the whole report once: a page header with today's
        /// date, the personal block, the cached column heading, a rule, all rows and a closing
        /// rule.
        /// </summary>
        private void GenerateReport(string m_idno, string idsuffix)
        {
            bool print = true;
            HistoryOfServiceDB _objReports = new HistoryOfServiceDB();

            ReportColumnHeading();
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    if (print || lineCount > 60)
                    {
                        NewPageHead();
                        strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                        DispPersonalDetails();
                        strrpttext.Append(m_rptcolhead);
                        strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

                        DispAllRecords();
                        strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-')); 

                    }
                }
            }




            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }


        #region
        /// <summary>
        /// One line per service record: FromSession and ToSession follow their dates in 10-wide
        /// columns, and BasicPay fills the last 20 characters.
        /// </summary>
        private void DispAllRecords()
        {
            foreach (DataRow drdispCR in dtrptCR.Rows)
            {
                strrpttext.Append(string.Format("\r\n\t{0,-10}{1,-13}{2,-17}{3,-90}{4,-10}{5,-10}{6,-10}{7,-10}{8,-20}",
                    drdispCR["OrderNo"], drdispCR["OrderDate"],
                    drdispCR["PostName"], drdispCR["Substance"], drdispCR["FromDate"], drdispCR["FromSession"], drdispCR["ToDate"],
                    drdispCR["ToSession"], drdispCR["BasicPay"]));
            }
        }
        #endregion
        /// <summary>
        /// Writes a four-line block per personal row, each line a pair of labels. Each label is
        /// right-aligned in 12, followed by three spaces and a value left-aligned in 10. Then come
        /// 25 spaces, a second label in 10, three spaces and its value. Values wider than their
        /// field push the rest of the line right.
        /// </summary>
        private void DispPersonalDetails()
        {
            foreach (DataRow drdispCR in dtrptPersonal.Rows)
            {
                strrpttext.Append(string.Format("\r\n\n\n\t{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,6}",
                    "EmpIdNo", "", drdispCR["EmpIdNo"], "", "Suffix", "", drdispCR["EmpIdSuffix"]));
                strrpttext.Append(string.Format("\r\n\n\t{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,-10}",
                    "Name", "", drdispCR["EmpName"], "", "Designation", "", drdispCR["EmpDesignation"]));
                strrpttext.Append(string.Format("\r\n\n\t{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,10}",
                    "DateOfBirth", "", drdispCR["EmpDOB"], "", "DOR", "", drdispCR["EmpDOR"]));
                strrpttext.Append(string.Format("\r\n\n\t{0,12}{1,3}{2,-10}{3,25}{4,10}{5,3}{6,-20}",
                    "DCS", "", drdispCR["EmpDCS"], "", "HomeTown", "", drdispCR["HomeTown"]));
            }
        }

        private void NewPageHead()
        {
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-95}", m_subtitle));

            // Unlike the other report builders, the page number goes on its own line with no
            // leading tab.
            strrpttext.Append(string.Format("\r\n{0,20}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            lineCount += 8;

        }
    }

}
