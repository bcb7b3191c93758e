/*
 * Lets a user enter a from and a to date, checks them on the server, and saves the GPF abstract
 * text returned by clsABSCRrptBZ as an .xls file in the application's CPS folder. btnReport_Click
 * acts only when every validator, including customvalidator1_ServerValidate, has passed, so the
 * ParseExact calls there receive dates already known to parse. The dates go to the business class
 * as yyyyMMdd strings, and the same strings name the saved file.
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
using System.Globalization;


namespace bravoDor.WebUI.Reports
{
	/// <summary>
	/// Summary description for GPFAbstractReport.
	/// </summary>
	public class GPFAbstractReport : System.Web.UI.Page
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
				// Converts both dd/MM/yyyy entries to yyyyMMdd strings, so 05/03/2024 becomes
				// "20240305".
				GenerateGPFAbstReport(DateTime.ParseExact(txtfrm.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"), DateTime.ParseExact(txtTO.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"));
			}
		}
		#endregion
		#endregion
		#region "Call Back Report Methods"
         protected void GenerateGPFAbstReport(string fromdate, string todate)
        {
            sb = objCRrep1.GenerateGPFAbstReport(fromdate, todate);
            // The business class returns the exact text "NoRecordsFound" when there is nothing to
            // report; no file is written in that case.
            if (sb.ToString() == "NoRecordsFound")
            {
                lblerror.Text = "No Records found";
                return;
            }
            // A StringWriter built over the builder returns the builder's text from ToString,
            // which is what gets saved.
            System.IO.StringWriter x = new System.IO.StringWriter(sb);
            System.Web.UI.HtmlTextWriter y = new System.Web.UI.HtmlTextWriter(x);
            // The file name includes both dates, so reports for different ranges sit side by side
            // while a repeat of the same range replaces the earlier file.
            String cusRptName = Server.MapPath("../CPS/") + "GPF Abstract Report For the date between " + DateTime.ParseExact(txtfrm.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd") + "-" + DateTime.ParseExact(txtTO.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd") + ".xls";
            if (File.Exists(cusRptName))
            {
                File.Delete(cusRptName);
            }
            StreamWriter sr = new StreamWriter(cusRptName, false);
            sr.WriteLine(x.ToString());
            sr.Close();
            lblerror.Text = "GPF Abstract Report Download in CPS Folder";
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
			String fndgen = txtfrm.Text;
			String[] fndgens = fndgen.Split('/');
			// Dates are read as day/month/year; a value that does not form a real date fails
			// this validator.
			DateTime fndgend;
			// A from date that fails to parse marks the page invalid without changing the
			// validator's ErrorMessage.
			if (!DateTime.TryParseExact(fndgen, "dd/MM/yyyy", null, DateTimeStyles.None, out fndgend))
			{
				args.IsValid = false;
				return;
			}

			String maxamt = txtTO.Text;
			String[] maxamts = maxamt.Split('/');
			DateTime maxamtd;
			if (!DateTime.TryParseExact(maxamt, "dd/MM/yyyy", null, DateTimeStyles.None, out maxamtd))
			{
				args.IsValid = false;
				return;
			}
            // The to date parses to midnight, so today's date passes this test and only future
            // dates fail.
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
