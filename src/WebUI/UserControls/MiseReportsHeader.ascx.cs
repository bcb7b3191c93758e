using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	///		Summary description for MiseReportsHeader.
	/// </summary>
	public class MiseReportsHeader : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblCurrentDate;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label lblUserID;
		protected System.Web.UI.WebControls.Label lblTOCode;
		protected System.Web.UI.WebControls.LinkButton lbtnAdminMain;
		protected System.Web.UI.WebControls.LinkButton lnkhelp;
		protected System.Web.UI.WebControls.LinkButton lnkPassword;
		protected System.Web.UI.WebControls.LinkButton lbtnLogout;
	
		/// <summary>
		/// Sends the user to login when there is no userid in Session. TOCode and userTypeid must
		/// also be present, or the lines that follow throw.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["userid"]==null) 
			{
				Response.Redirect("../Admin/login.aspx?msg=Session timedout");
			}
			
			// Put user code to initialize the page here
			lblTOCode.Text = Session["TOCode"].ToString();
			lblCurrentDate.Text  = "Date : " + DateTime.Now.ToString("dd-MMM-yyyy");
			lblUserID.Text = Session["userid"].ToString();
			this.lbtnAdminMain.Visible = (Session["userTypeid"].ToString().Trim().ToLower() == "MiseReport" ? false: true);	
			// This overwrites the previous line, so only the "G1" comparison takes effect. Because
			// the value was lowercased, it never equals "G1", and the link stays visible.
			this.lbtnAdminMain.Visible = (Session["userTypeid"].ToString().Trim().ToLower() == "G1" ? false: true);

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion


		protected void lbtnLogout_Click(object sender, System.EventArgs e)
		{
			EndUserSession();
		}
	
		/// <summary>
		/// Logs the end of the session and removes the user's entry. Session.Abandon must come before the redirect, because
		/// Response.Redirect ends the request.
		/// </summary>
		private void EndUserSession()
		{

			if(Session["userid"] != null)
			{
				Application.Remove(Session["userid"].ToString());
			}

			if(Session["gID"] != null)
			{
				LoginBZ objlogin = new LoginBZ();
				objlogin.doSessionEndLog(Convert.ToInt64(Session["gID"]));
			}			
			Session.RemoveAll();
			Session.Abandon();
			Response.Redirect("../Admin/login.aspx");
		}
	
		protected void lbtnAdminMain_Click(object sender, System.EventArgs e)
		{
			if (Session["userTypeid"].ToString().Trim().ToLower() == "misereport") 
			{
				Response.Redirect("../MiseReports/Main.aspx");
			}
			if (Session["userTypeid"].ToString().Trim().ToLower() == "g1") 
			{
				Response.Redirect("../MiseReports/Main.aspx");
			}
			if (Session["userTypeid"].ToString().Trim().ToLower() == "dep") 
			{
				Response.Redirect("../MiseReports/Main.aspx");
			}
		}

		protected void lnkPassword_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Request.ApplicationPath +	"Admin/ChangePassword.aspx");
		}
	
	}
}
