/*
 * Exports one past month's records for the session office as a CSV file under AGReports. It then
 * shows the row count and the sums of the ECSNET and GrossSalary columns. The export button checks
 * the month and year choices, refuses the current and later months, and loads rows through the
 * funds business-rule class. When any rows exist, it passes them to CreateCSVFile, which writes
 * the file, fills the summary labels and shows a link to the file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Reports
{
    public class ExportData : System.Web.UI.Page
    {
        protected HtmlForm frmAGReportMenus;
        protected StripHeader StripHeader1;
        protected Label Label1;
        protected DropDownList drpMonth;
        protected Label Label2;
        protected DropDownList drpYear;
        protected Button btnExport;
        protected Panel pnlDetails;
        protected Label Label3;
        protected Label lblTotalRecords;
        protected Label Label4;
        protected Label lblTotalEcsNet;
        protected Label Label5;
        protected Label lblTotalGross;
        protected Label lblError;
        protected HyperLink lnkSucess;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        rptFundsBZ rpf = new rptFundsBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DateTime dt = DateTime.Now;
                // Preselects last month, taking the year from the same shifted date, so a January
                // visit selects December of the previous year.
                drpMonth.SelectedValue = Convert.ToString(dt.AddMonths(-1).Month);
                drpYear.SelectedValue = Convert.ToString(dt.AddMonths(-1).Year);
            }
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Every click clears the message, link and totals and hides the panel, so a failed
            // attempt shows no earlier result.
            lblError.Text = "";
            lnkSucess.Text = "";
            lnkSucess.Visible = false;
            lblTotalRecords.Text = "0";
            lblTotalGross.Text = "0";
            lblTotalEcsNet.Text = "0";
            pnlDetails.Visible = false;
            // Index 0 of either list is not accepted.
            if (drpMonth.SelectedIndex > 0 && drpYear.SelectedIndex > 0)
            {
                DateTime dt = new DateTime(Convert.ToInt16(drpYear.SelectedValue), Convert.ToInt16(drpMonth.SelectedValue), 1);
                DateTime todate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // Both dates are first days of months, so only earlier months give -1; the current
                // month gives 0 and is refused as a future date.
                int IsBeyondDate = DateTime.Compare(dt, todate);

                if (IsBeyondDate == -1)
                {
                    SqlDataReader rdr = rpf.ExportData(Convert.ToInt16(drpMonth.SelectedValue), Convert.ToInt16(drpYear.SelectedValue), Session["TOCode"].ToString());
                    DataTable dtExport = new DataTable();
                    dtExport.Load(rdr);
                    // The name is "m", the office code, the month value as given and the last two
                    // characters of the year value. For example, office 12, month 3 and a year
                    // ending 21 give m12321.csv.
                    String fname = "m" + Session["TOCode"].ToString() + drpMonth.SelectedValue + drpYear.SelectedValue.ToString().Substring(2, 2) + ".csv";
                    if (dtExport.Rows.Count >= 1)
                    {
                        CreateCSVFile(dtExport, fname);
                    }
                    
                    else
                    {
                        lblError.Text = "No Record Found for selected Month & Year";
                        return;
                    }

                }
                else
                {
                    lblError.Text = "Error: Future Date Not Allowed";
                    return;
                }

            }
            else
            {
                lblError.Text = "Select Month & Year";
            }
        }
        /// <summary>
        /// Writes each row as comma-joined column text, with DBNull as an empty field, and appends
        /// the selected month and year as two more fields. strFilePath is only a file name joined
        /// to the AGReports folder, and append is false, so a same-named file is replaced.
        /// </summary>
        public void CreateCSVFile(DataTable dt, string strFilePath)
        {


            try
            {
                // Create the CSV file to which grid data will be exported.
                StreamWriter sw = new StreamWriter(Server.MapPath("../AGReports/") + strFilePath, false);

                int colCount = dt.Columns.Count;
                // write data

                foreach (DataRow dr in dt.Rows)
                {
                    for (int col = 0; col < colCount; col++)
                    {
                        if (!Convert.IsDBNull(dr[col]))
                        {
                            sw.Write(dr[col].ToString());
                        }
                        if (col < colCount - 1)
                        {
                            sw.Write(",");
                        }

                    }

                    sw.Write("," + drpMonth.SelectedValue + "," + drpYear.SelectedValue);
                    sw.Write(sw.NewLine);
                }

                // close
                sw.Close();

                lnkSucess.NavigateUrl = "../AGReports/" + strFilePath;
                lnkSucess.Text = "File m"+Session["TOCode"].ToString()+drpMonth.SelectedValue+drpYear.SelectedValue.ToString().Substring(2,2)+".csv Saved Successfully in AGReports";
                 
                lnkSucess.Visible = true;
                lblTotalRecords.Text = dt.Rows.Count.ToString();
                // Compute sums over all rows. A missing ECSNET or GrossSalary column throws here,
                // after the file and link have already been made.
                object totalEcsNet = dt.Compute("Sum(ECSNET)", "");
                lblTotalEcsNet.Text = totalEcsNet.ToString();
                object totalGross = dt.Compute("Sum(GrossSalary)", "");
                lblTotalGross.Text = totalGross.ToString();
                pnlDetails.Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure, from writing or summing, only shows its message and leaves the
                // summary panel hidden.
                lblError.Text = ex.Message;
            }

        }

    }
}
