/*
 * Builds the NPS report for a date range and saves it as an .xls file in the CPS folder on the
 * server. The custom validator checks both dates and their order. btnReport_Click then converts
 * them to yyyyMMdd and passes them to clsABSCRrptBZ.GenerateNPSReport, which returns the report
 * text in a StringBuilder. That text is written to a file named after both dates, and lblerror
 * reports either the saved file or the absence of records.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using System.IO;
using System.Text;




namespace bravoDor.WebUI.Reports
{
	public class NPSReport : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox txtfrm;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtTO;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.CustomValidator customvalidator1;
		protected System.Web.UI.WebControls.Button btnReport;
		protected System.Web.UI.WebControls.Label lblerror;

		protected bravoDor.BusinessRules.ReportClass.clsABSCRrptBZ objCRrep1 = new bravoDor.BusinessRules.ReportClass.clsABSCRrptBZ();
		 /// <summary>
		 /// Replaced by the StringBuilder that GenerateNPSReport returns, so this initial instance
		 /// is never written out.
		 /// </summary>
		 StringBuilder sb = new StringBuilder();
		#region Code Handling Area

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Events

		#region override events
	
		#endregion
		protected void btnReport_Click(object sender, EventArgs e)
		{
			// IsValid also covers customvalidator1, so the parsing below runs only on dates that
			// the range checks accepted.
			if (Page.IsValid)
			{
				
				// With a null provider, ParseExact uses the current culture, and any text that is
				// not exactly dd/MM/yyyy throws FormatException.
				string fromdate = DateTime.ParseExact(txtfrm.Text,"dd/MM/yyyy",null).ToString("yyyyMMdd");
				string todate = DateTime.ParseExact(txtTO.Text,"dd/MM/yyyy",null).ToString("yyyyMMdd");
				GenerateNPSReport(fromdate,todate);
				


			}
		}

		private void GenerateNPSReport(string fromdate,string todate)
		{
			sb=objCRrep1.GenerateNPSReport(fromdate,todate);


			// The business call signals an empty result through this exact text instead of an
			// empty builder.
			if (sb.ToString()=="NoRecordsFound")
			{
				lblerror.Text="No Records found";
				return;
			}
			// The StringWriter wraps sb, so a.ToString() below returns the report text unchanged.
			StringWriter a= new StringWriter(sb);
			HtmlTextWriter c= new HtmlTextWriter(a);

			// The file name joins the two dates in yyyyMMdd form with a hyphen and ends in .xls,
			// so each date range maps to its own file.
			string filename = Server.MapPath("../CPS/") + "NPS Report For the date between " + DateTime.ParseExact(txtfrm.Text,"dd/MM/yyyy",null).ToString("yyyyMMdd") + "-" +DateTime.ParseExact(txtTO.Text,"dd/MM/yyyy",null).ToString("yyyyMMdd") + ".xls";

			if (System.IO.File.Exists(filename))
			{
				System.IO.File.Delete(filename);
			}
			
			StreamWriter b= new System.IO.StreamWriter(filename,false);
			
			b.WriteLine(a.ToString());
			b.Close();

			lblerror.Text="NPS Report Download in CPS Folder";
		}

		#endregion

		/// <summary>
		/// Splits each date on '/' and reads the parts as day, month and year. A missing part, a
		/// non-numeric part or an impossible date throws, and the catch turns that into the format
		/// message. The to-date is then checked against DateTime.Now; because the parsed date is at
		/// midnight, today itself passes. Finally the from-date must not be later than the to-date,
		/// so equal dates are valid.
		/// </summary>
		protected void customvalidator1_ServerValidate(object source, ServerValidateEventArgs args)
		{
			String dt=txtfrm.Text;
			string[] arDt=dt.Split('/');
			DateTime FDt;
			DateTime TDt;
			try
			{
				FDt=new DateTime(Convert.ToInt16(arDt[2]),Convert.ToInt16(arDt[1]),Convert.ToInt16(arDt[0]));
				string dt1=txtTO.Text;
				string[] arDt1=dt1.Split('/');
				TDt=new DateTime(Convert.ToInt16(arDt1[2]),Convert.ToInt16(arDt1[1]),Convert.ToInt16(arDt1[0]));
			}
			catch (Exception)
			{
				customvalidator1.ErrorMessage="Enter a valid date in dd/MM/yyyy format";
				args.IsValid=false;
				return;
			}
			DateTime SysDt=System.DateTime.Now;

			if (TDt>SysDt)
			{
				customvalidator1.ErrorMessage="ToDate should be lesser than current date";
				args.IsValid=false;
				return;
			}
			if (FDt>TDt)
			{
				customvalidator1.ErrorMessage="ToDate should be greater than FromDate";
				args.IsValid=false;
				return;
			}
			args.IsValid=true;
		}
	}
}
