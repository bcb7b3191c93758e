namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
		
	/// <summary>
	///		Summary description for SuperUserHeader.
	/// </summary>
	public class SuperUserHeader : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblCurrentDate;
		protected System.Web.UI.WebControls.Label Label1; 
		protected System.Web.UI.WebControls.Label lblFormMode;
		protected System.Web.UI.WebControls.Label Label2; 
		protected System.Web.UI.WebControls.Label lblUserID;
		protected int userTypeId;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label lbtnlevel;
		protected System.Web.UI.WebControls.LinkButton lbtnLogout;		
		
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Labels keep their text through view state, so they are set only on first load.
			if(!this.Page.IsPostBack)
			{
				SetAppDefaults();
				userTypeId=Convert.ToInt32(Session["userTypeid"]);
				// Convert accepts the session value as a boxed enum or int. A null value gives
				// zero.
				AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Convert.ToInt32(Session["userTypeid"]);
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
		#region Misc Methods

		#region event handler for loagout
		protected void lbtnLogout_Click(object sender, System.EventArgs e)
		{
			System.Web.Security.FormsAuthentication.SignOut();
			EndUserSession();
		}
		#endregion event handler for loagout

		#region function to Remove application variables
		private void EndUserSession ()
		{
			#region SessionManagement
			#region Remove the Application Variable for a User
			if(Session["userid"]!=null )
			{Application.Remove(Session["userid"].ToString() );}
			// The end log needs gID, so it is written before the session is cleared.
			if(Session["gID"] != null)
			{
				bravoDor.BusinessRules.LoginBZ lgbz = new bravoDor.BusinessRules.LoginBZ();
				lgbz.doSessionEndLog(Convert.ToInt64(Session["gID"]));
			}
			#endregion Remove the Application Variable for a User
			Session.RemoveAll();
			#endregion SessionManagement
			#region Mandatory code to ABANDON Session
			//Remove all the Session data associated with this User
			{Session.Abandon(); }
			#endregion Mandatory code to ABANDON Session
			string loginPage = "../Admin/login.aspx".ToString() ;
			Response.Redirect (loginPage);
		}
		#endregion function to Remove application tracking variables

		private void SetAppDefaults()
		{
			this.lblCurrentDate.Text = "Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy") + ". Time : "+ System.DateTime.Now.ToShortTimeString() ;				
			// Copied from configuration into session on every first load of this header.
			Session["tokenpart"] = System.Configuration.ConfigurationManager.AppSettings["tokenfirstpart"] ;
			AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Convert.ToInt32(Session["userTypeid"]);
			
			this.lblUserID.Text = Convert.ToString(Session["userid"]);
			this.lblFormMode.Text = Convert.ToString(Session["appmode"]);
		}
		#endregion Misc Methods		
	} 
}
