/*
 * Header bar that shows the date, user id and office code from the session, and sends the user to
 * login when the session has no user type. The admin link is shown for a fixed set of user type
 * codes and routes each code to its own home page. Logout removes the user's application entry,
 * logs the session end through LoginBZ, clears and abandons the session, and redirects to login.
 */
namespace bravoDor.WebUI.UserControls
{
	using System;		
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
using System.Data.SqlClient ; 
	using bravoDor.BusinessRules;	

	/// <summary>
	///		Summary description for StripHeader.
	/// </summary>
	public class StripHeader : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblCurrentDate;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label lblUserID;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label lblTOCode;
		protected System.Web.UI.WebControls.LinkButton lbtnAdminMain;
		protected System.Web.UI.WebControls.LinkButton lnkhelp;
		protected System.Web.UI.WebControls.LinkButton lnkPassword;
		protected System.Web.UI.WebControls.LinkButton lbtnLogout;	  

	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["Usertype"]==null)
			{
				// Response.Redirect(string) ends the response, so the rest of Page_Load does not
				// run without a session.
				Response.Redirect("../Admin/login.aspx?msg=Session timedout");
			}
			else if(Session["Usertype"] != null )  
			{
				string myUserType = Session["Usertype"].ToString() ;
				// Only these user type codes see the admin link.
				if(Session["Usertype"].ToString()=="6" || Session["Usertype"].ToString()=="23" || Session["Usertype"].ToString() == "15" || Session["Usertype"].ToString() == "17" || Session["Usertype"].ToString() == "14" || Session["Usertype"].ToString()=="18" || Session["Usertype"].ToString()=="20" || Session["Usertype"].ToString() == "25")//admin
				{
					this.lbtnAdminMain.Visible = true;
				}
				else {this.lbtnAdminMain.Visible = false;}  
			} 
			
			// User type "25" does not get the change-password link.
			if(Session["Usertype"].ToString() == "25")
			{
				this.lnkPassword.Visible=false;
			}
			else this.lnkPassword.Visible=true;
			this.lblCurrentDate.Text = "Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy");            
			this.lblUserID.Text = Session["userid"].ToString();
			this.lblTOCode.Text = Session["TOCode"].ToString();
			// The help link opens the page in a client-side window, and its return value decides
			// whether the postback happens.
			this.lnkhelp.Attributes.Add("onclick","return fnOpenWindow('../Helpfiles/bank_help.htm');");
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

		#region event handlers
		#region event handler for lbtnLogout Click
		protected void lbtnLogout_Click(object sender, System.EventArgs e)
		{
			EndUserSession();
		}
		#endregion event handler for btnLogout Click
	#endregion event handlers

	#region user functions
	#region function to Remove application track variables
		/// <summary>
		/// Reads userid and gID before RemoveAll, because after that call both values are gone.
		/// </summary>
		private void EndUserSession ()
		{
			#region SessionManagement
				#region Remove the Application Variable for a User
					if(Session["userid"]!=null )
					{
						// Removes the application-level entry keyed by this user's id.
						Application.Remove(Session["userid"].ToString() ); 
					}
					if(Session["gID"] != null)
					{
						LoginBZ lbz = new LoginBZ();
						lbz.doSessionEndLog(Convert.ToInt64(Session["gID"]));
					}
				#endregion Remove the Application Variable for a User
				Session.RemoveAll();
			#endregion SessionManagement
			//This will Remove all the Session data associated with this User
				Session.Abandon(); 

			Response.Redirect("../Admin/login.aspx");
		}
			#endregion function to Remove application trackingvariables
									
		#region event handler for access controls in header
		/// <summary>
		/// The session value is trimmed and lowercased before matching, and each match redirects to
		/// that user type's page. Types with no match stay on the current page.
		/// </summary>
		protected void lbtnAdminMain_Click(object sender, System.EventArgs e)
		{
			if(Session["Usertype"].ToString().Trim().ToLower()=="15")//login is pension admin
			{
				Response.Redirect(@"~/Admin/EcsHome.aspx");
				return;
			}
			if(Session["Usertype"].ToString().Trim().ToLower()=="17")//login is budget allotment user
			{
				Response.Redirect(@"~/Admin/BudgetHome.aspx");
				return;
			}
			if(Session["Usertype"].ToString().Trim().ToLower()=="14")//login is ag user
			{
				Response.Redirect(@"~/Reports/AGReportMenus.aspx");
				return;
			}	
			if(Session["Usertype"].ToString().Trim().ToLower()=="18")
			{
				Response.Redirect(@"~/Reports/uploadMenus.aspx");
				return;
			}
			if(Session["Usertype"].ToString().Trim().ToLower()=="20")
			{
				Response.Redirect(@"~/AMReports/Recipt.aspx");
			}
			if(Session["Usertype"].ToString().Trim().ToLower()=="6")//login is treasury admin/pension default
			{
				Response.Redirect(@"~/Admin/AdminHome.aspx");
				return;
			}
			if(Session["Usertype"].ToString().Trim().ToLower()=="23")
			{
				Response.Redirect(@"~/Super/MainMenu.aspx");
				return;
			}
			if(Session["Usertype"].ToString().Trim().ToLower()=="25")//login is master data admin
			{
				Response.Redirect(@"~/Admin/MasterHome.aspx");
			}            
		}
		#endregion event handler for access controls in header

		protected void lnkPassword_Click(object sender, System.EventArgs e)
		{
			// Uses ChangePassword.aspx in the current page's folder when that file exists, and
			// otherwise the one under Admin.
			Response.Redirect(System.IO.File.Exists(Server.MapPath("ChangePassword.aspx")) ? "ChangePassword.aspx" : "~/Admin/ChangePassword.aspx");
		}

	#endregion

	}
} 
