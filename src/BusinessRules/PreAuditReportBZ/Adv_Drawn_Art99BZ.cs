/*
 * Builds a fixed-width plain-text report from the table that
 * clsFillDropDownList.FillAdv_Drawn_Art99 returns, one line per token with DDO and DP codes, bill
 * amount, advance flag and previous-token details. Callers set Title and SubTitle, may call
 * GetOffice to write the two office columns at the top, then call GenerateFillAdv_Drawn_Art99 and
 * read ReportText. All output goes into one StringBuilder field that is never cleared. GetOffice
 * must therefore run before generation for its lines to reach ReportText, and a second run on the
 * same instance appends after the first.
 */
using System;
using System.Data;
using System.Web;
using bravoDor.DataAccess.PreAuditReportDB;
using bravoDor.DataAccess.PreAuditDB;

namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    public class Adv_Drawn_Art99BZ
    {
        /// <summary>
        /// Counts the lines used on the current page. NewPageHead resets it to 1, and comparing it
        /// with 60 decides page breaks.
        /// </summary>
        private long lineCount = 1;
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private long pageNo;
        /// <summary>
        /// Width of every ruled line: "-".PadLeft(175, '-') yields 175 dashes.
        /// </summary>
        private int lineLength = 175;
        private string m_rptText;
        private string m_rptcolhead;
        private DataTable dtrptCR;
        protected LastPayCertificateDB _objReports;
        private clsFillDropDownList _objcommon;

        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();

        public Adv_Drawn_Art99BZ()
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

        /// <summary>
        /// Starts a page. pageNo begins at 0, so the first page is numbered 1. The page number
        /// follows a bare carriage return with no line feed, and lineCount is reset to 1.
        /// </summary>
        private void NewPageHead()
        {

            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-50}", m_subtitle));
            strrpttext.Append(string.Format("\r\t{0,20}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            lineCount = 1;

        }

        /// <summary>
        /// Appends to m_rptcolhead instead of assigning, so each call adds another copy.
        /// GenerateReport calls it once per run, giving two heading lines between ruled lines.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,-18}{2,-9}{3,-18}{4,-12}{5,-17}{6,-18}{7,-20}", "SerialNO", "TokenNO", "DDOCode", "DPCode", "BillAmount", "Whether Advance", "Whether Previous","Prevoius TokenNo");
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,-18}{2,-9}{3,-18}{4,-12}{5,-17}{6,-18}{7,-20}", "", " ", "", "", "",  "Drawn Or NOT", " TokenNo OR NOT","     Amount");
            m_rptcolhead += "\r\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        public void GetOffice()
        {
            DataTable dt = new DataTable();

            _objReports = new LastPayCertificateDB();
            dt = _objReports.GetOffice();
            // Reads columns 0 and 1 of row 0 from the office table; an empty table throws here.
            strrpttext.Append(string.Format("\r\n\t{0,80}", dt.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dt.Rows[0][1].ToString()));
        }

        public void GenerateFillAdv_Drawn_Art99()
        {
            try
            {
                _objcommon = new clsFillDropDownList();
                dtrptCR = _objcommon.FillAdv_Drawn_Art99();
                GenerateReport();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        private void GenerateReport()
        {
            // m_blnStart forces a page head before the first row, whatever lineCount holds.
            bool m_blnStart = true;
            ReportColumnHeading();
            // serno is not reset on a new page, so serial numbers continue across pages.
            int serno= 1;
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drCR in dtrptCR.Rows)
                    {
                        // NewPageHead sets lineCount to 1, and the row written with the head makes
                        // it 2. The else branch then adds 58 rows up to 60 and writes a closing
                        // rule. The next row sees 60 and opens a new page, so each page carries 59
                        // rows.
                        if (m_blnStart || lineCount == 60)
                        {
                            NewPageHead();
                            // The date comes from DateTime.Today.ToString(), so its format follows
                            // the current culture and includes a midnight time. The period line
                            // after it is fixed text.
                            strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                            strrpttext.Append(string.Format("\r\n\t{0,-20}", "Report Generate For MARCH-2010"));
                            strrpttext.Append(m_rptcolhead);
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-18}{2,-8}{3,-18}{4,-12}{5,-17}{6,-20}{7,-20}", serno, drCR["TokenNo"],drCR["DOCode"],drCR["DPCode"],drCR["BillAmount"],drCR["Adv_Drawn"], drCR["Prev_TokenNo"],drCR["Amount"]));
                            serno++;
                            lineCount++;
                            m_blnStart = false;
                        }
                        else
                        {
                            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-18}{2,-8}{3,-18}{4,-12}{5,-17}{6,-20}{7,-20}", serno, 
                                drCR["TokenNo"],		drCR["DOCode"],		drCR["DPCode"],			drCR["BillAmount"],			
                                drCR["Adv_Drawn"],		drCR["Prev_TokenNo"],	drCR["Amount"]
                                 ));
                            serno++;
                            lineCount++;
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            }
                        }
                    }

                }
                // With no rows, neither a page head nor the column heading is written, only this
                // ruled line, and ReportText is still set.
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Writes every row in one pass with no paging or headings. The empty-string arguments sit
        /// in width-0 slots and add nothing.
        /// </summary>
        private void DispAllRecords()
        {

            int i = 1;
            foreach (DataRow drCR in dtrptCR.Rows)
            {

                strrpttext.Append(string.Format("\r\n\t{0,-10}{1,0}{2,-20}{3,0}{4,-20}{5,0}{6,-20}{7,0}{8,-20}{9,0}{10,-20}{11,0}{12,-30}{13,0}{14,-20}{15,0}",
                  i,			            "",drCR["TokenNo"],	   "",	drCR["DOCode"],	   "",		drCR["DPCode"],	    "",		drCR["BillAmount"],	   "",
                    drCR["Adv_Drawn"],			 "", drCR["Prev_TokenNo"],	   "",	    drCR["Amount"],      ""
                  ));
                i++;
            }
        }


    }
}
