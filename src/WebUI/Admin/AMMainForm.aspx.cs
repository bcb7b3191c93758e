/*
 * Handles an admin page that looks up a payment bill (token) or a receipt challan, checks it
 * against an AM date and, on Next, may record it and then sends the user to the matching input
 * page in bill-update mode. On first load, the token-year dropdown is filled and preset from the
 * control master, both sign dropdowns get "+" and "-", and today's date is shown. Entering a
 * number fires txtTokenNo_TextChanged. That handler expands the number, asks the business layer
 * whether the bill qualifies, and locks the number and the bill type. btnNext_Click then inserts
 * the AM record when radAMFlag is "0" and redirects through Redirect2InputPage, which passes the
 * token, date and sign in session. FormateGivenDate turns dd/MM/yyyy into MM/dd/yyyy for every
 * business call and session value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;	

using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Admin
{
	public class AMMainForm : System.Web.UI.Page
	{
		

		#region Controls
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected System.Web.UI.HtmlControls.HtmlForm frmAMModule;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;

		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.RadioButtonList radBillType;
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.DropDownList CboChallanYear;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqTokenNo;
		protected System.Web.UI.WebControls.Label lblAMDate;
		protected System.Web.UI.WebControls.TextBox txtAMDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqAMDate;		
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblAMSourceSign;
		protected System.Web.UI.WebControls.DropDownList drpSourcesign;
		protected System.Web.UI.WebControls.RequiredFieldValidator redSourcesign;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList drpDessign;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqdrpDessign;				
		protected System.Web.UI.WebControls.Label lblOverwrite;
		protected System.Web.UI.WebControls.RadioButtonList radAMFlag;		
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Button btnClear;

		#endregion

		protected bravoDor.WebUI.UserControls.Footer Footer1;
		/// <summary>
		/// Business-layer helpers used by the handlers below. A new page instance is created for
		/// each request, so these are too.
		/// </summary>
		CommonBZ common= new CommonBZ();
		MasterBZ bz= new MasterBZ();
		Security ObjSec = new Security();		

		#region Control EventHandlers
		/// <summary>
		/// The error label is hidden on every request, so a message shows only for the request that
		/// raised it. BindFinancialYear must fill CboChallanYear before GetFinyear searches it for
		/// the year to select.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			ErrorLabel1.Visible = false;
			try 
			{
			if (!this.Page.IsPostBack)
			{			
				BindFinancialYear();
				GetFinyear();
				BindAMSign();
				// The dd/MM/yyyy layout matters because FormateGivenDate cuts the day, month and
				// year out by fixed character positions.
				txtAMDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
				
			}
			}
			catch (Exception ex) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}
		/// <summary>
		/// Binds one two-item list to both dropdowns. The source sign is passed to the insert calls
		/// in btnNext_Click, and the destination sign goes into Session["AMSign"] before the
		/// redirect.
		/// </summary>
		private void BindAMSign() 
		{
			ArrayList arr = new ArrayList(3);
			arr.Add("+");
			arr.Add("-");
			drpSourcesign.DataSource =arr;
			drpSourcesign.DataBind();
			drpDessign.DataSource =arr;
			drpDessign.DataBind();
		}
		#endregion
		
		#region WebFormDesigner Code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: The call to the WebForms UI Designer is contained in the InitializeComponent function. Do not modify it using the code editor
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{   

		}
		#endregion

		/// <summary>
		/// A 15-character token is returned as typed. Any other length is zero-padded to 7 digits
		/// and prefixed with the selected token year and the code read for Session["TOCode"]; for
		/// example, "42" becomes year + code + "0000042". A missing row or a null code adds
		/// nothing, and so does the placeholder year, whose value is "". On any exception, the
		/// message is shown and null is returned.
		/// </summary>
		private string GetFullTokenNo(string token)
		{
			SqlDataReader objSql=null;
			string strFullTokenNo=null;
			try 
			{
				String  _bcode=null;
				strFullTokenNo = token.ToString();
				if (strFullTokenNo.Length != 15)
				{
					objSql = common.GetFullTokenNo(Session["TOCode"].ToString());
					if (objSql.Read()) 
					{
						_bcode = objSql.IsDBNull(0) ? "" : objSql.GetString(0);
					}			
				
					strFullTokenNo = token.PadLeft(7,'0');					
					strFullTokenNo = CboChallanYear.SelectedItem.Value.ToString() + _bcode + strFullTokenNo;
				}
				if (objSql != null)
					objSql.Dispose();
				
				return strFullTokenNo;
			}
			catch (Exception ex) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
				return null;
			}

			finally 
			{
				if (objSql != null)
					objSql.Dispose();
			}
			
		}
		/// <summary>
		/// Numbers shorter than 14 characters are padded to 6 digits and prefixed like tokens; for
		/// example, "315" becomes year + code + "000315". Longer input is parsed as typed. Any
		/// failure, such as non-digit text, shows the message and returns 0.
		/// </summary>
		private long GetFullChallanNo(string challanno)
		{
			SqlDataReader objSql=null;
			string strFullChallanNo=null;
			try 
			{
				String  _bcode=null;
				strFullChallanNo = challanno;
				if (challanno.Length <14)
				{
					objSql = common.GetFullTokenNo(Session["TOCode"].ToString());
					if (objSql.Read()) 
					{
						_bcode = objSql.IsDBNull(0) ? "" : objSql.GetString(0);
					}	
					strFullChallanNo = CboChallanYear.SelectedItem.Value.ToString() + _bcode + challanno.PadLeft(6,'0');
				}
				if (objSql != null)
					objSql.Dispose();
				return  Convert.ToInt64(strFullChallanNo);
			}
			catch (Exception ex) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
				return 0;
			}
			finally 
			{
				if (objSql != null)
					objSql.Dispose();
			}
			
		}
	

		/// <summary>
		/// Re-enables the token box and the bill type that txtTokenNo_TextChanged locked, so a new
		/// number can be entered. btnNext and radAMFlag are left as they are.
		/// </summary>
		protected void btnClear_Click(object sender, System.EventArgs e)
		{
			txtAMDate.Text = DateTime.Now.ToString("dd/MM/yyyy") ;
			txtTokenNo.Text = "";
			txtTokenNo.Enabled = true;
			radBillType.Enabled = true;

		}

		/// <summary>
		/// The token and date text go through ObjSec.PreventSqlInjection first; a false result
		/// stops the handler with "Enter valid Input". The insert runs only when radAMFlag is "0",
		/// which txtTokenNo_TextChanged allows only for a status of 1. Bill type "1" means payment
		/// and "0" means receipt. The redirect runs either way.
		/// </summary>
		protected void btnNext_Click(object sender, System.EventArgs e)
		{
			if (ObjSec.PreventSqlInjection(txtTokenNo.Text + txtAMDate.Text) == false)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			AMPaymentModuleBZ objPayment = null;
			AMReceiptModuleBZ objReceipt = null;
			try
			{
				
				if (radAMFlag.SelectedItem.Value=="0" && radBillType.SelectedItem.Value == "1")
				{
					objPayment = new AMPaymentModuleBZ();
					// txtTokenNo already holds the expanded number that txtTokenNo_TextChanged
					// wrote back, so it parses as the full token.
					objPayment.InsertPaymentBillRecord2AMTable(FormateGivenDate(txtAMDate.Text),Convert.ToInt64(txtTokenNo.Text),drpSourcesign.SelectedItem.Text);
				}
				if (radAMFlag.SelectedItem.Value=="0" && radBillType.SelectedItem.Value == "0")
				{
					objReceipt = new AMReceiptModuleBZ();
					objReceipt.InsertReceiptBillRecord2AMTable(FormateGivenDate(txtAMDate.Text),Convert.ToInt64(txtTokenNo.Text),drpSourcesign.SelectedItem.Text);
				}
				Redirect2InputPage();
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}

		}
		/// <summary>
		/// The session values are read before the try block, so a missing "userid" throws to the
		/// catch in btnNext_Click rather than to the catch here.
		/// </summary>
		private void Redirect2InputPage()
		{
			SqlDataReader objSql=null;
			string gURLWindowName = "";
			string strReceiptType = "";
			long _ltokenno;
			short nUserType = Convert.ToInt16(Session["userTypeid"]);
			String conUserId = Session["userid"].ToString();

			try 
			{
				// For payment bills, column 0 of the status row is the bill nature and column 1 is
				// the target page. If no row comes back, the URL stays empty and no redirect
				// happens.
				if (radBillType.SelectedItem.Value=="1")
				{
					_ltokenno= Convert.ToInt64(txtTokenNo.Text);
					objSql =common.CheckBillStatus4InputProcess(_ltokenno,nUserType);
					Session["InputEditMode"]="1";

					if (objSql.Read()) 
					{
						Session["gbillnature"] = objSql.GetValue(0).ToString();
						gURLWindowName = objSql.GetValue(1).ToString();
					}
					objSql.Close();
					Session["tokenno"] = _ltokenno.ToString();
				}

				// For receipts, the nature code picks the page: "R" for refunds, "F" or "O" for
				// funds and other receipts, and "C" for challans. An empty or unknown code leaves
				// the URL empty, so the user stays on this page.
				if (radBillType.SelectedItem.Value=="0")
				{
					AMReceiptModuleBZ objReceipt = new AMReceiptModuleBZ();
					Session["tokenno"] = txtTokenNo.Text;
					strReceiptType = objReceipt.GetReceiptBillNature(Convert.ToInt64(txtTokenNo.Text));
						if (strReceiptType.Length >0)
						{
							switch (strReceiptType)
							{
								//Refund Receipt
								case "R":
									Session["gReceiptType"] = "R";
									gURLWindowName ="../Receipts/Refunds_Receipts.aspx";
									break;
								case "F":case "O":
									//Funds and other receipts
									Session["gReceiptType"] = strReceiptType;
									gURLWindowName ="../Receipts/Funds_OtherReceipts.aspx";
									break;
								case "C":
									//Challan Receipt
									Session["gReceiptType"] = "C";
									  gURLWindowName ="../Input/CRChallanInput.aspx";
										break;
							}
						}
				}
				// These session values are written only when there is somewhere to go. AMDate is
				// stored as MM/dd/yyyy, and the sign comes from the destination dropdown, not the
				// source one.
				if (gURLWindowName !="")
				{
					Session["AMDate"]= FormateGivenDate(txtAMDate.Text);
					Session["AMSign"]= drpDessign.SelectedItem.Text;
					Session["appmode"]=AppGlobal.APP_MODE.BILL_UPDATE; 
					Response.Redirect(gURLWindowName);
				}
			
			}
			catch (Exception ex) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			finally 
			{
				if (objSql != null)
					objSql.Dispose();
			}
			
		}
		/// <summary>
		/// Swaps the day and month by fixed positions; for example, "07/03/yyyy" becomes
		/// "03/07/yyyy". Blank text returns "". Non-blank text shorter than 10 characters throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length > 0)
			{
				return _strDate.Substring(3,2) + "/" + _strDate.Substring(0,2) + "/" + _strDate.Substring(6,4);
			}
			else
			{	
				return "";
			}
		}

		/// <summary>
		/// After the token is expanded and checked, a status of 1 selects AM flag "0" and leaves
		/// the flag editable. Any other status forces "1" and disables the flag, so btnNext_Click
		/// skips the insert. Success locks the number and the bill type and enables Next; any
		/// exception disables Next instead.
		/// </summary>
		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
			
			AMPaymentModuleBZ objPayment = null;
			AMReceiptModuleBZ objReceipt = null;
			int status = 0;
			
			try
			{
				objPayment = new AMPaymentModuleBZ();
				objReceipt = new AMReceiptModuleBZ();
				if (radBillType.SelectedItem.Value=="1")
				{
					// The expanded number is written back, so later handlers parse the full value.
					// A null result from GetFullTokenNo makes ToString throw, which lands in the
					// catch below.
					txtTokenNo.Text = GetFullTokenNo(txtTokenNo.Text).ToString();
					status = objPayment.CheckPaymentBill4AMProcess(FormateGivenDate(txtAMDate.Text),Convert.ToInt64(txtTokenNo.Text));		
				}
				else if (radBillType.SelectedItem.Value=="0")
				{
					txtTokenNo.Text = GetFullChallanNo(txtTokenNo.Text).ToString();
					status = objReceipt.CheckReceiptBill4AMProcess(FormateGivenDate(txtAMDate.Text),Convert.ToInt64(txtTokenNo.Text));
				}
				if (status==1)
				{
					radAMFlag.SelectedItem.Selected=false;
					radAMFlag.Items.FindByValue("0").Selected = true;
					radAMFlag.Enabled = true;
				}
				else
				{
					radAMFlag.SelectedItem.Selected=false;
					radAMFlag.Items.FindByValue("1").Selected = true;
					radAMFlag.Enabled = false;
				}
				txtTokenNo.Enabled = false;
				radBillType.Enabled = false;
				btnNext.Enabled = true;
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
				btnNext.Enabled = false;
			}

		}
		/// <summary>
		/// Selects the tokenyear stored in the control master for this TOCode. An empty tokenyear
		/// matches the placeholder's "" value. A year that is not in the list leaves the current
		/// selection unchanged.
		/// </summary>
		private void GetFinyear()
		{			
			SqlDataReader objSql;
			objSql = bz.ControlMasGet(Session["TOCode"].ToString());
			if (objSql.Read()) 
			{
				string _year = objSql["tokenyear"].ToString().Length > 0 ? objSql["tokenyear"].ToString() : "";
				ListItem _item = CboChallanYear.Items.FindByValue(_year.ToString());
				int _index  = CboChallanYear.Items.IndexOf(_item);
				if (_index >=0)
					CboChallanYear.SelectedIndex = _index;
				
			}
			objSql.Close();
		}
		/// <summary>
		/// The placeholder is inserted after DataBind so that binding does not remove it. Its empty
		/// value means that no year prefix is added when numbers are expanded.
		/// </summary>
		private void BindFinancialYear()
		{
			ListItem  item = new ListItem ("--Tokenyear--", "");
			
			SqlDataReader objSql = common.GetAllYear();
			CboChallanYear.DataSource = objSql;
			CboChallanYear.DataValueField = "Fin_year";
			CboChallanYear.DataTextField = "Fin_year";
			CboChallanYear.DataBind();
			objSql.Close();
			CboChallanYear.Items.Insert(0, item);
		}


	}
}
