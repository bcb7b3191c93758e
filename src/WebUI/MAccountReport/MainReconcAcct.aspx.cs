using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;
namespace WebUI.MAccountReport
{
	/// <summary>
	/// Summary description for MainReconcAcct.
	/// </summary>
	public class MainReconcAcct : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsMainReconAcct objAcct1;
		protected System.Web.UI.HtmlControls.HtmlForm frmMainReconcAcct;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		/// <summary>
		/// Runs on every request, postbacks included, because there is no IsPostBack check. The
		/// reconciliation is regenerated each time.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				
					// Unlike the other pages, this SubTitle carries no period or office name; the
					// dates and office go only into generation.
					objAcct1=new clsMainReconAcct();
					objAcct1.Title = "MEMORANDUM RECONCILING THE TOTAL OF THE LIST OF PAYMENTS";					
					objAcct1.SubTitle = "WITH THE TOTAL PAYMENTS ENTERED";
                    // Session "TOCode" must be present, otherwise ToString throws and only the
                    // message is written.
                    objAcct1.GenerateMainReconcAcct(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
					 ReportPage1.ReportFileName = "ReconcAcct";
				ReportPage1.ReportHeading = "Reconcillation Accounts";
				// ReportText is assigned after generation so the viewer receives the built text.
				ReportPage1.ReportData = objAcct1.ReportText;
				
			}
			catch(Exception ex)
			{
				Response.Write(ex.Message);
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
	}
}
