/*
 * Lets a user enter a from and a to date, checks them on the server, and saves the GPF report text
 * returned by clsABSCRrptBZ's GenerateGPFReporttokentotal as an .xls file in the application's CPS
 * folder. btnReport_Click acts only when every validator has passed, so the later ParseExact calls
 * receive dates that parse. The dates go to the business class as yyyyMMdd strings, and the same
 * strings name the saved file.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;
using System.Text;
using System.IO;

namespace bravoDor.WebUI.Reports
{
	/// <summary>
	/// Summary description for GPFReport.
	/// </summary>
	public class GPFReport : System.Web.UI.Page
	{
		#region Controls
		protected HtmlForm Form1;
		protected TextBox txtfrm;
		protected RequiredFieldValidator rfvDate;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected TextBox txtTO;
		protected RequiredFieldValidator Requiredfieldvalidator1;
		protected RegularExpressionValidator RegularExpressionValidator2;
		protected CustomValidator customvalidator1;
		protected Button btnReport;
		protected Label lblerror;
		#endregion
		#region Global variables
		/// <summary>
		/// Business object that builds the report text; its return value replaces sb.
		/// </summary>
		protected clsABSCRrptBZ objCRrep1 = new clsABSCRrptBZ();
		StringBuilder sb = new StringBuilder();
		#endregion
		#region "Page load and drop down modified events"
		#region "Page Load Events"
		protected void Page_Load(object sender, System.EventArgs e)
		{

		}
		#endregion
		#region "Button Generate Click Event"
		protected void btnReport_Click(object sender, System.EventArgs e)
		{
			///Check the page validation
			if (Page.IsValid == true)
			{
				// Converts both dd/MM/yyyy entries to yyyyMMdd strings, so 31/12/2023 becomes
				// "20231231".
				GenerateGPFReport(DateTime.ParseExact(txtfrm.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"), DateTime.ParseExact(txtTO.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"));
			}
		}
		#endregion
		#endregion
		#region "Call Back Report Methods"
        protected void GenerateGPFReport(string fromdate, string todate)

        {
            sb = objCRrep1.GenerateGPFReporttokentotal(fromdate, todate);
            // The exact text "NoRecordsFound" from the business class means there is nothing to
            // save, and only the label is set.
            if (sb.ToString() == "NoRecordsFound")
            {
                lblerror.Text = "No Records found";
                return;
            }
            // A StringWriter built over the builder returns the builder's text from ToString,
            // which is what gets saved.
            System.IO.StringWriter x = new System.IO.StringWriter(sb);
            System.Web.UI.HtmlTextWriter y = new System.Web.UI.HtmlTextWriter(x);
            // The file name includes both dates, so repeating a range replaces that range's
            // earlier file.
            String cusRptName = Server.MapPath("../CPS/") + "GPF Report For the date between " + DateTime.ParseExact(txtfrm.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd") + "-" + DateTime.ParseExact(txtTO.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd") + ".xls";
            if (File.Exists(cusRptName))
            {
                File.Delete(cusRptName);
            }
            StreamWriter sr = new StreamWriter(cusRptName, false);
            sr.WriteLine(x.ToString());
            sr.Close();
            lblerror.Text = "GPF Report Download in CPS Folder";
        }
		#endregion

		#region "Custom Validators"
		/// <summary>
		/// Method for date comparision
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		protected void customvalidator1_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			DateTime fromChk, toChk;
			// Both dates must parse as dd/MM/yyyy before the split below runs. Because ||
			// short-circuits, a bad from date skips parsing the to date.
			if (!DateTime.TryParseExact(txtfrm.Text, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out fromChk) || !DateTime.TryParseExact(txtTO.Text, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out toChk))
			{
				customvalidator1.ErrorMessage = "Enter a valid date";
				args.IsValid = false;
				return;
			}
			String fndgen = txtfrm.Text;
			String[] fndgens = fndgen.Split('/');
			// After a successful parse, the split gives day, month and year in that order, rebuilt
			// here into the same date.
			DateTime fndgend = new DateTime(Convert.ToInt16(fndgens[2]), Convert.ToInt16(fndgens[1]), Convert.ToInt16(fndgens[0]));

			String maxamt = txtTO.Text;
			String[] maxamts = maxamt.Split('/');
			DateTime maxamtd = new DateTime(Convert.ToInt16(maxamts[2]), Convert.ToInt16(maxamts[1]), Convert.ToInt16(maxamts[0]));
            // Both dates are at midnight, so a to date of today is earlier than the current time
            // and passes.
            DateTime dtntserver = System.DateTime.Now;
            if (maxamtd > dtntserver)
            {
                customvalidator1.ErrorMessage = "ToDate should be lesser than current date";
                args.IsValid = false;
                return;
            }
            else if (fndgend > maxamtd)
            {
                customvalidator1.ErrorMessage = "ToDate should be greater than FromDate";
                args.IsValid = false;
                return;
            }

            args.IsValid = true;
		}
		#endregion
	}
}
