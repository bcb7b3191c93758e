/*
 * Collects a from-date and a to-date for the account reports and, on submit, hands them on through
 * clsReportUtil before redirecting to the report menu. Each date is typed as dd/MM/yyyy and is
 * reordered to MM/dd/yyyy by FormateGivenDate before it is stored. Because the values live in
 * clsReportUtil properties reached through the type name rather than an instance, they must be
 * assigned before the redirect, which is the order btnSubmit_Click keeps.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.Reports
{
	public class MAReportHome : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtSUBAccno;
		protected System.Web.UI.WebControls.Label lblSubaccno;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected System.Web.UI.HtmlControls.HtmlForm frmSAReportHome;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.Label lblFromDate;
		protected System.Web.UI.WebControls.TextBox txtFromDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblTODate;
		protected System.Web.UI.WebControls.TextBox txtToDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		#region Code Handling Area

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Hidden on every request, postbacks included, so an error from an earlier request
			// does not stay on screen.
			this.ErrorLabel1.Visible = false;
		}
		#endregion

		#region Events

		#region override events
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
		}
		#endregion
		/// <summary>
		/// An empty box stores an empty string rather than failing. Response.Redirect ends the
		/// current response, so nothing after it runs.
		/// </summary>
		protected void btnSubmit_Click(object sender, EventArgs e)
		{
			clsReportUtil.ReportFromDate = this.FormateGivenDate(txtFromDate.Text);
			clsReportUtil.ReportToDate = this.FormateGivenDate(txtToDate.Text);
			Response.Redirect("../MAccountReport/ReportMenulist.aspx");
		}


		/// <summary>
		/// Takes the day from positions 0-1, the month from 3-4 and the year from 6-9, so
		/// dd/MM/yyyy comes out as MM/dd/yyyy. Any non-blank input shorter than ten characters
		/// makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length > 0)
			{
				return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
			}
			else
			{
				return "";
			}
		}
		#endregion
	}
}
