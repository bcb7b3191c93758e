/*
 * Records pension computation details (PPO number, name, original and commuted amounts,
 * deductions) for the bill token held in BillInfo1, and lets auditors update or pass the bill.
 * Each request first reads the application mode from session and sends the user to the login page
 * when it is missing. On first load the mode sets the save button's caption and, for update or
 * passing, loads the stored values. btnSave_Click then dispatches on that caption to save, update,
 * pass or show the checklist, so the caption carries the page's action between postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;


namespace bravoDor.WebUI.audit
{
	public class Computation : System.Web.UI.Page
	{
		private BusinessRules.PensionBZ pension = new bravoDor.BusinessRules.PensionBZ();
        BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
		SystemFrameworks.Security ObjSec = new SystemFrameworks.Security();
		/// <summary>
		/// Set from Session["appmode"] by DoFormInit at the start of every request.
		/// </summary>
		private AppGlobal.APP_MODE appMode;

		protected UserControls.TopHeader TopHeader1;
		protected Panel pnlControls;
		protected UserControls.BillInfo BillInfo1;
		protected Label lblPpoNo;
		protected TextBox txtPpoNo;
		protected RequiredFieldValidator rfvPPONo;
		protected Label lblName;
		protected TextBox txtName;
		protected RequiredFieldValidator rfvName;
		protected Label lblOriginalPension;
		protected TextBox txtOriginalPension;
		protected RequiredFieldValidator rfvOriginalPension;
		protected CompareValidator cfvOriginalPension;
		protected Label lblCommutedPortion;
		protected TextBox txtCommutedPortion;
		protected RequiredFieldValidator rfvCommutationPension;
		protected CompareValidator cvfCommutedPension;
		protected Label lblDeduction;
		protected TextBox txtDeductions;
		protected RangeValidator rngtxtdeductions;
		protected TextBox txtGrossAmount;
		protected Label lblMessage;
		protected Button btnSave;
		protected ImageButton ImageButton1;
		protected Label lblMessage1;
		protected PlaceHolder PlaceHolder1;
		protected UserControls.CheckList CheckList1;
		protected UserControls.ErrorLabel ErrorLabel1;
		protected UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible = false;
			// DoFormInit must run first, since the mode test below reads this.appMode.
			DoFormInit();

			if (! Page.IsPostBack)
			{
				txtDeductions.Attributes.Add("onblur", "calculateGrossAmoount();");
			}

			// SetSaveButtonCaption is reached only on the first load in update or passing mode; in
			// other modes the button keeps its existing caption.
			if(!this.Page.IsPostBack && ((this.appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (this.appMode == AppGlobal.APP_MODE.BILL_PASSING)))
			{
				SetSaveButtonCaption();
			}
			// Runs after the caption is set, so for an Auditor4 user it overrides "Update" or
			// "Pass" with "Show Checklist", and btnSave_Click then only shows the checklist.
			// Session["gPaoSto"] must be present, as it is converted to text directly.
			if(!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim()=="PAO")
            {
                AppGlobal.USER_TYPE au = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == au)
                {
                    AppGlobal Aa =  new AppGlobal();
                    Aa.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
			}
		}
		
		/// <summary>
		/// With no mode in session the user is sent to the login page; Redirect with one argument
		/// ends the response, so the cast below isn't reached.
		/// </summary>
		private void DoFormInit()
		{
			Object amode = Session["appmode"];
			if (amode == null)
			{
				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
				return;
			}

			this.appMode = (AppGlobal.APP_MODE)amode;
		}
		
		/// <summary>
		/// Save leaves the fields editable without loading; Update loads the stored record and
		/// leaves them editable; Pass loads it and locks four fields. Any failure appears in
		/// ErrorLabel1.
		/// </summary>
		private void SetSaveButtonCaption()
		{
			try
			{
				AppGlobal.APP_MODE amode = (AppGlobal.APP_MODE) Session["appmode"];
				if(amode == AppGlobal.APP_MODE.BILL_PROCESS)
				{
					btnSave.Text = "Save";
					MakeControlsReadOnly(false);
				}
				else if(amode == AppGlobal.APP_MODE.BILL_UPDATE)
				{
					btnSave.Text = "Update";
					PopulateForm4Computation();
					MakeControlsReadOnly(false);
				}
				else if(Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
				{
					btnSave.Text = "Pass";
					PopulateForm4Computation();
					MakeControlsReadOnly(true);
				}
			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = exp.Message;
			}
		}
	
		/// <summary>
		/// Loads stored values for the token in Session["tokenno"]. Columns 0 and 1 must be strings
		/// when non-null; columns 3 to 5 may be any type and are shown as text. With no row the
		/// fields keep their values.
		/// </summary>
		private void PopulateForm4Computation()
		{
			SqlDataReader dataReader = null;
			long lngToken = 0;

			try
			{
				lngToken = Convert.ToInt64(Session["tokenno"]);

				dataReader = pension.ComputationGet(lngToken);
				if (dataReader.Read() == true)
				{
                    txtPpoNo.Text  = dataReader.IsDBNull(0) ? "" : dataReader.GetString(0);
                    txtName.Text = dataReader.IsDBNull(1) ? "" : dataReader.GetString(1);
                    
                    if (!dataReader.IsDBNull(2))
                                    dataReader.GetString(2);
                                
                    txtOriginalPension.Text = dataReader.IsDBNull(3) ? "": dataReader.GetValue(3).ToString();
                    txtCommutedPortion.Text = dataReader.IsDBNull(4) ? "" : dataReader.GetValue(4).ToString();
                    txtDeductions.Text = dataReader.IsDBNull(5) ? "" : dataReader.GetValue(5).ToString();
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			finally
			{
				if (dataReader != null) dataReader.Dispose();
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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

		/// <summary>
		/// Refuses a third computation for the same PPO, otherwise inserts the record under
		/// BillInfo1's token and shows the checklist on success. Amounts and deductions go through
		/// Convert.ToInt32, so blank or decimal text such as "1500.50" throws and the message lands
		/// in ErrorLabel1.
		/// </summary>
		private void SaveBill()
		{
			try
			{
				int iCount = 0;
				// The save is refused when the PPO already has two or more records.
				iCount = pension.GetComputationReccnt(txtPpoNo.Text.Trim());
				if (iCount >= 2)
				{
					this.ErrorAlert("Computation already drawn two times");
					lblMessage.Text = "Computation already drawn two times";
					return;
				}
				else
				{
					// This alert takes the "change" key, so the later "Data Saved" alert in the
					// same request is not emitted; the labels still show their messages.
					ErrorAlert("Click on Look up to see any previous payments");
					lblMessage.Text = "Click on Look up to see any previous payments";
				}

				if(pension.ComputationIns(Convert.ToInt64(BillInfo1.TokenNo),
					Convert.ToInt32(txtDeductions.Text),
					txtPpoNo.Text,
					txtName.Text,
					"",
					Convert.ToInt32(txtOriginalPension.Text),
					Convert.ToInt32(txtCommutedPortion.Text),
					  3,
                    BillInfo1.BillSub1SelectedValue, 
                    BillInfo1.BillSub2SelectedValue,
                    Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
				{
					lblMessage1.Text = "";
                    ErrorAlert("Data Saved");
					lblMessage1.Text = "Data Saved";
					DisplayCheckList();
				}
				else
				{
					lblMessage.Text = "";
                    ErrorAlert("Error in Saving Computation Details ");
					lblMessage.Text = "Error in Saving Computation Details ";
				}
			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = exp.Message;
			}
		}

		/// <summary>
		/// Sends the same arguments as SaveBill to ComputationUpt, without the record count check.
		/// </summary>
		private void UpdateBill()
		{
			try
			{
					 if(pension.ComputationUpt(Convert.ToInt64(BillInfo1.TokenNo),
					Convert.ToInt32(txtDeductions.Text),
					txtPpoNo.Text,
					txtName.Text,
					"",
					Convert.ToInt32(txtOriginalPension.Text),
					Convert.ToInt32(txtCommutedPortion.Text),
					  3,
                        BillInfo1.BillSub1SelectedValue,
                        BillInfo1.BillSub2SelectedValue,
                        Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
					{
						lblMessage1.Text = "";
                        ErrorAlert("Data Updated");
						lblMessage1.Text = "Data Updated";
						DisplayCheckList();
					}
					else
					{
						lblMessage.Text = "";
                        ErrorAlert("Error in Updating Computation Details ");
						lblMessage.Text = "Error in Updating Computation Details ";
					}
			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = exp.Message;
			}
		}

		/// <summary>
		/// Same quote swap and "change" key as elsewhere: only the first alert registered in a
		/// request reaches the browser.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage = errMessage.Replace("'","\"");
			StringBuilder errorscript = new StringBuilder();

			errorscript.Append("<script language='JavaScript'>\n");
			errorscript.Append("alert('");
			errorscript.Append(errMessage);
			errorscript.Append("');");
			errorscript.Append("\n </script>");

			ClientScript.RegisterStartupScript(this.GetType(), "change", errorscript.ToString());
		}

		/// <summary>
		/// Passes the bill at the current user's audit level. The user counts as the last level
		/// when the user type id equals gAuditLevel plus one: with gAuditLevel 2, user type 3 is
		/// last. Only that level is blocked by existing objections and, after a successful pass,
		/// moves them. On success the session token is cleared, the mode returns to BILL_UPDATE and
		/// the user goes to the audit home page; when DoBillPass returns false, a message asks for
		/// the pass order.
		/// </summary>
		private void PassBill()
		{
			int ident =0;
			int iSenior = 0;
			ident = Convert.ToInt32(Session["userTypeid"]);
			iSenior = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            if (ident == iSenior)
            {
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, ident))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }
				
				bool result = false;
				result = new BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo,
					Convert.ToInt16(Session["userTypeid"]));
				if(result == true)
				{ 
					ErrorAlert("Bill passed"); 
                    if (ident == iSenior)
                    {
                        common.MovePassedBillObjections(BillInfo1.TokenNo);
                    }

					Session["Tokenno"] = "";
					Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
					Response.Redirect("../Audit/AuditDefault.aspx");
				}
				else
				{
                    ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
					lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
				}
		}

		/// <summary>
		/// All six inputs are joined into one string for the check, so one bad field rejects the
		/// whole submit. The caption is compared in upper case, and a caption matching none of the
		/// four does nothing.
		/// </summary>
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			if(!ObjSec.PreventSqlInjection(txtPpoNo.Text + txtOriginalPension.Text + txtDeductions.Text + txtName.Text + txtCommutedPortion.Text + txtGrossAmount.Text))
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			string strSave = null;
			strSave = btnSave.Text.ToUpper();

			if (strSave == "Save".ToUpper())
			{
				SaveBill();
			}
			else if (strSave == "Update".ToUpper())
			{
				UpdateBill();
			}
			else if (strSave == "Pass".ToUpper())
			{
				PassBill();
			}
			else if (strSave == "Show Checklist".ToUpper())
			{
				DisplayCheckList();
			}
		}

		/// <summary>
		/// txtDeductions is never changed here, so deductions stay editable in every mode.
		/// </summary>
		private void MakeControlsReadOnly(bool readOnly)
		{
			if (readOnly == true)
			{
				txtPpoNo.ReadOnly = true;
				txtName.ReadOnly = true;
				txtOriginalPension.ReadOnly = true;
				txtCommutedPortion.ReadOnly = true;
			}
			else
			{
				txtPpoNo.ReadOnly = false;
				txtName.ReadOnly = false;
				txtOriginalPension.ReadOnly = false;
				txtCommutedPortion.ReadOnly = false;
			}
		}

		/// <summary>
		/// The checklist takes its list code from the bill type in BillInfo1, is bound, has its
		/// check boxes hidden and its objections filled, in that order.
		/// </summary>
		private void DisplayCheckList()
		{
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

		/// <summary>
		/// The lookup control is loaded at most once per page's view state: the "Y" flag stops
		/// later clicks from adding it again. It is added only during this request, so it isn't
		/// re-created on later postbacks.
		/// </summary>
		protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string islookUpsel;	
			islookUpsel = (String) this.ViewState["lookup"];
			if(islookUpsel == "" || islookUpsel == "N" || islookUpsel == null)
			{
				string id = txtPpoNo.Text;

				string[] strValues = {id};

				String path = "../UserControls/LookUp.ascx";
				UserControls.LookUp control = (UserControls.LookUp )Page.LoadControl(path);
				// Add user control to PlaceHolder.
				PlaceHolder1.Controls.Add( control );
				control.procedureName = "GetComputationDetails";
				control.paramValues = strValues;
				control.Visible=true;
				control.BindDataGrid();
				this.ViewState["lookup"] = "Y";
			}
		}

		protected void txtPpoNo_TextChanged(object sender, System.EventArgs e)
		{
		
		}

	}
}
