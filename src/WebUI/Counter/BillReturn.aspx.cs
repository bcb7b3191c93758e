/*
 * Marks a bill as returned once it has been rejected by an auditor. On first load the token year
 * list is filled and the office's current token year is selected. When the token box changes, the
 * short number is expanded to a full token and the bill details are read. Those details are shown
 * only if BillReturnGet returns a row. Save checks the token again through IsReturnableBill before
 * calling UpdateBillReturnStatus with the session user and the return-to text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using bravoDor.BusinessRules;

using SecurityFunctionsLib = bravoDor.SystemFrameworks.Security;

namespace bravoDor.WebUI.Counter
{
	public class BillReturn : System.Web.UI.Page
	{
		CounterBZ counter = new CounterBZ();
		CommonBZ common=new CommonBZ();
		MasterBZ bz = new MasterBZ();
		protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Label lblDoCode;
		protected System.Web.UI.WebControls.TextBox txtDoCode;
		protected System.Web.UI.WebControls.Label lblDPCode;
		protected System.Web.UI.WebControls.TextBox txtDPCode;
		protected System.Web.UI.WebControls.Label lblBillAmount;
		protected System.Web.UI.WebControls.TextBox txtBillAmount;
		protected System.Web.UI.WebControls.Label lblBillPresDt;
		protected System.Web.UI.WebControls.TextBox txtBillPresDt;
		protected System.Web.UI.WebControls.Label lblBillType;
		protected System.Web.UI.WebControls.TextBox txtBillType;
		protected System.Web.UI.WebControls.Label lblBillReturnTo;
		protected System.Web.UI.WebControls.TextBox txtBillReturnTo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnClear;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible = false;
			if (!this.Page.IsPostBack)
			{
				// Order matters here. GetFinyear searches the items that BindFinancialYear has
				// just added.
				BindFinancialYear();
				GetFinyear();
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

		#region Populate control
		/// <summary>
		/// A row from BillReturnGet both fills the fields and enables Save. With no row, Save is
		/// disabled, and both an alert and the error label show the rejection message. The fields
		/// already on the form are not cleared.
		/// </summary>
		private void PopulateForm4BillReturn()
		{
			SqlDataReader dr=null;
			try
			{
				dr = counter.BillReturnGet(txtTokenNo.Text);
				if (dr.Read())
				{				
					txtDoCode.Text = dr.IsDBNull(1)?"":dr.GetValue(1).ToString();
					txtDPCode.Text = dr.IsDBNull(2)?"":dr.GetString(2);
					txtBillAmount.Text= dr.IsDBNull(3)?"":dr.GetValue(3).ToString();
					txtBillPresDt.Text= dr.IsDBNull(4)?"":dr.GetValue(4).ToString();
					txtBillType.Text = dr.IsDBNull(5)?"":dr.GetString(5);			
					btnSave.Enabled = true;
				}
				else
				{
					btnSave.Enabled = false;
					ErrorAlert("Without Auditor Rejection Bill cannot be return");
					ErrorLabel1.Visible = true; ErrorLabel1.ErrorText ="Without Auditor Rejection Bill cannot be return";
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
			}
			finally
			{
				if (dr!= null)   dr.Dispose();
			}
		}
		#endregion
		/// <summary>
		/// Every box on the form is screened together before the lookup. The change event is raised
		/// when the posted token text differs from what view state held.
		/// </summary>
		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
			if (!sec.PreventSqlInjection(txtBillAmount.Text + txtBillPresDt.Text + txtBillReturnTo.Text + txtBillType.Text + txtDoCode.Text + txtDPCode.Text + txtTokenNo.Text)) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return ;
			} 
			try
			{
				GetTokenDetails();				
				// Runs even when GetTokenDetails refused to expand text longer than seven
				// characters, so that text is looked up as entered.
				if(txtTokenNo.Text.Trim().Length > 0 )
				{
					PopulateForm4BillReturn();
				}
			
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
				
			}
		}
		/// <summary>
		/// Only accepts the part of the token typed by the user. It then replaces the box's text
		/// with the full number, so the later lookup and Save both see the full token.
		/// </summary>
		private void GetTokenDetails()
		{
			if(txtTokenNo.Text.Length > 7)
			{
				lblMessage.Text="Enter only Part of the Token Number" ;
				return;
			}
			else
			{
				lblMessage.Text="";
			}
			
			long strTokenNo = GetFullTokenNo();
			txtTokenNo.Text = strTokenNo.ToString();
		}
		
		/*PrivateHelperMethod*/
		private long GetFullTokenNo()
		{
			SqlDataReader dr=null;
			string strTokenNo=null;
			string offDesgtionCode=null;
			
			try
			{			
				strTokenNo = txtTokenNo.Text;
				// Get the Official Designation called by the Officer from the Official
				// Designation table.
				dr=common.GetFullTokenNo(Session["TOCode"].ToString());
				if(dr.Read())
				{
					offDesgtionCode=dr.IsDBNull(0)?"":dr.GetString(0);
				}
				// Construct Full Token number
				strTokenNo = strTokenNo.PadLeft(7,'0');
				strTokenNo = CboTokenYear.SelectedItem.Text + offDesgtionCode + strTokenNo;
				return Convert.ToInt64(strTokenNo);
			}
			catch(Exception ex)
			{
				// The original exception message is kept. The caller shows it in ErrorLabel1.
				throw new System.ApplicationException(ex.Message);
			}
			finally
			{
				if (dr!= null)   dr.Dispose();
			}
		}

		/// <summary>
		/// Quotes are swapped so the message stays inside the JavaScript string. Under the key
		/// "change", at most one alert script is registered per request.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{	   
			errMessage = errMessage.Replace("'","\"");
			StringBuilder strScript=new StringBuilder();
			strScript.Append("<script language='JavaScript'>\n");
			strScript.Append("alert('");
			strScript.Append(errMessage);
			strScript.Append("');");
			strScript.Append("\n </script>");
			ClientScript.RegisterStartupScript(this.GetType(), "change",strScript.ToString());
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			if (!sec.PreventSqlInjection(txtBillAmount.Text + txtBillPresDt.Text + txtBillReturnTo.Text + txtBillType.Text + txtDoCode.Text + txtDPCode.Text + txtTokenNo.Text)) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return ;
			} 
			try
			{
				// The check is repeated here because the token posted with Save need not be the
				// one that was looked up. A failed check disables Save and stops before any
				// update.
				if (!IsReturnableBill(txtTokenNo.Text))
				{
					btnSave.Enabled = false;
					ErrorLabel1.Visible = true;
					ErrorLabel1.ErrorText = "Without Auditor Rejection Bill cannot be return";
					return;
				}
				// The token must already be the full numeric form, or Convert.ToInt64 throws and
				// the catch shows the message.
				counter.UpdateBillReturnStatus(Convert.ToInt64(txtTokenNo.Text),
					Session["userid"].ToString(),txtBillReturnTo.Text);
				ErrorAlert("Bill Returned Successfully...");
				// Fields are cleared only after the update returns, so a failed update leaves the
				// form filled for a retry.
				ClearValues();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;

			}
		}
		/// <summary>
		/// Returns true only when two things hold. The token must carry this office's designation
		/// code just before its last seven digits. BillReturnGet must also return a row for it.
		/// </summary>
		private bool IsReturnableBill(string tokenNo)
		{
			SqlDataReader dr = null;
			string offDesgtionCode = "";
			try
			{
				dr = common.GetFullTokenNo(Session["TOCode"].ToString());
				if (dr.Read())
				{
					offDesgtionCode = dr.IsDBNull(0) ? "" : dr.GetString(0);
				}
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}
			// The code is checked against everything before the last seven characters. For year
			// text Y and code C, a token Y + C + "0000045" passes, but one built with another
			// office's code does not.
			if (tokenNo == null || tokenNo.Length <= 7 ||
				!tokenNo.Substring(0, tokenNo.Length - 7).EndsWith(offDesgtionCode, StringComparison.Ordinal))
			{
				return false;
			}
			dr = null;
			try
			{
				dr = counter.BillReturnGet(tokenNo);
				return dr.Read();
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}
		}

		private void ClearValues()
		{
			txtTokenNo.Text = "";
			txtBillAmount.Text = "";
			txtBillPresDt.Text = "";
			txtBillReturnTo.Text = "";
			txtBillType.Text = "";
			txtDoCode.Text = "";
			txtDPCode.Text = "";
		}

		protected void btnClear_Click(object sender, System.EventArgs e)
		{
			ClearValues();
		}

		/// <summary>
		/// Selects the list item whose value equals the control table's token year. It stops once a
		/// match is found, and otherwise shows "Financial Year not Found". If the lookup returns no
		/// row, the selection and the message are left unchanged.
		/// </summary>
		private void GetFinyear()	
		{
			string strTOCode = Session["TOCode"].ToString();
			SqlDataReader dr = bz.ControlMasGet(strTOCode);
			try
			{
				if (dr.Read())
				{
					string strFinYear = dr["tokenyear"].ToString().Length > 0 ? dr["tokenyear"].ToString() : "";
					ListItem liFinYear = CboTokenYear.Items.FindByValue(strFinYear.ToString());			
					int intIndex = CboTokenYear.Items.IndexOf(liFinYear);
					if (intIndex >= 0)
					{
						CboTokenYear.SelectedIndex = intIndex;
						return;
					}
					else
					{
						lblMessage.Text = "Financial Year not Found";
					}
				}
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}
		}

		/// <summary>
		/// Both the value and the text of each item are the Fin_year column. The placeholder is
		/// inserted after DataBind because binding replaces the list's items.
		/// </summary>
		private void BindFinancialYear()
		{
			ListItem li = new ListItem("--Tokenyear--","");
			SqlDataReader drfinYear = common.GetAllYear();
			try
			{
				CboTokenYear.DataSource = drfinYear;
				CboTokenYear.DataValueField ="Fin_year"; 
				CboTokenYear.DataTextField ="Fin_year"; 
				CboTokenYear.DataBind();
			}
			finally
			{
				if (drfinYear != null) drfinYear.Dispose();
			}
			CboTokenYear.Items.Insert(0,li);
		}
		private SecurityFunctionsLib sec = new SecurityFunctionsLib();
	}
}
