/*
 * Builds a fixed-width text listing of the users for the session's TOCode and shows it both in a
 * grid and in a text box for printing. On first load, Page_Load picks one of two branches from the
 * Mode query value: one lists each user's stored secondary password, the other generates new ones.
 * Both branches call masUsersGetAll, append one line per user to the shared _strBReport after the
 * header, and bind dgUsersList. The generating branch also sends all new passwords to the store as
 * a single XML string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.Common;

namespace bravoDor.WebUI.Admin
{
	public class GenerateSecPassword : System.Web.UI.Page
	{
		/// <summary>
		/// Holds the Mode query value for the current request; it is only compared on first load.
		/// </summary>
		string sMode=null;
		
		
		private AdminBZ adminBz = new AdminBZ();
		/// <summary>
		/// Report text built up by the header and row methods; Page_Load copies it into
		/// txtPrintContent only after the chosen branch has finished.
		/// </summary>
		StringBuilder _strBReport = new StringBuilder();
                /// <summary>
                /// Width of each dash rule: "-".PadLeft(50, '-') yields exactly 50 dashes, which is
                /// wider than the 40 characters of the three columns.
                /// </summary>
                int linelength = 50;
		
		protected System.Web.UI.HtmlControls.HtmlForm frmSecondarypwd;
		
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.DataGrid dgUsersList;
		protected System.Web.UI.WebControls.TextBox txtPrintContent;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		
		//******************************************************************************
		//  Method Name     :   Page_Load()
		//  Description     :   This method is invoked during Page load event.
		//******************************************************************************

		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible = false;
			// Mode must be present in the query string: a missing value makes ToString throw here,
			// outside any catch, even on postback.
			sMode=Request.QueryString["Mode"].ToString();
			
			
			// On postback nothing is rebuilt, so a postback never lists or regenerates passwords.
			if(!Page.IsPostBack)
			{
				// The header goes in first so that the row lines appended by either branch follow
				// it.
				GenerateReportHeader();
				// The comparison is upper-cased, so report or Report also list stored passwords;
				// any other value generates and saves new ones.
				if (sMode.ToUpper()=="REPORT")
					GetSecondaryPasswordlist();					
				else
					GenerateSecondarypwd();
				
				txtPrintContent.Text = _strBReport.ToString();
			}
		}

		#region Intg Test Method

		//******************************************************************************
		//  Method Name     :   GetSecondaryPasswordlist()
		//  Description     :   This method gets called on load and mode = report.
		//******************************************************************************

		private void GetSecondaryPasswordlist()
		{
			DataSet dsSecpass = new DataSet();
			DataTable dtSecpass;
		
			MastersBZ objUsers = new MastersBZ();
			try
			{
				dsSecpass=objUsers.masUsersGetAll(Session["TOCode"].ToString());
				dtSecpass = dsSecpass.Tables[0];
				foreach(DataRow dr in dtSecpass.Rows)
				{
					GenerateReport4Print(dr["userid"].ToString(),dr["user name"].ToString(),dr["SecPassword"].ToString());	
				}
				dgUsersList.DataSource = dtSecpass.DefaultView;
				dgUsersList.DataBind();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible   = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

		//******************************************************************************
		//  Method Name     :   GenerateSecondarypwd()
		//  Description     :   This method gets called on load and mode not report.
		//******************************************************************************

		private void GenerateSecondarypwd()
		{
            
			MastersBZ objUsers = new MastersBZ();
			StringBuilder sbUserID = new StringBuilder();
			string sSecPasswd = null;
			DataSet dsSecpass = new DataSet();
			
			try
			{
				dsSecpass= objUsers.masUsersGetAll(Session["TOCode"].ToString());
				DataTable dtSecpass = dsSecpass.Tables[0];
				// Extra column so that the bound grid can show each generated password beside its
				// user.
				DataColumn dcSecPass = new DataColumn("SecdPwd");
				dtSecpass.Columns.Add(dcSecPass);
				PasswordGenerator objPassword = new PasswordGenerator();
				// These settings give one password of 8 to 10 characters without symbols per user
				// row.
				objPassword.ExcludeSymbols=true;
				objPassword.Minimum=8;
				objPassword.Maximum=10;
				// Builds one XML string for all users, e.g. two users give <root><record
				// userid="A" secdpwd="..."/><record userid="B" secdpwd="..."/></root>.
				sbUserID.Append("<root>");
				foreach(DataRow dr in dtSecpass.Rows)
				{
					sbUserID.Append("<record userid=\"" + dr["userid"].ToString() + "\"");
					sSecPasswd = objPassword.Generate();
					sbUserID.Append(" secdpwd=\"" + sSecPasswd  + "\"/>");
					dr["SecdPwd"] = sSecPasswd;
					GenerateReport4Print(dr["userid"].ToString(),dr["user name"].ToString(),sSecPasswd);
				}
				sbUserID.Append("</root>");
				// Runs only after every row has a password. If it throws, the grid is not bound,
				// but the new passwords already in _strBReport still reach txtPrintContent.
				adminBz.UpdateSecondaryPwds(sbUserID.ToString());
				
				dgUsersList.DataSource = dsSecpass.Tables[0].DefaultView;				
				dgUsersList.DataBind();
                
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible   = true;
				ErrorLabel1.ErrorText = ex.Message;
			}

		}
        #endregion

        private void GenerateReportHeader()
        {
            _strBReport.Append( "\n" );
            _strBReport.Append("-".PadLeft(linelength, '-'));
            // Alignment widths are minimums, not limits: e.g. a 17-character user name is not cut
            // and pushes the password column two places right.
            _strBReport.Append(string.Format("\n{0,-10}{1,-15}{2,-15}","User Id","User Name","Sec Password"));
            _strBReport.Append("\n");
            _strBReport.Append("-".PadLeft(linelength, '-'));
        }

        /// <summary>
        /// Each row line starts and ends with a newline, so the first row sits directly under the
        /// header rule and consecutive rows are separated by a blank line.
        /// </summary>
        private void GenerateReport4Print(string sUserID,string sUserName, string sPassword)
        {
            try
            {
                _strBReport.Append(string.Format("\n{0,-10}{1,-15}{2,-15}", sUserID, sUserName,sPassword));
                _strBReport.Append("\n");
               
            }
            catch (Exception Ex)
            {
                   ErrorLabel1.Visible   = true;
				 ErrorLabel1.ErrorText = Ex.Message;
            }
        }




		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN : This call is required by the ASP.NET Web Form Designer.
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
