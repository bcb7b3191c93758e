/*
 * Lets the user pick a month and year, then either shows a CPS employee-wise report for that month
 * or writes one of two pipe-delimited text files into the CPS folder. Page_Load fills the month
 * and year lists only on the first request, so the selections survive postbacks. Each button
 * handler turns the selection into the month's first and last day with DateTime.DaysInMonth and
 * formats them as year/month/day strings. It passes them, with the literal "23" and the session's
 * TOCode, to the business or data layer. Each handler catches its own errors and writes their
 * messages to the response.
 */
using System;
using System.Data;
using System.IO;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.WebUI.Reports
{
    public class CPSTransaction : System.Web.UI.Page
    {
        private clsSPFrptDB objrptCR = new clsSPFrptDB();

        protected clsABSCRrptBZ objCRrep1;

        /// <summary>
        /// Holds the current year; it is set by BindYear and used only there.
        /// </summary>
        int yr;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList ddlMonth;
        protected System.Web.UI.WebControls.DropDownList ddlYear;
        protected System.Web.UI.WebControls.Button btnReport;
        protected System.Web.UI.WebControls.Button btnDownload;
        protected System.Web.UI.WebControls.Button btnNPGPFDownload;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.WebControls.Label lblerror;

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                BindMonth();
                BindYear();
            }
        }

      

        /// <summary>
        /// Adds the twelve month names from the current culture, with zero-padded values "01" to
        /// "12", so the selected value can be spliced straight into the date strings the button
        /// handlers build.
        /// </summary>
        private void BindMonth()
        {
            System.Globalization.DateTimeFormatInfo dinfo = System.Globalization.DateTimeFormatInfo.GetInstance(null);
            System.Web.UI.WebControls.ListItem lstItem = new System.Web.UI.WebControls.ListItem();



            for (int i = 1; i < 13; i++)
            {
                if (i <= 9)
                {
                    this.ddlMonth.Items.Add(new System.Web.UI.WebControls.ListItem(dinfo.GetMonthName(i), "0" + i.ToString()));
                }
                else
                {
                    this.ddlMonth.Items.Add(new System.Web.UI.WebControls.ListItem(dinfo.GetMonthName(i), i.ToString()));
                }
            }
        }

        private void BindYear()
        {

            yr = Convert.ToInt16(DateTime.Now.ToString("yyyy"));
            // Lists years from the current one downward and stops before 2012, so the oldest
            // selectable year is 2013.
            for (int i = yr; i > 2012; i--)
            {
                this.ddlYear.Items.Add(new System.Web.UI.WebControls.ListItem(Convert.ToString(i), Convert.ToString(i)));

            }
           
        }

        /// <summary>
        /// Writes each row of dt as one line, with "|" between fields, no separator after the last
        /// field, and DBNull written as an empty field. When ind is 1 the file gets the CPS name,
        /// and any other value gives it the NMP name; both names include the selected month name
        /// and year.
        /// </summary>
        private void WriteData(DataTable dt,int ind)
        {
            string filename ="";
            if (ind == 1)
            {
                filename = Server.MapPath("../CPS/") + "CPS Employee wise Report For the Month of " + ddlMonth.SelectedItem.ToString() + "-" + ddlYear.SelectedValue + ".txt";
            }
            else
            {
                filename = Server.MapPath("../CPS/") + "NMP Employee wise Report For the Month of " + ddlMonth.SelectedItem.ToString() + "-" + ddlYear.SelectedValue + ".txt";
            }
            // An existing file for the same month is removed, so each download replaces it.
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
        /// Swaps the first two two-character parts of a ten-character slashed date, so "ab/cd/efgh"
        /// becomes "cd/ab/efgh". Blank input returns an empty string, and non-blank input shorter
        /// than ten characters throws.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        #endregion
      
        protected void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                int dayCount;

                int intMonth = Convert.ToInt16(ddlMonth.SelectedValue);
                // DaysInMonth gives the last day of the month, so February yields 28 or 29
                // depending on the selected year, and the range ends on that day.
                dayCount = DateTime.DaysInMonth(Convert.ToInt16(ddlYear.SelectedValue), intMonth);

                objCRrep1 = new clsABSCRrptBZ();
                objCRrep1.Title = "CPS Employee wise Report ";
                // The subtitle shows the range day-first, while the strings passed to
                // GenerateCPSTransaction below are year-first.
                objCRrep1.SubTitle = "For the period 01/" + ddlMonth.SelectedValue + "/" + ddlYear.SelectedValue + " To " + dayCount + "/" + ddlMonth.SelectedValue + "/" + ddlYear.SelectedValue + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString() + "\n\n\t");
                objCRrep1.GenerateCPSTransaction("23", ddlYear.SelectedValue+"/"+ddlMonth.SelectedValue+"/01", ddlYear.SelectedValue + "/" + ddlMonth.SelectedValue + "/"+dayCount, Session["TOCode"].ToString());

                ReportPage1.ReportData = objCRrep1.ReportText;
            }
            catch (Exception ex1)
            {
                Response.Write(ex1.Message); ;
            }

        }

        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                int dayCount;

                int intMonth = Convert.ToInt16(ddlMonth.SelectedValue);
                dayCount = DateTime.DaysInMonth(Convert.ToInt16(ddlYear.SelectedValue), intMonth);

                DataTable dt = new DataTable();
                // Fetches the same month range as btnReport_Click, but as a DataTable, which
                // WriteData turns into the CPS file.
                dt = objrptCR.GetGenerateCPSTransaction("23", ddlYear.SelectedValue + "/" + ddlMonth.SelectedValue + "/01", ddlYear.SelectedValue + "/" + ddlMonth.SelectedValue + "/" + dayCount, Session["TOCode"].ToString());
                WriteData(dt,1);
                lblerror.Text = "Report Download in CPS Folder";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        protected void btnNPGPFDownload_Click(object sender, EventArgs e)
        {
            try
            {
                int dayCount;

                int intMonth = Convert.ToInt16(ddlMonth.SelectedValue);
                dayCount = DateTime.DaysInMonth(Convert.ToInt16(ddlYear.SelectedValue), intMonth);

                DataTable dt = new DataTable();
                // Uses the same range as btnDownload_Click, but reads from the NPGPF query;
                // passing ind 2 writes the result under the NMP file name.
                dt = objrptCR.GetGenerateNPGPFTransaction("23", ddlYear.SelectedValue + "/" + ddlMonth.SelectedValue + "/01", ddlYear.SelectedValue + "/" + ddlMonth.SelectedValue + "/" + dayCount, Session["TOCode"].ToString());
                WriteData(dt,2);
                lblerror.Text = "Report Download in CPS Folder";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
