using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.Reports
{
	/// <summary>
	/// Summary description for SAReportHome.
	/// </summary>
	public partial class SAReportHome : System.Web.UI.Page
	{
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			ErrorLabel1.Visible = false;
		
			if(!Page.IsPostBack)
			{
				// Session["Fdt"] and Session["Tdt"] must exist before the first load; a missing
				// key throws NullReferenceException.
				if(Session["Fdt"].ToString().Length > 0 )
				{
					this.txtFromDate.Text = Session["Fdt"].ToString();
				}
				if(Session["Tdt"].ToString().Length > 0 )
				{
					this.txtToDate.Text = Session["Tdt"].ToString();
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			
		}
		#endregion

		protected void btnSubmit_Click(object sender, System.EventArgs e)
		{
			Session["Fdt"] = this.txtFromDate.Text;
			Session["Tdt"] = this.txtToDate.Text;

			// These are set through the type name, so they are static and shared by every session
			// until next assigned.
			clsReportUtil.ReportFromDate =FormateGivenDate(this.txtFromDate.Text);
			clsReportUtil.ReportToDate =FormateGivenDate(this.txtToDate.Text);
			clsReportUtil.ReportSANO = this.txtSUBAccno.Text;
			Response.Redirect("../SAReports/ReportMenulist.aspx");
		}
		/// <summary>
		/// The same fixed-position swap of dd/MM/yyyy to MM/dd/yyyy; non-blank text under 10
		/// characters throws.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if(_strDate.Trim().Length>0)
				return _strDate.Substring(3,2)+"/"+_strDate.Substring(0,2)+"/"+_strDate.Substring(6,4);
			else
				return "";
		}
	}
}
