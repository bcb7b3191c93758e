/*
 * Admin home page with three tools. Names kept as application-state keys can be listed and removed
 * one at a time. Secondary passwords can be regenerated in bulk for every user of the session's
 * TOCode. A list of master forms redirects to the chosen form under ~/Masters/. The user and form
 * lists are filled only on first load, and failures are shown in ErrorLabel1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Admin
{
	public class AdminDefault : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		private AdminBZ adminBz = new AdminBZ();
		protected System.Web.UI.WebControls.Label lblLoggedUsers;
		protected System.Web.UI.WebControls.DropDownList cboLoginUsers;
		protected System.Web.UI.WebControls.Button btnResetUser;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button btnSecPwd;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList cboMasters;
		protected System.Web.UI.WebControls.Button btnMasterFormGo;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.DataGrid dgUsersList;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible=false;
			if(!this.Page.IsPostBack)
			{
				try
				{
					UserList();
					BindMasterForms();
				}
				catch(Exception ex)
				{
					ErrorLabel1.ErrorText=ex.Message.ToString();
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		#region events

		/// <summary>
		/// Generates an 8 to 10 character password without symbols for each user row. One record
		/// element per user is written into a root XML string that goes to UpdateSecondaryPwds in a
		/// single call. The same values are shown in the grid through an added SecdPwd column. With
		/// no users, an empty root element is sent.
		/// </summary>
		protected void btnSecPwd_Click(object sender, System.EventArgs e)
		{
			MastersBZ bz = new MastersBZ();
			StringBuilder objXML = new StringBuilder();
			string m_strPasswd = null;
			DataSet dsUser = new DataSet();
			try
			{
				dsUser = bz.masUsersGetAll(Session["TOCode"].ToString());
				DataTable dtUser = dsUser.Tables[0];
				DataColumn dc = new DataColumn("SecdPwd");
				dtUser.Columns.Add(dc);
				PasswordGenerator pwdGen = new PasswordGenerator();
				pwdGen.ExcludeSymbols = true;
				pwdGen.Minimum = 8;
				pwdGen.Maximum = 10;
				objXML.Append("<root>");
				foreach(DataRow obj in dtUser.Rows)
				{
					objXML.Append("<record userid=\""+ obj["userid"].ToString() + "\"");
					m_strPasswd = pwdGen.Generate();
					objXML.Append(" secdpwd=\""+ m_strPasswd + "\"/>");
					obj["SecdPwd"]=m_strPasswd;
				}
				objXML.Append("</root>");
				adminBz.UpdateSecondaryPwds(objXML.ToString());
				dgUsersList.DataSource = dtUser.DefaultView;
				dgUsersList.DataBind();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Clears first so a rebind after a removal does not duplicate entries; every
		/// application-state key is listed.
		/// </summary>
		private void UserList()
		{
			cboLoginUsers.Items.Clear();
			string[] strUserList = Application.AllKeys;
			for(int i=0;i<strUserList.Length;i++)
			{
				cboLoginUsers.Items.Add(strUserList[i]);
			}
		}

		private void BindMasterForms()
		{
			try
			{
				cboMasters.DataSource=adminBz.GetMasterForms();
				cboMasters.DataTextField="FormTitle";
				cboMasters.DataValueField="FormUrl";
				cboMasters.DataBind();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		#endregion

		/// <summary>
		/// Removes the selected key from application state and refreshes the list; an empty list
		/// reports that no user was selected.
		/// </summary>
		protected void btnResetUser_Click(object sender, System.EventArgs e)
		{
			lblMessage.Text=null;
			string m_strBlock=((cboLoginUsers.Items.Count>0)?cboLoginUsers.SelectedItem.Value:"");
			if(m_strBlock.Length>0)
			{
				Application.Remove(m_strBlock);
				UserList();
			}
			else
			{
				lblMessage.Text="No user selected";	
			}
		}

		/// <summary>
		/// The selected form's URL value is appended under ~/Masters/.
		/// </summary>
		protected void btnMasterFormGo_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("~/Masters/" +cboMasters.SelectedItem.Value.ToString());
		}
	}
}
