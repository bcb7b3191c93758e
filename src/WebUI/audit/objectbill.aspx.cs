/*
 * Looks up a bill by token number and decides whether the current user may work on it. Page_Load
 * fills the token-year list, preselects the year from the control master, and reloads any token or
 * pending alert left in session. GetTokenDetails builds the full token through GetFullTokenNo,
 * reads the bill, and settles the session's app mode from the bill's online flag. It then asks
 * CommonBZ for a status code: "root" fills the ObjectBillInfo control through
 * PopulateBillInfoControl, any other value is used as a redirect target, and null means the token
 * is not valid at this level.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.audit
{
	public class objectbill : System.Web.UI.Page
	{
		private CommonBZ common = new CommonBZ();
		private Security ObjSec = new Security();
		private AppGlobal.APP_MODE appMode;
		protected System.Web.UI.HtmlControls.HtmlForm  @object ;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;        
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.Label lblTokenPrefix;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
		protected System.Web.UI.WebControls.Label lblMessage;       
		protected bravoDor.WebUI.UserControls.ObjectBillInfo ObjectBillInfo1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible =false;
			try
			{
				if (!Page.IsPostBack)
				{
                    Session["pgAuditUrl"] = "";
					CboTokenYear.DataSource = common.GetAllYear();
					CboTokenYear.DataBind();
					// The year is only preselected when the control master row exists and its
					// token year is one of the bound list values.
					SqlDataReader cm = new MasterBZ().ControlMasGet(Session["TOCode"].ToString());
					if (cm.Read() && CboTokenYear.Items.FindByValue(cm["tokenyear"].ToString()) != null)
						CboTokenYear.SelectedValue = cm["tokenyear"].ToString();
					cm.Close();
					// A pending errorAlert is shown once and then cleared, so it does not repeat
					// on the next first load.
					if (Session["errorAlert"].ToString()=="")
					{
						if (Session["Tokenno"].ToString()!="")
						{
							txtTokenNo.Text = Session["TokenNo"].ToString();
							GetTokenDetails();
						}
					}
					else
					{
						if (Session["Tokenno"].ToString()!="")
						{
							txtTokenNo.Text = Session["TokenNo"].ToString();
							GetTokenDetails();
						}
						ErrorAlert(Session["errorAlert"].ToString()); 
						Session["errorAlert"]="";
					}
				}
				// These query values are cleared on every request, postbacks included.
				Session["Queryids"]="";
				Session["Querytxt"]="";
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
			}
		}
		private void ErrorAlert(string errMessage)
		{			
			// Single quotes are swapped for double quotes so the message cannot end the JavaScript
			// string literal early.
			errMessage = errMessage.Replace("'","\"");
			System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
			sb2.Append("<script language='JavaScript'>\n");
			sb2.Append("alert('");
			sb2.Append(errMessage);
			sb2.Append("');");
			sb2.Append("\n </script>");
			// Scripts share the key "change", so only the first alert registered in a request is
			// emitted.
			ClientScript.RegisterStartupScript(GetType(), "change", sb2.ToString());
		}
		#region Web Form Designer generated code		
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}		
		private void InitializeComponent()
		{
		}
		#endregion		
		
		protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// When the check returns false, the lookup is skipped and only the error label is
			// shown.
			if (ObjSec.PreventSqlInjection(this.txtTokenNo.Text)==false)
			{
				ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText="Enter valid Input";
				return;
			}
			GetTokenDetails();
		}
		private void PopulateBillInfoControl()
		{
			try
			{
				long lTokenNo=0;
				lTokenNo = GetFullTokenNo();
				// A result of 0 comes from the failure path of GetFullTokenNo, which has already
				// shown the error.
				if (lTokenNo > 0)
				{
					ObjectBillInfo1.GetBillDetailsByTokenNo(lTokenNo);
					ObjectBillInfo1.PopulateBillInfo();
					// The full token is saved in session so later pages can find the bill that was
					// loaded.
					Session["tokenno"] = lTokenNo;
					ObjectBillInfo1.BindBillSub1();                    
					ObjectBillInfo1.BindBillSub2();
				    ObjectBillInfo1.BillSub1SelectedValue = ObjectBillInfo1.billSub1;
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
			}
		}
		private long GetFullTokenNo()
		{
			SqlDataReader DRToken=null;
			string sPartialToken=null;
			try
			{
				string sFinYear=null;
				sPartialToken = this.txtTokenNo.Text;
				// A 15-character entry is taken as already complete. Shorter or longer entries are
				// built as the selected year value plus the financial-year text plus the entry.
				if (sPartialToken.Length !=15)
				{
					DRToken = common.GetFullTokenNo(Session["TOCode"].ToString());
					if (DRToken.Read())
					{
						sFinYear=DRToken.IsDBNull(0)?"":DRToken.GetString(0);
					}
					// For example, "45" becomes "0000045". An entry of 7 or more characters is
					// left unchanged.
					sPartialToken = sPartialToken.PadLeft(7,'0');
					sPartialToken = this.CboTokenYear.SelectedItem.Value.ToString()+sFinYear+sPartialToken;
				}
			    if (DRToken!=null) DRToken.Dispose();
			    // Non-numeric text makes Convert.ToInt64 throw, which lands in the catch below and
			    // yields 0.
			    return Convert.ToInt64(sPartialToken);
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
				return 0;
			}
			finally
			{
				if (DRToken!=null)DRToken.Dispose();
			}
		}
		private void DoFormInit()
		{
			object appmode = Session["appmode"];
			// Without an app mode in session, the user is sent to the login page instead of
			// continuing.
			if (appmode == null)
			{
				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
				return;
			}
			appMode = (AppGlobal.APP_MODE)appmode ;
		}
        public void GetTokenDetails()
		{
            // The token is cleared first, so it stays empty if the lookup fails before
            // PopulateBillInfoControl or the redirect path stores it again.
            Session["Tokenno"] = "";
            SqlDataReader DRToken = null;
            try
			{
				lblMessage.Text =null;
				string strErrCode=null;
				DoFormInit();
				long lTokenNo;
				// The user level decides which status check is run further down.
				short iUserLevel = Convert.ToInt16(Session["userTypeid"]);
				string strUserId = Session["userid"].ToString();
				if (txtTokenNo.Text.Length==15)
				{
					lTokenNo = Convert.ToInt64(txtTokenNo.Text);
				}
				else
				{
					lTokenNo = GetFullTokenNo();
				}
				DRToken = common.GetBillDetailsByTokenNo(lTokenNo);
				if (DRToken.Read()) 
				{
					// Column 10 holds the online flag, with NULL read as empty. Bill Mode "c", in
					// any case, sets onlinebillflag to "f"; any other value sets it to "t".
					string sOnlineFlag= DRToken.IsDBNull(10)? "": DRToken.GetValue(10).ToString();
					Session["DOCode"] = DRToken.GetValue(2).ToString();
					Session["sBillTypecode"]= DRToken.GetValue(3).ToString();
					Session["onlinebillflag"]=((DRToken["Bill Mode"].ToString().ToLower()=="c")?"f":"t");
					//session state appMode 0 & sOnlineFlag=='1', means bill not processed
					if (appMode == AppGlobal.APP_MODE.BILL_PROCESS && sOnlineFlag=="1")
					{
						// In process mode with flag "1", the mode stays BILL_PROCESS, so the edit
						// checks below are skipped and this result stands.
						strErrCode = common.CheckBillStatus4Process(lTokenNo,iUserLevel);
					}
					else if (appMode == AppGlobal.APP_MODE.BILL_PROCESS && sOnlineFlag=="2" || 
						appMode == AppGlobal.APP_MODE.BILL_UPDATE && sOnlineFlag=="2" )
					{
						//Bill Processed or found from online list, proceed with bill edit
						appMode = AppGlobal.APP_MODE.BILL_UPDATE;
						Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
					}

						//Query-answered, proceed with edit
					else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE && sOnlineFlag=="99")
					{
						appMode = AppGlobal.APP_MODE.BILL_UPDATE;
						Session["appmode"]=AppGlobal.APP_MODE.BILL_UPDATE;
					}
						//Back obtained &&  Q_FROM_DO, proceed with edit
					else if (appMode == AppGlobal.APP_MODE.BILL_PROCESS && sOnlineFlag=="3" || 
						appMode == AppGlobal.APP_MODE.BILL_UPDATE && sOnlineFlag=="3")
					{
						appMode = AppGlobal.APP_MODE.BILL_UPDATE;
						Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
					}
						//Rejected by the Higher Level, proceed with rejected bill
					else if (appMode == AppGlobal.APP_MODE.BILL_PROCESS && sOnlineFlag=="5" || 
						appMode == AppGlobal.APP_MODE.BILL_UPDATE && sOnlineFlag=="5")
					{
						appMode = AppGlobal.APP_MODE.BILL_UPDATE;
						Session["appmode"]= AppGlobal.APP_MODE.BILL_UPDATE;
					}
					// Any mode switched to BILL_UPDATE above falls through to an edit check, which
					// replaces strErrCode.
					if (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING)
					{
						// The check is chosen by level: 3, then 4, then 13 with gPaoSto "PAO", and
						// every other case uses the general edit check.
						if (iUserLevel ==3)
						{							
							strErrCode = common.CheckBillStatus4Audit2Edit(lTokenNo,iUserLevel,strUserId);
						}
						else if (iUserLevel == 4)
						{
							strErrCode = common.CheckBillStatus4Audit3Edit(lTokenNo,iUserLevel,strUserId);
						}
						else if (Session["gPaoSto"].ToString().ToUpper().Trim() =="PAO" && iUserLevel ==13)
						{
							strErrCode = common.CheckBillStatus4Audit4Edit(lTokenNo,iUserLevel,strUserId);
						}
						else
						{
							strErrCode = common.CheckBillStatus4Edit(lTokenNo,iUserLevel,strUserId);
						}
					}
					// end of audit level
					if ( strErrCode!=null)
					{
						// The "root" code keeps the user on this page. Any other code is used as a
						// URL, and the full token is stored first so the target page can read it.
						if (strErrCode == "root")
						{
							PopulateBillInfoControl();
						}
						else
						{
							Session["tokenno"]  = GetFullTokenNo();
							Response.Redirect(strErrCode);
						}
					}
					else
					{
						ErrorAlert("Token Number is not correct in this level");
						lblMessage.Text ="Token Number is not correct in this level";
					}
				}
				else
				{
					// No row for the token gives both the browser alert and the inline message.
					ErrorAlert("Incorrect Token Number");
					lblMessage.Text ="Incorrect Token Number";
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
			}
		    finally
		    {
                // The reader is disposed on every path, including after an exception.
                if (DRToken != null) DRToken.Dispose();
		    }
		}
		private void CboTokenYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
		}
	}
}
