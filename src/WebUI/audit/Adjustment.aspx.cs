/*
 * Records, edits or passes an adjustment entry for the bill whose token is in session, and the
 * save button's caption picks which of the three happens. Page_Load reads the session mode through
 * DoFormInit on every request. On first load in update or passing mode, SetSaveButtonCaption sets
 * the caption, fills the form from AdjustmentGet and locks or unlocks the inputs. On click,
 * btnSave_Click first requires the credit DP code to be found for the bill's DO code and the
 * session TO code, then hands off to SaveRecord, UpdateRecord or PassBill according to the
 * caption. A successful pass clears the session token, resets the mode and redirects to
 * AuditDefault.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using System.Text;

namespace bravoDor.WebUI.audit
{
    public partial class Adjustment : System.Web.UI.Page
    {
        CommonBZ common = new CommonBZ();
        AuditBZ bz = new AuditBZ();
        bravoDor.SystemFrameworks.Security ObjSec = new bravoDor.SystemFrameworks.Security();
        /// <summary>
        /// Record type code, passed as the last argument of AdjustmentIns only; AdjustmentUpt takes
        /// no type.
        /// </summary>
        private const string TYPE = "A";

        /// <summary>
        /// Not kept in view state; DoFormInit reloads it from Session["appmode"] on every request
        /// before anything reads it.
        /// </summary>
        AppGlobal.APP_MODE appMode;

        #region WebPage Events

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {   
                // Runs on postbacks too, so a session that has lost "appmode" is sent to the login
                // page on any request.
                DoFormInit();
                ErrorLabel1.Visible = false;
                // BILL_UPDATE and BILL_PASSING modes reach SetSaveButtonCaption on the first load only.
                if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
                    SetSaveButtonCaption();
                if (!Page.IsPostBack)
                    DisableEnable();
                // Reset to today's date as dd/MM/yyyy on every request, and Page_Load runs before
                // the click handlers, so PassBill always formats today's date rather than one
                // typed into the box.
                txtPasseddate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each item gets the same string as its text and its value, so the values are "Yes" and
        /// "No".
        /// </summary>
        public void BindYesNo()
        {
            YesNo1.Items.Add("Yes");
            YesNo1.Items.Add("No");
        }

        private void DoFormInit()
        {
            object sessionAppMode = Session["appmode"];
            if (sessionAppMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)sessionAppMode;
        }

        /// <summary>
        /// Button.Text is held in view state, so the caption set here on first load survives
        /// postbacks and is what btnSave_Click later compares to pick the action.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                switch (appMode)
                {
                    case AppGlobal.APP_MODE.BILL_PROCESS:
                        btnSave.Text = "Save";
                        MakeControlsReadOnly(false);
                        break;
                    case AppGlobal.APP_MODE.BILL_UPDATE:
                        btnSave.Text = "Update";
                        pnlPassedDate.Visible = true;
                        // The form is filled before MakeControlsReadOnly runs, so the lock state
                        // set on the next line is the one that holds.
                        PopulateForm4Adjustment();
                        MakeControlsReadOnly(false);
                        break;
                    case AppGlobal.APP_MODE.BILL_PASSING:
                        btnSave.Text = "Pass";
                        pnlPassedDate.Visible = true;
                        PopulateForm4Adjustment();
                        MakeControlsReadOnly(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Fills the inputs from the first row of AdjustmentGet for Session["tokenno"], mapping
        /// columns 1 to 5 to the Yes/No choice, credit DP code, previous token, its date and the
        /// amount; a NULL column becomes an empty box.
        /// </summary>
        private void PopulateForm4Adjustment()
        {
            SqlDataReader dr = null;
            try
            {
                // Session["tokenno"] is stored by AuditDefault when it loads a bill;
                // Convert.ToInt64 turns a missing value into 0.
                dr = bz.AdjustmentGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    string val = dr.IsDBNull(1) ? "" : dr.GetString(1).ToString();
                    if (val == "Y")
                    {
                        // FindByValue returns null when no item has this value, IndexOf then gives
                        // -1, and SelectedIndex = -1 clears the selection; a stored "Y" is
                        // selected only if an item's value is exactly "Y".
                        ListItem listItem = YesNo1.Items.FindByValue(val);
                        int index = YesNo1.Items.IndexOf(listItem);
                        YesNo1.SelectedIndex = index;
                    }
                    else
                    {
                        ListItem listItem = YesNo1.Items.FindByValue(val);
                        int index = YesNo1.Items.IndexOf(listItem);
                        YesNo1.SelectedIndex = index;
                    }
                    txtCreditDPCode.Text = dr.IsDBNull(2) ? "" : dr.GetString(2).ToString();
                    txtPrev_TokenNo.Text = dr.IsDBNull(3) ? "" : dr.GetString(3).ToString();
                    txtPrev_Tokendt.Text = dr.IsDBNull(4) ? "" : dr.GetString(4).ToString();
                    // Read with GetValue and then ToString, so the amount column is not assumed to
                    // be a string.
                    txtAmount.Text = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
                    // In BILL_UPDATE mode the MakeControlsReadOnly(false) call that follows makes
                    // this box editable again; in BILL_PASSING it stays read-only.
                    txtPrev_TokenNo.ReadOnly = true;   
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// Inserts only after Validateform passes; the Yes/No choice is sent as the first letter of
        /// its text, so "Yes" becomes "Y" and "No" becomes "N".
        /// </summary>
        public void SaveRecord()
        {
            if (Validateform())
            {
                // Convert.ToInt64(txtAmount.Text) throws FormatException for text such as "12.50"
                // or an empty box, which reaches the catch in btnSave_Click before any insert.
                if (bz.AdjustmentIns(Convert.ToInt64(BillInfo1.TokenNo),
                    YesNo1.SelectedItem.Text.Substring(0, 1),
                    txtCreditDPCode.Text,
                    txtPrev_TokenNo.Text,
                    txtPrev_Tokendt.Text,
                    Convert.ToInt64(txtAmount.Text),
                    BillInfo1.BillSub1SelectedValue,
                    BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(),TYPE))
                {
                    // On success the check list is rebound for the current bill's type.
                    ErrorAlert("Saved successfully.");
                    DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Saving failed...");
                    lblMessage.Text = "Saving failed...";
                }
            }
        }

        /// <summary>
        /// Sends the same values as SaveRecord except the type code, and does not call Validateform
        /// first.
        /// </summary>
        public void UpdateRecord()
        {           
            if (bz.AdjustmentUpt(Convert.ToInt64(BillInfo1.TokenNo),
                   YesNo1.SelectedItem.Text.Substring(0, 1),
                   txtCreditDPCode.Text,
                   txtPrev_TokenNo.Text,
                   txtPrev_Tokendt.Text,
                   Convert.ToInt64(txtAmount.Text),
                   BillInfo1.BillSub1SelectedValue,
                   BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
            {
                ErrorAlert("Updated successfully.");
                DisplayCheckList();
            }
            else
            {
                ErrorAlert("Updation failed...");
                lblMessage.Text = "Updation failed...";
            }
        }
        #endregion

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Cleared first so only this click's outcome is shown.
            lblMessage.Text = null;
            try
            {
                if (Page.IsValid)
                {
                    bool dpCodeFound;
                    // The reader is disposed right after the first Read, so only whether a
                    // matching row exists matters, and the connection is released before the save
                    // runs.
                    using (SqlDataReader dr = bz.SearchDPCode(txtCreditDPCode.Text, BillInfo1.DOCode.ToString(), Session["TOCode"].ToString()))
                        dpCodeFound = dr.Read();
                    if (dpCodeFound)
                    {
                        try
                        {
                            // Captions are compared case-insensitively; any caption other than
                            // these three leaves the click with no action.
                            if (btnSave.Text.ToUpper() == "SAVE")
                                SaveRecord();
                            else if (btnSave.Text.ToUpper() == "UPDATE")
                                UpdateRecord();
                            else if (btnSave.Text.ToUpper() == "PASS")
                                PassBill();
                        }
                        catch (Exception ex)
                        {
                            ErrorLabel1.Visible = true;
                            ErrorLabel1.ErrorText = ex.Message;
                        }
                    }
                    else
                        lblMessage.Text = "DPCode Not valid";
                }
                else
                {
                    lblMessage.Text = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Requires a credit DP code only when "Yes" is chosen: "Yes" with an empty code box shows
        /// an alert and returns false, while "No" with the same empty box returns true.
        /// </summary>
        private bool Validateform()
        {
           lblMessage.Text = "";           
           if (YesNo1.SelectedItem.Text == "Yes")
           {
               if (txtCreditDPCode.Text == "")
               { 
                   ErrorAlert("Credit DP Code Cannot be blank"); 
                   lblMessage.Text = "Credit DP Code Cannot be blank"; 
                   return false; 
               }
               return true;
           }
           else 
               return true;
         }

        #region # CLEAR FORM #
        /// <summary>
        /// Assigning null to TextBox.Text leaves each box empty.
        /// </summary>
        private void ClearForm()
        {
            txtCreditDPCode.Text = null;
            txtPrev_TokenNo.Text = null;
            txtPrev_Tokendt.Text = null;
            txtAmount.Text = null;
        }
        #endregion

        #region # EVENTS #

        /// <summary>
        /// Revalidates the whole page before calling DisableEnable, so an invalid field anywhere
        /// shows the generic message instead.
        /// </summary>
        protected void YesNo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                this.Page.Validate();
                if (this.Page.IsValid)
                {
                    DisableEnable();
                }
                else
                {
                    lblMessage.Text = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Error: " + ex.Message;
            }
        }
        #endregion

        #region # DISABLE ENABLE #
        private void DisableEnable()
        {
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// true locks the four text boxes and disables the Yes/No list; false undoes exactly those
        /// five settings.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                txtCreditDPCode.ReadOnly = true;
                txtPrev_TokenNo.ReadOnly = true;
                txtPrev_Tokendt.ReadOnly = true;
                txtAmount.ReadOnly = true;
                YesNo1.Enabled = false;
            }
            else
            {
                txtCreditDPCode.ReadOnly = false;
                txtPrev_TokenNo.ReadOnly = false;
                txtPrev_Tokendt.ReadOnly = false;
                txtAmount.ReadOnly = false;
                YesNo1.Enabled = true;
            }
        }

        /// <summary>
        /// ListCode is assigned from the bill's type code before the calls that bind the grid, hide
        /// its check boxes and fill the objections.
        /// </summary>
        private void DisplayCheckList()
        {
            try
            {
                CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
                CheckList1.BindDataGrid();
                CheckList1.ToHideCheckBox();
                CheckList1.FillBillObjections();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal, e.g. "cann't" is sent as cann"t. Every call uses the key "change", and
        /// RegisterStartupScript keeps only the first script registered with a given type and key
        /// in a request, so a second alert in the same request is dropped.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbMsg = new StringBuilder();
            sbMsg.Append("<script language='JavaScript'>\n");
            sbMsg.Append("alert('");
            sbMsg.Append(errMessage);
            sbMsg.Append("');");
            sbMsg.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sbMsg.ToString());
        }
        
        /// <summary>
        /// The user's level comes from Session["userTypeid"] and the bill's final level is
        /// Session["gAuditLevel"] + 1; e.g. gAuditLevel 3 makes level 4 final. Below the final
        /// level DoBillPass decides. At the final level the pass is refused when
        /// CheckLastLevelAuditBillPass reports objections, and otherwise only a nil bill can pass
        /// here.
        /// </summary>
        private void PassBill()
        {
            int _auditlevel = Convert.ToInt32(Session["userTypeid"]);
            int _auditlevel4Bill = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (_auditlevel == _auditlevel4Bill)
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, _auditlevel))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }

            // Stays false in every final-level case except the nil bill pass below, which leads to
            // the pass-order message.
            bool ret = false;
            if (_auditlevel!=_auditlevel4Bill)
                ret = common.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            else
            {
                // Remaining is the bill amount minus the adjustment: a bill of 5000 with an
                // adjustment of 5000 gives 0, which together with type code "150000" allows
                // DoNillBillPass, while an adjustment of 4000 leaves 1000 and no pass.
                Int64 Remaining = Convert.ToInt64(BillInfo1.billAmount);
                Remaining = Remaining - Convert.ToInt64(txtAmount.Text);
                // The passed date is handed over as MM/dd/yyyy through FormateGivenDate.
                if (_auditlevel == _auditlevel4Bill && BillInfo1.BillTypeCode == "150000" && (Remaining.ToString() == "0"))
                    ret = common.DoNillBillPass(BillInfo1.TokenNo, FormateGivenDate(txtPasseddate.Text));
            }
                
            
            if (ret)
            {
                ErrorAlert("Bill passed");
                // Objections are moved only after a final-level pass.
                if (_auditlevel == _auditlevel4Bill)
                    common.MovePassedBillObjections(BillInfo1.TokenNo);

                // With the token cleared and the mode set to BILL_UPDATE, AuditDefault's first
                // load finds no token to reload after the redirect.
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

        #endregion

        #region Events

        /// <summary>
        /// Looks up the previous token exactly as typed, without GetFullTokenNo; non-numeric text
        /// makes Convert.ToInt64 throw, and the message goes to ErrorLabel1.
        /// </summary>
        protected void txtPrev_TokenNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                ErrorLabel1.ErrorText = "";
                this.Page.Validate();
                if (this.Page.IsValid)
                {
                    GetPreviousTokenDetails(Convert.ToInt64(txtPrev_TokenNo.Text));
                }
                else
                {
                    lblMessage.Text = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Uses the first row only: its BillAmount fills the amount and DateCreated is shown as
        /// dd/MM/yyyy. No rows means an alert and an emptied token box.
        /// </summary>
        private void GetPreviousTokenDetails(Int64 m_prevTokenNo)
        {
            try
            {
                DataTable dt = common.GetPreviousTokenDetails(m_prevTokenNo);
                if (dt.Rows.Count > 0)
                {
                    txtAmount.Text = dt.Rows[0]["BillAmount"].ToString();
                    txtPrev_Tokendt.Text = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(dt.Rows[0]["DateCreated"]));
                }
                else
                {
                    ErrorAlert("Token Number Not Exist");
                    txtPrev_TokenNo.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion

        /// <summary>
        /// Swaps day and month by fixed positions: characters 0-1 are the day, 3-4 the month and
        /// 6-9 the year, so dd/MM/yyyy becomes MM/dd/yyyy. Blank input gives "", and non-blank
        /// input shorter than 10 characters throws ArgumentOutOfRangeException.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        /// <summary>
        /// Builds a numeric token by padding the previous token to 7 digits and prefixing the first
        /// column that GetFullTokenNo returns for the session TO code; e.g. "123" with prefix "45"
        /// gives 450000123. With no row the prefix is empty, and any failure shows the error and
        /// returns 0.
        /// </summary>
        private Int64 GetFullTokenNo()
        {
            SqlDataReader dr = null;
            string tokenno = null;
            string to_code = null;
            try
            {
                tokenno = txtPrev_TokenNo.Text;
                dr = common.GetFullTokenNo(Session["TOCode"].ToString());
                if (dr.Read())
                    to_code = dr.IsDBNull(0) ? "" : dr.GetString(0);
                tokenno = tokenno.PadLeft(7, '0');
                tokenno = to_code + tokenno;
                if (dr != null) dr.Dispose();
                return Convert.ToInt64(tokenno);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;

            }
            finally 
            {
                if (dr != null) dr.Dispose();   
            }

        }

    }
}
