/*
 * Builds a fixed-width plain-text list of one day's tokens in an append-only StringBuilder and
 * copies the text into ReportText. GenerateTokenDetails loads the rows for one date through
 * clsFillDropDownList and keeps a reordered copy of that date for the heading. It then hands off
 * to GenerateReport, which writes one serial-numbered row per token with a page header on the
 * first row and after every 59 rows. GetOffice, if called first, puts the office lines above the
 * list. Neither the buffer nor the heading string is ever reset.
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
using bravoDor.DataAccess.PreAuditDB;
namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    public class DailyTokenDetailsBZ
    {
        # region PROPERTY DCLARAIONS

        private string m_title, m_subtitle, m_reporthead;
        public string Title { get { return m_title; } set { m_title = value; } }
        public string SubTitle { get { return m_subtitle; } set { m_subtitle = value; } }
        public string ReportHead { get { return m_reporthead; } set { m_reporthead = value; } }

        /// <summary>
        /// lineCount counts rows per page: NewPageHead sets it to 1 and each row adds 1, so a page
        /// closes at 60 after 59 rows.
        /// </summary>
        private long lineCount, pageNo;
        private string m_rptText, m_rptcolhead;
        public string ReportText { get { return m_rptText; } set { m_rptText = value; } }
        /// <summary>
        /// Rule width of 125 dashes; the seven columns span 100 characters (8+18+9+18+12+17+18).
        /// </summary>
        private int lineLength = 125;
        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        private DataTable dtrptCR;
        /// <summary>
        /// Date text shown in the report heading, derived in GenerateTokenDetails.
        /// </summary>
        private string m_reportDate;

        # endregion PROPERTY DCLARAIONS
        
        protected LastPayCertificateDB _objReports;
        /// <summary>
        /// Created in GenerateTokenDetails and null until then.
        /// </summary>
        clsFillDropDownList _objcommon;
        # region GENERAL METHOD'S

        #region GetLine
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }
        #endregion

        #region NewPage Head
        private void NewPageHead()
        {


            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-50}", m_subtitle));
            strrpttext.Append(string.Format("\r\t{0,20}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            lineCount = 1;
        }
        #endregion

        #region rpt_column_heading_function
        /// <summary>
        /// Both heading lines use the same column widths as the rows, so "OR NonEcs" lands directly
        /// under "Whether Ecs". The block is added with += on each call.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,-18}{2,-9}{3,-18}{4,-12}{5,-17}{6,-18}",
                            "SerialNo", "TokenNO", "DDOCode", "HeadOfAccount","Amount","Whether Ecs","Status Of Bill");
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,-18}{2,-9}{3,-18}{4,-12}{5,-17}{6,-18}",
                "", "", "", "", "", "OR NonEcs", "");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }
        #endregion

        #region GetOffice
        /// <summary>
        /// Reads row 0 of the office table and right-aligns its two values at widths 80 and 65.
        /// Call it before GenerateTokenDetails so these lines come first. An empty table throws
        /// here unwrapped.
        /// </summary>
        public void GetOffice()
        {
            DataTable dtheader = new DataTable();
            _objReports = new LastPayCertificateDB();
            dtheader=_objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}",dtheader.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dtheader.Rows[0][1].ToString()));
        }
        #endregion
        # endregion GENERAL METHODS
        
        #region For BillRegisterReport
        /// <summary>
        /// Entry point that loads one date's tokens and writes the report.
        /// </summary>
        public void GenerateTokenDetails(string date)        
        {
            try
            {

                _objcommon = new clsFillDropDownList();           
              // The query receives the date exactly as given; only the heading copy is reordered.
              // For example, "ab/cd/efgh" becomes "cd/ab/efgh" from Substring(3,3), Substring(0,3)
              // and Substring(6). A string that is not exactly 10 characters long is shown as
              // given.
              dtrptCR = _objcommon.GetDailyTokenDetails(date);
              // date comes month first (mm/dd/yyyy); the heading shows it day first, as typed.
              m_reportDate = date.Length == 10 ? date.Substring(3, 3) + date.Substring(0, 3) + date.Substring(6) : date;

              GenerateReport();
                      
                 
               

            }
            catch (Exception ex)
            {
                // Only the message survives the rewrap.
                throw new ApplicationException(ex.Message);
            }
        }
  
        #region Method GenerateReport
        /// <summary>
        /// Writes one numbered line per token. i starts at 1 and is never reset at a page break, so
        /// serial numbers run on across pages; lineCount alone drives paging.
        /// </summary>
        private void GenerateReport()
        {
            
            bool print = true;
            int i = 1;

            ReportColumnHeading();
            try
            {
                // With no rows, only the closing rule below is appended, with no page header or
                // column heading.
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drdispCR in dtrptCR.Rows)
                    {
                        if (print || lineCount == 60)
                        {
                            
                                NewPageHead();
                                strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                                // This heading text follows the date argument as passed.
                                strrpttext.Append(string.Format("\r\n\t{0,-20}", "Report Generate For " + m_reportDate));	
                                strrpttext.Append(m_rptcolhead);
                                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

                                strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-18}{2,-9}{3,-18}{4,-12}{5,-17}{6,-18}", i, drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["HeadOfAccount"], drdispCR["Amount"],
                                    drdispCR["Ecs"], drdispCR["StatusOfBill"])); 
                                i++;
                                lineCount++;
                                print = false;
                           
                        }

                        else
                        {
                            strrpttext.Append(string.Format("\r\n\t{0,-8}{1,-18}{2,-9}{3,-18}{4,-12}{5,-17}{6,-18}", i, drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["HeadOfAccount"], drdispCR["Amount"],
                                   drdispCR["Ecs"], drdispCR["StatusOfBill"]));
                              i++;
                               lineCount++;
                             // Reaching 60 closes the page with a rule; the next row then takes
                             // the first branch and prints a new header.
                             if (lineCount == 60)
                              {
                                  strrpttext.Append("\r\n\t"+"-".PadLeft(lineLength, '-'));
                                
                              }
                        }
                    }
                }
                // Closing rule after the last row. When the last page has just filled, this
                // follows the page rule directly, so two rules appear.
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-')); 
                
               
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();            
          
        }
        #endregion
        #region DispAllRecords
            /// <summary>
            /// A looser single-pass layout of the same rows, numbered from 1 with no paging; each
            /// empty placeholder at width 0 adds nothing.
            /// </summary>
            private void DispAllRecords()
        {
            int i = 1;
            foreach (DataRow drdispCR in dtrptCR.Rows)
            {
                strrpttext.Append(string.Format("\r\n\t{0,-10}{1,0}{2,-20}{3,0}{4,-20}{5,0}{6,-20}{7,0}{8,-20}{9,0}{10,-20}{11,0}{12,-30}{13,0}",
                    i, "", drdispCR["TokenNo"], "", drdispCR["DOCode"], "", drdispCR["HeadOfAccount"], "",
                    drdispCR["Amount"], "", drdispCR["Ecs"], "", drdispCR["StatusOfBill"], ""));
                i++;
            }
        }
        #endregion
        #endregion
    }
}
