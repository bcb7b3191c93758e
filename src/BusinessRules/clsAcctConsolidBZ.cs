/*
 * Builds a fixed-width text report from the rows CommonDB returns for a date range and file mode,
 * and stores it in ReportText. ReportText holds nothing until GenerateConsolidAcct has run; each
 * run replaces the text only if it completes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Text;
using bravoDor.DataAccess;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace bravoDor.BusinessRules
{
    /// <summary>
    /// Generates the consolidated  Accounts for the given DD Date Range
    /// </summary>
    public class clsAcctConsolidBZ
    {
        /// <summary>
        /// Rebuilt at the start of every GenerateConsolidAcct call, so text never builds up across
        /// runs.
        /// </summary>
        private StringBuilder strrpttext;
        private string m_rptText;

        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        CommonDB clsAcctdb = new CommonDB();

        public clsAcctConsolidBZ()
        {
        }


        public void GenerateConsolidAcct(string fromdate, string todate, string filemode)
        {
            DataTable Accttable = new DataTable();

            try
            {
                strrpttext = new StringBuilder();
                Accttable = clsAcctdb.GetAcctCompileData(fromdate, todate, filemode);

                if (Accttable.Rows.Count > 0)
                {

                    foreach (DataRow dr in Accttable.Rows)
                    {
                        // Alignment values are minimum widths and longer values are not cut, which
                        // shifts the later columns. For example, dr[0] "ABC" becomes "ABC"
                        // followed by 12 spaces, and dr[5] "1500.5" becomes 7 spaces then 1500.5.
                        // An empty or DBNull column 5 prints 0.
                        strrpttext.Append(String.Format("{0,-15}{1,-5}{2,4}{3,1}{4,15}{5,13}{6,-3}{7,-5}{8,1}{9,1}{10,10}",
                         dr[0].ToString(), (dr[1].ToString().Length == 0) ? "" : dr[1].ToString()
                        , (dr[2].ToString().Length == 0) ? "" : dr[2].ToString(),
                        (dr[3].ToString().Length == 0) ? "" : dr[3].ToString(),
                        (dr[4].ToString().Length == 0) ? "" : dr[4].ToString(),
                        (dr[5].ToString().Length == 0) ? 0 : Convert.ToDouble(dr[5].ToString()),
                        (dr[6].ToString().Length == 0) ? "" : dr[6].ToString(),
                        (dr[7].ToString().Length == 0) ? "" : dr[7].ToString(),
                        (dr[8].ToString().Length == 0) ? "" : dr[8].ToString(),
                        (dr[9].ToString().Length == 0) ? "" : dr[9].ToString(),
                        (dr[10].ToString().Length == 0) ? "" : dr[10].ToString() ));

                        // Each row ends with a bare line feed, not CR LF.
                        strrpttext.Append(String.Format("\n"));
                    }
                }
                // When there are no rows the report is an empty string.
                m_rptText = strrpttext.ToString();
            }
            catch (Exception err)
            {
                // On failure m_rptText keeps its earlier value, and only the message is carried
                // into the ApplicationException.
                throw new System.ApplicationException(err.Message);
            }
        }
    }

}
