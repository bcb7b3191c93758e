/*
 * Takes a from date and a to date typed as text, then either shows a CPS SA.No and DOCode wise
 * report or saves the same data as a pipe-delimited text file in the CPS folder. Both buttons
 * reorder each date with FormateGivenDate. They pass the dates, with the literal "23" and the
 * session's TOCode, to the business or data layer. The file name is built from the typed dates and
 * checked by GetReportFilePath before anything is deleted or written. Each handler catches
 * exceptions and writes their messages to the response.
 */
using System;
using System.Data;
using System.IO;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.WebUI.Reports
{
    public class CPSVoucher : System.Web.UI.Page
    {
        private clsSPFrptDB objrptCR = new clsSPFrptDB();

        protected clsABSCRrptBZ objCRrep1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtfrm;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox txtTO;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Button btnReport;
        protected System.Web.UI.WebControls.Button btnDownload;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.WebControls.Label lblerror;
           
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Slashes in the typed dates become dashes so they don't act as folder separators in the
        /// file name. Rows are written one per line, with "|" between fields and DBNull left empty.
        /// </summary>
        private void WriteData(DataTable dt)
        {
            string filename = GetReportFilePath(Server.MapPath("../CPS/"), "CPS SA.No and DOCode wise Report " + txtfrm.Text.Replace ("/","-") + " to " + txtTO.Text.Replace("/", "-") + ".txt");
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            StreamWriter sWriter = new StreamWriter(filename, false);

            int ColumnCount = dt.Columns.Count;
            int I;

            foreach (DataRow row in dt.Rows)
            {
                for (I = 0; I < ColumnCount; I++)
                {
                    if (!Convert.IsDBNull(row[I]))
                    {
                        sWriter.Write(row[I].ToString());
                    }

                    if (I < ColumnCount - 1)
                    {
                        sWriter.Write("|");
                    }
                }
                
                sWriter.Write(sWriter.NewLine);

            }

            sWriter.Close();
        }

        /// <summary>
        /// Resolves folder to a full path ending in a separator, combines it with name, and
        /// resolves again so that "." and ".." parts collapse. If the result no longer starts with
        /// the folder (ignoring case), it throws ArgumentException. The trailing separator stops a
        /// sibling folder such as "CPSX" from passing the prefix test for "CPS".
        /// </summary>
        private string GetReportFilePath(string folder, string name)
        {
            string baseDir = Path.GetFullPath(folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid report file name.");
            }
            return fullPath;
        }

        /// <summary>
        /// Turns "ab/cd/efgh" into "cd/ab/efgh". Blank input gives an empty string, and shorter
        /// non-blank input throws.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

      
        protected void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                objCRrep1 = new clsABSCRrptBZ();
                objCRrep1.Title = "CPS SA.No and DOCode wise Report ";
                // The subtitle shows the dates as typed; only the values passed to
                // GenerateCPSVoucher are reordered.
                objCRrep1.SubTitle = "For the period " + txtfrm.Text + " To " + txtTO.Text + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString() + "\n\n\t");
                objCRrep1.GenerateCPSVoucher("23", FormateGivenDate(txtfrm.Text), FormateGivenDate(txtTO.Text), Session["TOCode"].ToString());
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
                DataTable dt = new DataTable();
                dt = objrptCR.GetGenerateCPSVoucher("23", FormateGivenDate(txtfrm.Text), FormateGivenDate(txtTO.Text), Session["TOCode"].ToString());
                WriteData(dt);
                lblerror.Text = "Report Download in CPS Folder";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
