/*
 * Shows a CPS-ECS data report for a typed date range, or writes the matching records to a
 * pipe-delimited text file in the CPS folder. Both paths reorder the typed dates with the same
 * character swap as FormateGivenDate and use the session's TOCode. The report passes the literal
 * "23" to GenerateCPSECSReport, while the download passes "10" to GetGenerateCPSECSDataRecords.
 * GetReportFilePath checks the output file name before any existing file is deleted. Exceptions in
 * either handler are written to the response as their message.
 */
using System;
using System.Data;
using System.IO;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.WebUI.Reports
{
    public class CPS_EcsData : System.Web.UI.Page
    {
        private clsSPFrptDB objrptCR = new clsSPFrptDB();

        protected clsABSCRrptBZ objCRrep1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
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

        private void WriteData(DataTable dt)
        {
            // Dashes replace slashes so the typed dates stay part of the file name rather than
            // acting as folder separators.
            string filename = GetReportFilePath(Server.MapPath("../CPS/"), "CPS-ECS Report " + txtfrm.Text.Replace ("/","-") + " to " + txtTO.Text.Replace("/", "-") + ".txt");
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            StreamWriter sWriter = new StreamWriter(filename, false);
            
            int ColumnCount = dt.Columns.Count;
            int I;
           

            // Writes one line per row, with "|" between fields but not after the last one, and
            // DBNull written as nothing.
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
        /// Throws ArgumentException unless the resolved path lies under folder. Appending the
        /// separator first stops a sibling folder whose name begins with the same text from
        /// matching.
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
        /// Reorders "ab/cd/efgh" to give "cd/ab/efgh"; blank input returns an empty string.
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
                objCRrep1.Title = "C P S - E C S D A T A - R E P O R T ";
                // The subtitle applies the same swap inline with Substring, so a non-blank entry
                // shorter than ten characters throws here, before any report is generated.
                objCRrep1.SubTitle = "For the period " + txtfrm.Text.Substring(3, 2) + "/" + txtfrm.Text.Substring(0, 2) + "/" + txtfrm.Text.Substring(6, 4) + " To " + txtTO.Text.Substring(3, 2) + "/" + txtTO.Text.Substring(0, 2) + "/" + txtTO.Text.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objCRrep1.GenerateCPSECSReport("23", FormateGivenDate(txtfrm.Text), FormateGivenDate(txtTO.Text), Session["TOCode"].ToString());
                ReportPage1.ReportData = objCRrep1.ReportText;
            }
            catch (Exception ex1)
            {
                Response.Write(ex1.Message.ToString()); 
            }

        }

        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                // Fetches the records as a DataTable, which WriteData writes out; the label is set
                // only if both steps finish.
                dt = objrptCR.GetGenerateCPSECSDataRecords("10", FormateGivenDate(txtfrm.Text), FormateGivenDate(txtTO.Text), Session["TOCode"].ToString());
                WriteData(dt);
                lblerror.Text = "Report Download in CPS Folder";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }
    }
}
