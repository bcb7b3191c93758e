/*
 * Builds the CPS consolidated voucher abstract for a date range and the office code kept in
 * session. It produces either report text shown in the report control or a pipe-delimited text
 * file. The report button passes reordered dates to the business-rule report class and hands its
 * text to ReportPage1. The download button fetches rows from the data-access class and passes the
 * table to WriteData. Both buttons need the date boxes to hold ten-character day/month/year text,
 * because FormateGivenDate picks characters by position.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Reports
{
    public class CPS_AM_Abstract : System.Web.UI.Page
    {
        protected clsABSCRrptBZ objCRrep1;
        protected HtmlForm form1;
        protected TextBox txtfrm;
        protected RequiredFieldValidator rfvDate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtTO;
        protected RequiredFieldValidator Requiredfieldvalidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnReport;
        protected Button btnDownload;
        protected ReportPage ReportPage1;
        protected Label lblerror;
        /// <summary>
        /// Data-access object used only by the download path.
        /// </summary>
        private bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes every row of dt as one line into a CPS-folder file named after both date texts,
        /// with '/' turned into '-'. A file of the same name is deleted first, so each download
        /// replaces the previous one, and no header row is written.
        /// </summary>
        private void WriteData(DataTable dt)
        {
            string strFolder = Server.MapPath("../CPS/");
            string strFileName = "CPS Consolidated Voucher Abstract " + txtfrm.Text.Replace("/", "-") + " to " + txtTO.Text.Replace("/", "-") + ".txt";
            strFileName = strFolder + strFileName;
            // The name embeds raw text-box input, so the resolved path must still sit directly in
            // the CPS folder; otherwise nothing is written and the message reaches the click
            // handler's catch.
            if (!IsInFolder(strFolder, strFileName))
            {
                throw new ArgumentException("Invalid date");
            }
            if (System.IO.File.Exists(strFileName))
            {
                System.IO.File.Delete(strFileName);
            }
            System.IO.StreamWriter Writer = new System.IO.StreamWriter(strFileName, false);
            int colCount = dt.Columns.Count;
            // write data

            foreach (DataRow dr in dt.Rows)
            {
                for (int col = 0; col < colCount; col++)
                {
                    // A DBNull cell adds nothing and leaves an empty field. A '|' follows every
                    // column but the last, so three columns give a|b|c.
                    if (!Convert.IsDBNull(dr[col]))
                    {
                        Writer.Write(dr[col].ToString());
                    }
                    if (col < colCount - 1)
                    {
                        Writer.Write("|");
                    }
                }
                Writer.Write(Writer.NewLine);
            }
            // close
            Writer.Close();
        }
        /// <summary>
        /// True only when the resolved directory of the file equals the resolved folder, ignoring
        /// case and a trailing separator. A name that climbs out through '..' segments, or lands in
        /// a subfolder, fails.
        /// </summary>
        private static bool IsInFolder(string strFolder, string strFileName)
        {
            string folder = System.IO.Path.GetFullPath(strFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(strFileName));
            return string.Equals(folder, dir, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Reorders dd/MM/yyyy text into MM/dd/yyyy by taking characters 3-4, then 0-1, then 6-9.
        /// Blank input gives an empty string, and non-blank input shorter than ten characters makes
        /// Substring throw.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else return "";
        }
        protected void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                objCRrep1 = new clsABSCRrptBZ();
                objCRrep1.Title = "CPS Consolidated Voucher Abstract  ";
                // The subtitle shows the raw date texts, while the query below gets the reordered
                // ones.
                objCRrep1.SubTitle = "For the period " + txtfrm.Text + " To " + txtTO.Text + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString() + "\n\n\t");
                objCRrep1.GenerateCPSAbsReport("23", FormateGivenDate(txtfrm.Text), FormateGivenDate(txtTO.Text), Session["TOCode"].ToString());
                ReportPage1.ReportData = objCRrep1.ReportText;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }

        }
        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtrep = new DataTable();
                dtrep = objrptCR.GetGenerateCPSABSRecords("10", FormateGivenDate(txtfrm.Text), FormateGivenDate(txtTO.Text), Session["TOCode"].ToString());
                // The label is set only after WriteData returns, so any failure skips it and the
                // message is written to the response instead.
                WriteData(dtrep);
                lblerror.Text = "Report Download in CPS Folder";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
