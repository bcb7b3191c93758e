#region
/*---This Form Holds the Business logic for the Last Pay Certificate Report ---*/
#endregion
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
//Importing the link to Data Access Layer
using bravoDor.DataAccess.PreAuditReportDB;


namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    /// <summary>
    /// Builds a plain-text last pay certificate for one employee in a shared StringBuilder, then
    /// copies it to ReportText at the end of GenerateReport. Callers set Title and SubTitle before
    /// generating. They call GenerateEarnings rather than GenerateReport directly, because only
    /// GenerateEarnings loads the data that DisplayEarnings reads. The builder is never cleared, so
    /// each further generate call on the same instance appends a whole new certificate after the
    /// earlier text.
    /// </summary>
    public class LastPayCertificateBZ
    {

        private String m_title;
        private String m_subtitle;
        private String m_reporthead;
        private Int32 lineLength = 250;
        private Int64 lineCount=0;
        /// <summary>
        /// Page counter. NewPageHead increments it before printing, so the first heading shows page
        /// 1.
        /// </summary>
        private Int64 pageNo=0;
        private String m_rptText;
        /// <summary>
        /// Holds the two tables loaded by GenerateEarnings: table 0 for earnings and table 1 for
        /// deductions, each with a label in column 0 and an amount in column 1. It stays null until
        /// GenerateEarnings has run.
        /// </summary>
        private DataSet dsRptEarn;
        /// <summary>
        /// Shared output buffer that every writer method appends to in call order. ReportText sees
        /// its contents only after GenerateReport copies them.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        protected LastPayCertificateDB _objReports;

        public LastPayCertificateBZ() 
        {
            
        }

        public String Title
        {
            set { m_title = value; }
            get { return m_title; }
        }

        public String SubTitle
        {
            set { m_subtitle = value; }
            get { return m_subtitle; }
        }

        public String ReportHead
        {
            set { m_reporthead = value; }
            get { return m_reporthead; }
        }

        public String ReportText
        {
            set { m_rptText = value; }
            get { return m_rptText; }
        }

        /// <summary>
        /// Padding the one-character string "-" on the left with '-' to lineLength gives exactly
        /// lineLength dashes, so this returns a line break, a tab and 250 dashes.
        /// </summary>
        private String Getline()
        {
            return "\r\n\t"
                + "-".PadLeft(lineLength, '-');
        }
        /// <summary>
        /// Writes the title and subtitle, each left-aligned in a fixed width, and then the page
        /// number. The page-number piece starts with a carriage return and no line feed, so on
        /// output that honours a bare CR it is written back at the start of the subtitle line,
        /// right-aligned in 20 characters after a tab.
        /// </summary>
        private void NewPageHead()
        {
            pageNo++;
            this.strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title ));
            this.strrpttext.Append(string.Format("\r\n\t{0,-50}", m_subtitle));
            this.strrpttext.Append(string.Format("\r\t{0,20}", "Page No  :" + pageNo));
            this.strrpttext.Append("\r\n");
            this.lineCount +=8;
        }

        /// <summary>
        /// Writes the two-sided heading of the pay table between two 63-dash rules. Formatting a
        /// string that has no placeholders just returns it, so the "\r\n\t" calls with an empty
        /// argument only add a line break and a tab.
        /// </summary>
        private void ReportColumnHeading()
        {
            try
            {
                strrpttext.Append(string.Format("\r\n\t", ""));
                strrpttext.Append("-".PadLeft(63, '-'));
                strrpttext.Append(string.Format("\r\n\t{0,28}{1,-12}{2,2}{3,-12}{4,-22}", "PARTICULARS  |      (Rs.)", "  |", "", "DEDUCTIONS |     (Rs.)", " |"));
                strrpttext.Append(string.Format("\r\n\t", ""));
                strrpttext.Append("-".PadLeft(63, '-'));
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message + "Error");
            }
        }

        /// <summary>
        /// Appends two office lines from row 0 of the office table, right-aligned in 80 and 65
        /// characters. An empty table throws when row 0 is read, and nothing here catches it.
        /// </summary>
        public void GetOffice()
        {
            DataTable dtblOfc = new DataTable();
            _objReports = new LastPayCertificateDB();
            dtblOfc = _objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}", dtblOfc.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dtblOfc.Rows[0][1].ToString()));
        }

        /// <summary>
        /// Prints earnings and deductions side by side, with row i of each table on the same line,
        /// and then a totals line. When the counts differ, the shorter list runs out first and the
        /// rest of the longer list gets empty cells on the other side. For example, 5 earnings and
        /// 3 deductions give 3 paired lines, followed by earnings rows 3 and 4 on their own. Equal
        /// counts, including both zero, take the single paired loop.
        /// </summary>
        public void DisplayEarnings()
        {
            try
            {
                DataTable dtblEarn = new DataTable();
                DataTable dtblDed = new DataTable();
                dtblEarn = dsRptEarn.Tables[0];
                dtblDed = dsRptEarn.Tables[1];
                Decimal dcmlearn = 0;
                Decimal dcmlded = 0;
                if (dtblEarn.Rows.Count > dtblDed.Rows.Count)
                {
                    for (int i = 0; i < dtblDed.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-10}{1,3}{2,1}{3,15}{4,3}{5,2}{6,15}{7,2}{8,10}{9,2}"
                           , dtblEarn.Rows[i][0].ToString(), "", "|", dtblEarn.Rows[i][1].ToString(), "", "|", dtblDed.Rows[i][0].ToString(), "|", dtblDed.Rows[i][1].ToString(), "|"));
                    }
                    for (int k = dtblDed.Rows.Count; k < dtblEarn.Rows.Count; k++)
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-10}{1,3}{2,1}{3,15}{4,3}{5,2}{6,15}{7,2}{8,10}{9,2}"
                           , dtblEarn.Rows[k][0].ToString(), "", "|", dtblEarn.Rows[k][1].ToString(), "", "|", "", "|", "", "|"));
                    }
                }
                else if (dtblDed.Rows.Count > dtblEarn.Rows.Count)
                {
                    for (int j = 0; j < dtblEarn.Rows.Count; j++)
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-10}{1,3}{2,1}{3,15}{4,3}{5,2}{6,15}{7,2}{8,10}{9,2}"
                          , dtblEarn.Rows[j][0].ToString(), "", "|", dtblEarn.Rows[j][1].ToString(), "", "|", dtblDed.Rows[j][0].ToString(), "|", dtblDed.Rows[j][1].ToString(), "|"));
                    }
                    for (int l = dtblEarn.Rows.Count; l < dtblDed.Rows.Count; l++)
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-10}{1,3}{2,1}{3,15}{4,3}{5,2}{6,15}{7,2}{8,10}{9,2}"
                          , "", "", "|", "", "", "|", dtblDed.Rows[l][0].ToString(), "|", dtblDed.Rows[l][1].ToString(), "|"));
                    }
                }
                else if (dtblDed.Rows.Count == dtblEarn.Rows.Count)
                {
                    for (int m = 0; m < dtblDed.Rows.Count; m++)
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-10}{1,3}{2,1}{3,15}{4,3}{5,2}{6,15}{7,2}{8,10}{9,2}"
                            , dtblEarn.Rows[m][0].ToString(), "", "|", dtblEarn.Rows[m][1].ToString(), "", "|", dtblDed.Rows[m][0].ToString(), "|", dtblDed.Rows[m][1].ToString(), "|"));
                    }
                }

                // The totals are summed over every row of each table, separately from the pairing
                // above. Each amount is converted from its string form, so an empty or non-numeric
                // cell, such as a DBNull, throws a FormatException. Amounts 1500 and 250.50 give
                // an earnings total of 1750.50.
                for (int i = 0; i < dtblEarn.Rows.Count; i++)
                {
                    dcmlearn = dcmlearn + Convert.ToDecimal(dtblEarn.Rows[i][1].ToString());
                }
                for (int i = 0; i < dtblDed.Rows.Count; i++)
                {
                    dcmlded = dcmlded + Convert.ToDecimal(dtblDed.Rows[i][1].ToString());
                }
                strrpttext.Append("\r\n\t");
                strrpttext.Append("-".PadLeft(63, '-'));
                strrpttext.Append(string.Format("\r\n\t{0,-10}{1,3}{2,1}{3,15}{4,3}{5,2}{6,15}{7,2}{8,10}{9,2}"
                        , "Total:", "", "|", dcmlearn, "", "|", "Total", "|", dcmlded, "|"));
                strrpttext.Append("\r\n\t");
                strrpttext.Append("-".PadLeft(63, '-'));
               
            }
            catch (Exception ex)
            {

                // A failure here gets "Error" added to its message. GenerateReport and
                // GenerateEarnings each wrap it again with their own suffix, so the caller of
                // GenerateEarnings sees a message ending in "ErrorReportGenerate".
                throw new ApplicationException(ex.Message + "Error");
            }
        }

        /// <summary>
        /// Loads earnings and deductions into dsRptEarn and only then builds the report. Reversing
        /// the order would leave DisplayEarnings reading a null or stale DataSet.
        /// </summary>
        public void GenerateEarnings(string m_idno,string m_idsuffix)
        {
            try
            {
                _objReports = new LastPayCertificateDB();
                dsRptEarn = _objReports.GetEarnings(m_idno, m_idsuffix);
                this.GenerateReport(m_idno,m_idsuffix);
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message + "Generate");
            }
        }
        /// <summary>
        /// Writes the full certificate: the heading, the date, the employee line, the pay table,
        /// the fixed provident fund and insurance sections, and the signature line. The employee
        /// name is fetched before the try block, so a failure there is thrown as it is, without the
        /// "Report" suffix.
        /// </summary>
        public void GenerateReport(string m_idno,string m_idsuffix)
        {
            _objReports = new LastPayCertificateDB();
            string empname = _objReports.GetName(m_idno, m_idsuffix);
            try
            {
                NewPageHead();
                // DateTime.Today carries a midnight time, and ToString without a format prints
                // that time too, in the current culture's style.
                strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", DateTime.Today.ToString()));
                strrpttext.Append(string.Format("\r\n\n\t{0,-40}{1,-10}{2,-5}{3,-20}", "Last Pay Certificate of Thiru / Tmt :", empname, ",", "Manager" ));
                strrpttext.Append(string.Format("\r\n\t{0,-25}{1,-16}{2,-18}{3,-20}","of the office of the","P.A.O(SECT)","proceeding on","01/01/2006"));
                strrpttext.Append(string.Format("\r\n\n\t{0,-30}", "2. He / She has been paid upto following rates:"));
                ReportColumnHeading();
                DisplayEarnings();
                strrpttext.Append(string.Format("\r\n\n\t{0,-40}{1,-20}", "3. His / Her /AISPF / GPF Account NO. is", "01"));
                strrpttext.Append(string.Format("\r\n\t{0,65}", "and maintained by the Accountant General (A&E), Chennai.600018."));
                strrpttext.Append(string.Format("\r\n\n",""));
                strrpttext.Append(string.Format("\r\n\t{0,-75}", "4. He / She finances the Insurance Policies detailed below from the provident fund."));
                strrpttext.Append("\r\n\t" + "-".PadLeft(100, '-'));
                // The insurance table is a three-line header followed by seven empty bordered rows
                // that have no data source. Each cell is a pipe plus a left-aligned column of 23
                // or 24 characters.
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                       , "|", " Name of Insurance ", "|", " Number of ", "|", "Amount Of", "|", "Due Date for", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                       , "|", " Company ", "|", " Policy ", "|", "Premium", "|", "the pay of", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                       , "|", "", "|", "", "|", "", "|", "premium", "|"));
                strrpttext.Append("\r\n\t" + "-".PadLeft(100, '-'));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append(string.Format("\r\n\t{0,1}{1,-23}{2,1}{3,-24}{4,1}{5,-24}{6,1}{7,-24}{8,1}"
                      , "|", "", "|", "", "|", "", "|", "", "|"));
                strrpttext.Append("\r\n\t" + "-".PadLeft(100, '-'));
                strrpttext.Append(string.Format("\r\n\n\t{0,-65}", "5. The details of the Income Tax recovered from him / her upto date from the beginning"));
                strrpttext.Append(string.Format("\r\n\t{0,-150}", " of the current financial year are noted on the reverse."));
                strrpttext.Append(string.Format("\r\n\n\n\n\n\n",""));
                strrpttext.Append(string.Format("\r\n{0,100}","for PAY AND ACCOUNTS OFFICER"));
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "Report");
            }
                // Reached only when the try block completes, because the catch rethrows. After a
                // failure, ReportText keeps its previous value while the builder keeps the partial
                // text.
                m_rptText = strrpttext.ToString();
        }
    }
}
