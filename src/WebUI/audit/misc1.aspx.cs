/*
 * Records, updates and passes a miscellaneous bill for a GPF holder, covering a date range, a name
 * and an article choice. On first load in update or passing mode, the stored record for
 * Session["tokenno"] is copied into the form, and the save button's caption set there decides what
 * a click does. Input is screened by the security helper before dispatch. A new record is refused
 * when GetMiscDetails already finds one with the same GPF number and dates, and passing blocks the
 * last audit level while objections exist. Data goes through the AuditBZ field and CommonBZ.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.WebUI;
using bravoDor.SystemFrameworks;

namespace WebUI.audit
{
    public class misc1 :System.Web.UI.Page
    {
        /// <summary>
        /// Loaded from session by DoFormInit on every request; SetSaveButtonCaption switches on it.
        /// </summary>
        private bravoDor.WebUI.AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Screens the three text inputs in btnSave_Click before any save, update or pass.
        /// </summary>
        private bravoDor.SystemFrameworks.Security ObjSec = new bravoDor.SystemFrameworks.Security();
        protected System.Web.UI.HtmlControls.HtmlForm Misc1;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.Label lblTo;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.DropDownList drpArticle;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
         CommonBZ common = new CommonBZ();
        protected void Page_Load(object sender,System.EventArgs e)
        {
            // Errors from init or from loading the stored record are shown in ErrorLabel1 instead
            // of failing the page.
            try
            {
                this.DoFormInit();
                this.ErrorLabel1.Visible=false;
                // In BILL_UPDATE and BILL_PASSING mode this runs on the first request only.
                if (! this.Page.IsPostBack && (this.appMode == bravoDor.WebUI.AppGlobal.APP_MODE.BILL_UPDATE || this.appMode == bravoDor.WebUI.AppGlobal.APP_MODE.BILL_PASSING))
                {
                    this.SetSaveButtonCaption();
                }

            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
        }

        private void DoFormInit()
        {
            object o;
            o=Session["appmode"];
            if(o==null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (bravoDor.WebUI.AppGlobal.APP_MODE)o;
        }

        /// <summary>
        /// Sets the caption that btnSave_Click dispatches on. Update and Pass also load the stored
        /// record, and only Pass locks the dates and the name.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                switch(this.appMode)
                {
                    case AppGlobal.APP_MODE.BILL_PROCESS:
                        btnSave.Text="Save";
                        this.MakeControlsReadOnly(false);
                        break;
                    case AppGlobal.APP_MODE.BILL_UPDATE:
                        btnSave.Text="Update";
                        this.PopulateForm4Misc();
                        this.MakeControlsReadOnly(false);
                        break;

                    case AppGlobal.APP_MODE.BILL_PASSING:
                        btnSave.Text="Pass";
                        this.PopulateForm4Misc();
                        this.MakeControlsReadOnly(true);
                        break;
                }
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
        }

        /// <summary>
        /// Reads the first row for Session["tokenno"]: columns 0-1 hold the GPF number and suffix,
        /// 2-3 the dates as strings, 4 the name and 5 the article value. Null columns become empty
        /// text, and the reader is disposed in finally.
        /// </summary>
        private void PopulateForm4Misc()
        {
            SqlDataReader dr=null;
            try
            {
                dr=bz.MiscGet(Convert.ToInt64(Session["tokenno"]));
                if(dr.Read())
                {
                    GPFNumber1.GpfNo = dr.IsDBNull(0) ? "" :   dr.GetString(0);
                    GPFNumber1.GpfSuffix = dr.IsDBNull(1) ?  "" :   dr.GetString(1);
                    this.txtFromDate.Text=dr.IsDBNull(2)==true ? "" :   dr.GetString(2).ToString();
                    this.txtToDate.Text=dr.IsDBNull(3)==true ? "" :   dr.GetString(3).ToString();
                    this.txtName.Text = dr.IsDBNull(4)==true ? "": dr.GetValue(4).ToString();
                    this.drpArticle.SelectedValue=dr.IsDBNull(5)==true ? "": dr.GetValue(5).ToString();
                }
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
            finally
            {
                if(dr!=null)dr.Dispose();
            }
        }

        /// <summary>
        /// Inserts only after Validateform finds no existing record. The success alert and
        /// checklist follow only a true result from Misc1Ins; otherwise the failure shows in both
        /// the alert and lblMessage.
        /// </summary>
        public void SaveRecord()
        {
            if (Validateform()==true)
            {
            
                if(bz.Misc1Ins(Convert.ToInt64(this.BillInfo1.TokenNo),
                    this.GPFNumber1.GpfNo,
                    this.GPFNumber1.GpfSuffix,
                    this.txtFromDate.Text ,
                    this.txtToDate.Text ,
                    Convert.ToInt32(this.BillInfo1.billAmount),
                    this.txtName.Text,
                    this.BillInfo1.BillSub1SelectedValue,
                    this.BillInfo1.BillSub2SelectedValue,
                    Convert.ToInt16(Session["userTypeid"]),
                    Session["userid"].ToString(),
                     drpArticle.SelectedValue) == true)
                {
                    this.ErrorAlert("Saved successfully.");
                    this.DisplayCheckList();
                }
                else
                {
                    this.ErrorAlert("Saving failed...");
                      lblMessage.Text="Saving failed...";
                }
            }
         }

         /// <summary>
         /// Rewrites the record with the same fields as SaveRecord but skips Validateform. The
         /// success message and checklist follow only a true result.
         /// </summary>
         public void UpdateRecord()
         {
            if(bz.Misc1Upt(Convert.ToInt64(this.BillInfo1.TokenNo),
                    this.GPFNumber1.GpfNo,
                    this.GPFNumber1.GpfSuffix,
                   this.txtFromDate.Text ,
                    this.txtToDate.Text ,
                    Convert.ToInt32(this.BillInfo1.billAmount),
                    this.txtName.Text,
                    this.BillInfo1.BillSub1SelectedValue,
                    this.BillInfo1.BillSub2SelectedValue,
                    Convert.ToInt16(Session["userTypeid"]),
                    Session["userid"].ToString(),
                    drpArticle.SelectedValue) == true)
            {
                this.ErrorAlert("Saved successfully.");
                this.DisplayCheckList();
            }
            else
            {
                this.ErrorAlert("Saving failed...");
                lblMessage.Text="Saving failed...";
            }
        
         }


        /// <summary>
        /// The last level is gAuditLevel plus one, so with gAuditLevel 2, user type 3 is blocked
        /// while CheckLastLevelAuditBillPass reports objections. Only that level moves objections
        /// after a successful pass; then the token is cleared, the mode reset to BILL_UPDATE, and
        /// the user sent to the audit home page.
        /// </summary>
        private void PassBill()
        {
            int empLevel = Convert.ToInt32(Session["userTypeid"]);
            int maxLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if(empLevel==maxLevel)
                if(common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo,empLevel)==true)
                {
                    this.ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }

            bool passed = false;
            passed = new CommonBZ().DoBillPass(BillInfo1.TokenNo,  Convert.ToInt16(Session["userTypeid"]));
            if(passed == true)
            {
                this.ErrorAlert("Bill passed");
                if(empLevel==maxLevel)
                    common.MovePassedBillObjections(BillInfo1.TokenNo);

                Session["Tokenno"]="";
                Session["appmode"]=bravoDor.WebUI.AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                this.ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text="Pass Order should be entered before Auditor-3 Bill passing";
            }
        }

        /// <summary>
        /// Single quotes become double quotes before the text goes into the JavaScript alert.
        /// Because the key is fixed, only the first alert registered in a request is emitted.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbScript = new StringBuilder();
            sbScript.Append("<script language='JavaScript'>\n");
            sbScript.Append("alert('");
            sbScript.Append(errMessage);
            sbScript.Append("');");
            sbScript.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType( ), "change", sbScript.ToString( ));
        }

        /// <summary>
        /// Sets the checklist code from the bill info, then binds, hides checkboxes and fills
        /// objections in that order.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode=this.BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();
            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Only the two date boxes and the name box are locked or unlocked; the article list and
        /// GPF control are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if(readOnly==true)
            {
                this.txtFromDate.ReadOnly=true;
                this.txtToDate.ReadOnly=true;
                this.txtName.ReadOnly=true;
            }
            else
            {
                this.txtFromDate.ReadOnly=false;
                this.txtToDate.ReadOnly=false;
                this.txtName.ReadOnly=false;
            }
        }
        /// <summary>
        /// Looks for an existing record with the same GPF number, suffix and dates. A found row
        /// shows its token number from column 0 and returns false, and no row returns true. Any
        /// exception is shown in ErrorLabel1 and also ends in false, through the return after the
        /// finally block.
        /// </summary>
        private bool Validateform()
        {
            SqlDataReader dr=null;
            try
            {
                dr=bz.GetMiscDetails(GPFNumber1.GpfNo,GPFNumber1.GpfSuffix,txtFromDate.Text,txtToDate.Text);
           		if(dr.Read())
				{
					this.ErrorAlert("Record Already Exist");
					lblMessage.Text = "Previous Token number is"+ dr.GetString(0).ToString();
					return false;
				}
				else
				{
						return true;
				}
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
            finally
            {
                if(dr!=null)dr.Dispose();
            }
			return false;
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

        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// The three text boxes are joined into one string for PreventSqlInjection, and a false
        /// result stops before any save. The caption then picks save, update or pass, ignoring
        /// case, and exceptions from those calls land in ErrorLabel1.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            this.lblMessage.Text=null;
            if(ObjSec.PreventSqlInjection(txtFromDate.Text + txtToDate.Text  + txtName.Text)==false)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText="Enter valid Input";
                return;
            }
            try
            {
                if(this.btnSave.Text.ToUpper()=="SAVE")
                {
                    this.SaveRecord();    
                }
                else if (this.btnSave.Text.ToUpper()=="UPDATE")
                {
                    this.UpdateRecord();
                }
                else if (this.btnSave.Text.ToUpper()=="PASS")
                {

                    this.PassBill();
                }
            }
            catch(Exception ex)
            {
                    this.ErrorLabel1.Visible=true;
                    this.ErrorLabel1.ErrorText=ex.Message;
            }
        }

        /// <summary>
        /// Used by the read, insert, update and duplicate-check methods above; field initializers
        /// run when the page object is created, before any of them is called.
        /// </summary>
        AuditBZ bz = new AuditBZ();
    }
}
