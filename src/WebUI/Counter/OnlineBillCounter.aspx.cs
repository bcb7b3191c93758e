/*
 * Drives the counter screen for online bills: the user picks a token year and enters a token
 * number, and the page loads that token's bill details. Saving validates the DP code and shows a
 * checklist before the bill's status is updated. ibtnTokenGo_Click expands the short token into
 * the full number, fills the form and stores BillType, DOCode and ecs in ViewState, which
 * Page_Load copies back into fields on every request. btnSave_Click1 validates the DP code against
 * the bill type and shows CheckList1. A later button postback with no checklist items selected
 * validates again and calls UpdateStatus.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Text;

namespace bravoDor.WebUI.Counter
{
    public partial class OnlineBillCounter : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
        protected System.Web.UI.WebControls.Label lblTokenNo;
        protected System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
        protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected System.Web.UI.WebControls.DropDownList ddlTokenNo;
        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.TextBox txtBillType;
        protected System.Web.UI.WebControls.Label lblDOCode;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.DropDownList ddlDPcode11Dig;
        protected System.Web.UI.WebControls.DropDownList ddlDPcode4Dig;
        protected System.Web.UI.WebControls.Label lblDPDescription;
        protected System.Web.UI.WebControls.Label lblAmount;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.Label ECSAmount;
        protected System.Web.UI.WebControls.Label lblECSAmount;
        protected System.Web.UI.WebControls.Label lblNSD;
        protected System.Web.UI.WebControls.Label lblNSDAmount;
        protected System.Web.UI.WebControls.Label lblPTax;
        protected System.Web.UI.WebControls.Label lblPTaxAmount;
        protected System.Web.UI.WebControls.HyperLink lnkEmployeeDetails;
        protected System.Web.UI.WebControls.Label NOOfEmployee;
        protected System.Web.UI.WebControls.Label lblNOOfEmployee;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblmsg;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Data.DataTable dtsyschecklist;
        /// <summary>
        /// BillType, DOCode and ecs are set in ibtnTokenGo_Click and survive postbacks only through
        /// the ViewState copies restored at the top of Page_Load.
        /// </summary>
        private string BillType;
        private string DOCode;
        private string ecs;
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        private bravoDor.BusinessRules.CheckListBZ check = new bravoDor.BusinessRules.CheckListBZ();
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        private bravoDor.BusinessRules.CounterBZ counter = new bravoDor.BusinessRules.CounterBZ();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // These are restored before any postback event handler runs, because a new page object
            // is created for every request and its fields start out null.
            BillType = (string)ViewState["BillType"];
            DOCode = (string)ViewState["DOCode"];
            ecs = (string)ViewState["ecs"];
            // Order matters: the year list must be bound before GetTokenYearStocode selects an
            // item in it.
            if (!this.Page.IsPostBack)
            {
                BindFinancialYear();
                GetTokenYearStocode();
                GetOnlineTokenNo(ddlTokenNo, "--Select--");
                CheckList1.Visible = false;
            }
            // postEventSourceID names the __EVENTTARGET form field, which holds an empty string
            // when a plain submit button caused the postback. This branch therefore runs on a
            // button click while the checklist is showing. CheckList1 keeps its visibility across
            // postbacks once btnSave_Click1 has shown it.
            if (CheckList1.Visible == true && Request.Form[postEventSourceID] == "")
            {
                string Status;
                Status = CheckList1.GetItemSelections4Continue();
                // Bill should be created properly if there are no checks/queries for the bill and when the OK button is clicked
                if (Status.Length < 1)
                {
                    if (ValidateForm() == true)
                    {
                        // By this point txtTokenNo holds the full number that GetFullTokenNo wrote
                        // back when the token was loaded.
                        UpdateStatus(txtTokenNo.Text);
                    }
                }
            }
        }

        #region Online Bill Creaton
        //Binding financial year
        private void BindFinancialYear()
        {
            // The placeholder has an empty value and is inserted after DataBind, because binding
            // replaces the list's items.
            ListItem yearItem = new ListItem("--Tokenyear--", "");
            SqlDataReader rdr = common.GetAllYear();
            CboTokenYear.DataSource = rdr;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            rdr.Close();
            CboTokenYear.Items.Insert(0, yearItem);
        }

        // This function is to Populate the Year and the Stocode
        private void GetTokenYearStocode()
        {
            SqlDataReader sdr = null;

            // The first column of the first row is taken as the current year and selected in
            // CboTokenYear. FindByValue returns null when that year is not in the list, and the
            // Selected assignment then throws. With no row, the list keeps its placeholder.
            sdr = common.GetChallanFirstPart(Session["TOCode"].ToString());
            if (sdr.Read())
            {
                string yearVal = sdr.GetValue(0).ToString();
                string stockistCode = sdr.GetValue(1).ToString();
                CboTokenYear.Items.FindByValue(yearVal.ToString()).Selected = true;
            }
            sdr.Close();

        }
        public void GetOnlineTokenNo(DropDownList ddlList, string StartingText)
        {
            SqlDataReader sdr = null;
            try
            {
                ListItem listItem = new ListItem("--Select--", "");

                sdr = counter.GetOnlineTokenNo();
                ddlTokenNo.DataSource = sdr;
                ddlTokenNo.DataValueField = "TokenNo";
                ddlTokenNo.DataTextField = "TokenNo";

                ddlTokenNo.DataBind();
                // Insert(0, string) creates an item whose value equals its text, so setting
                // SelectedItem.Value afterwards gives the placeholder the value -1.
                ddlList.Items.Insert(0, StartingText);
                ddlList.Items[0].Selected = true;

                ddlList.SelectedItem.Value = "-1";
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if (sdr != null)
                {
                    // The reader is disposed in the finally, so it is released even when binding
                    // throws.
                    sdr.Dispose();
                }
            }

        }

        /// <summary>
        /// Returns true only when CounterBZ finds a description for the upper-cased DP code; that
        /// description goes to lblDPDescription and focus moves to the amount. A null or empty
        /// result, or an exception, returns false, with the reason shown in lblMessage or
        /// ErrorLabel1.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string strResult = null;

                string strDpCode = (txtDPCode.Text).ToUpper();

                strResult = counter.GetDPCode(strDpCode);

                if (strResult == null || strResult == "")
                {
                    lblMessage.Text = "DP Code " + txtDPCode.Text + " is not valid.";
                    txtDPCode.Focus();
                    return false;
                }
                else if (strResult != null)
                {
                    lblDPDescription.Text = strResult;
                    lblMessage.Text = "";
                    txtAmount.Focus();
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            return false;
        }

        public void UpdateStatus(string TokenNo)
        {
            // TokenNo must be numeric and within Int64 range, or Convert.ToInt64 throws to the
            // caller. Success is shown in lblMessage1 and failure in lblMessage.
            bool IsAdded = counter.UpdateStatusInCounter(Convert.ToInt64(TokenNo));
            if (IsAdded == true)
            {
                lblMessage1.Text = "Status Updated Successfully";
            }
            else
            {
                lblMessage.Text = "Updation Failed";
            }
        }

        /// <summary>
        /// The checks run in order, and the first failure sets lblMessage and returns false. The DP
        /// code must exist; head code 013 is accepted only for bill type 60000; and doRefp2Check
        /// must allow the pair formed from the bill type's marker and the head code. The head code
        /// is the three characters at positions 11 to 13 of the DP code, so a shorter code throws
        /// and lands in the catch, which also returns false.
        /// </summary>
        private bool ValidateForm()
        {
            try
            {

                // Both query session values are cleared at the start of each validation, even when
                // it later fails.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";

                if (CheckDPCode() == false)
                {
                    return false;
                }

                string var = txtDPCode.Text.Substring(11, 3);

                string refp2 = null;
                string userBillType = txtBillType.Text;
                string dpcodedetail = (txtDPCode.Text).Substring(11, 3);
                // Convert.ToInt64 turns a null BillType (no token loaded yet) into 0, which is not
                // 60000.
                long billTypenew = Convert.ToInt64(BillType);
                if (billTypenew != 60000 && dpcodedetail == "013")
                {
                    lblMessage.Text = userBillType + " not allowed with Detailed Head code " + var;
                    return false;
                }

                string dpCode = txtDPCode.Text.Substring(11, 3);
                // refp2 is the single character after the first '['. For a description such as
                // "Pay [2]" it is "2"; with no bracket, IndexOf gives -1 and the first character
                // is used.
                refp2 = userBillType.Substring(userBillType.IndexOf("[") + 1, 1);
                bool allowed = counter.doRefp2Check(refp2, dpCode);
                if (allowed == false)
                {
                    lblMessage.Text = userBillType + " not allowed with Detailed Head code " + dpCode;
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return false;
            }

        }
        /// <summary>
        /// Fills the 11-character DP code list for the current DOCode, BillType and treasury.
        /// DataBind replaces any earlier items, and no placeholder is added.
        /// </summary>
        private void PopulateDPCode()
        {
            SqlDataReader sdr = null;
            ListItem listItem = new ListItem("--Select--", "");

            try
            {
                sdr = counter.GetDOCode_DPCodeOL(DOCode, BillType, Session["TOCode"].ToString());
                ddlDPcode11Dig.DataSource = sdr;
                ddlDPcode11Dig.DataValueField = "dpcode";
                ddlDPcode11Dig.DataTextField = "dpcode";
                ddlDPcode11Dig.DataBind();

            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if (sdr != null)
                {
                    sdr.Dispose();
                }
            }
        }
        /// <summary>
        /// Fills the 4-character sub-code list from the DP code in txtDPCode, so it has to run
        /// after that box has been set for the loaded token.
        /// </summary>
        private void PopulateSubDPCode()
        {
            SqlDataReader sdr = null;

            try
            {
                sdr = counter.GetSubDPCodeOL(BillType, DOCode, txtDPCode.Text, Session["TOCode"].ToString());
                ddlDPcode4Dig.DataSource = sdr;
                ddlDPcode4Dig.DataValueField = "dpcode";
                ddlDPcode4Dig.DataTextField = "dpcode";
                ddlDPcode4Dig.DataBind();
              
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if (sdr != null)
                {
                    sdr.Dispose();
                }
            }
        }

        /// <summary>
        /// Shows errMessage in a browser alert. Single quotes become double quotes, so a quote in
        /// the text does not end the JavaScript string literal. The script is registered under the
        /// key "change" for this page type, and a second registration with the same key in one
        /// request is ignored, so only the first alert appears.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
   
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");      
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());

        }
        protected void ddlTokenNo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prepares the save: an ecs value of 1 or 2 sets Session["ecs"] to E, the budget flag is
        /// reset to 0, and a zero amount only raises a warning without stopping the save. When the
        /// selected sub-code text is not the placeholder and ValidateForm passes, CheckList1 is
        /// bound for this bill type and shown. The status change itself happens on the next button
        /// postback, handled in Page_Load.
        /// </summary>
        protected void btnSave_Click1(object sender, System.EventArgs e)
        {
            try
            {
                lblMessage.Text = null;
                if (ecs == "1" || ecs == "2")
                {
                    Session["ecs"] = "E";
                }
                Session["budgetflag"] = "0";
                dtsyschecklist = check.GetSystemCheckList("99", "S");
                // Only the exact text "0" counts as a nil bill; "0.00" or an empty box does not
                // raise the warning.
                if (txtAmount.Text.Trim() == "0")
                {
                    ErrorAlert("Please check the Bill Amount(Nil Bill)? ");
                }
                if (ddlDPcode4Dig.SelectedItem.Text != "--Select--")
                {
                    if (ValidateForm() == true)
                    {
                        CheckList1.ListCode = BillType;
                        CheckList1.Visible = true;
                        Session["billamt"] = this.txtAmount.Text;
                        CheckList1.BindDataGrid();
                        CheckList1.ToHideCheckBox();
                    }
                }
                else
                {
                    ErrorAlert("Please Select Serial Number / SubDpCode");
                }
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        // This function is to Check the Token Number / Format the Token Number
        private long GetFullTokenNo()
        {
            SqlDataReader sdr = null;
            string tokenNo = null;

            try
            {

                tokenNo = txtTokenNo.Text;

                // Any text whose length is not 15 is treated as a short number: it is left-padded
                // to 7 digits and prefixed with the selected token year and the treasury code.
                // Example: "123" becomes "0000123", so with year value Y and treasury code T the
                // token is Y + T + "0000123". PadLeft leaves text of 7 or more characters
                // unchanged, and such text is still prefixed.
                if (tokenNo.Length != 15)
                {
                    string TreasuryCode = (Session["TOCode"]).ToString();
                    tokenNo = tokenNo.PadLeft(7, '0');
                    tokenNo = (CboTokenYear.SelectedItem.Value).ToString() + (Session["TOCode"]).ToString() + tokenNo;
                    // The expanded number is written to two session keys and back into txtTokenNo,
                    // which ibtnTokenGo_Click and UpdateStatus then read.
                    Session["TokenNo"] = tokenNo.ToString();
                    Session["NewTokenNo"] = tokenNo.ToString();
                    txtTokenNo.Text = tokenNo.ToString();
                }

                if (sdr != null)
                {
                    sdr.Dispose();
                }
                // Non-numeric or overlong text makes Convert.ToInt64 throw; the catch then shows
                // the message and returns 0.
                return Convert.ToInt64(tokenNo);
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
                return 0;
            }
            finally
            {
                if (sdr != null)
                {
                    sdr.Dispose();
                }
            }

        }

        /// <summary>
        /// Loads a token. It expands the typed number, fetches the token's row and, when a row
        /// exists, fills the form, ViewState and session; with no row it only raises an alert. The
        /// details are fetched by parsing txtTokenNo.Text, which GetFullTokenNo has just rewritten.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                long TokenNo = GetFullTokenNo();
                DataTable dt = counter.GetOnlineTokenDetails(Convert.ToInt64(txtTokenNo.Text));
                if (dt.Rows.Count >= 1)
                {
                    BillType = dt.Rows[0]["BillType"].ToString();
                    string BillTypeDesc = dt.Rows[0]["BillDesc"].ToString();
                    string dpCode = dt.Rows[0]["DPCode"].ToString();
                    DOCode = dt.Rows[0]["DOCode"].ToString();
                    string DODesc = dt.Rows[0]["DODesc"].ToString();
                    string DPDesc = dt.Rows[0]["DPDesc"].ToString();
                    ecs = dt.Rows[0]["ecs"].ToString();
                    // These are saved to ViewState so that Page_Load can restore them on the save
                    // postback.
                    ViewState["BillType"] = BillType;
                    ViewState["DOCode"] = DOCode;
                    ViewState["ecs"] = ecs;
                    txtDOCode.Text = DOCode + "-" + DODesc;


                    txtBillType.Text = BillTypeDesc;
                    txtDPCode.Text = dpCode;
                    // Both lists are bound before any item is selected, and the sub-code list
                    // needs the txtDPCode value set just above.
                    PopulateDPCode();
                    PopulateSubDPCode();
                    // The stored DP code is split into its first 11 characters, looked up in the
                    // 11-character list, and the 4 that follow, looked up in the sub-code list. A
                    // code shorter than 15 characters throws here.
                    string dpcode11Dig = dpCode.Substring(0, 11);
                    string dpcode4Dig = dpCode.Substring(11, 4);
                    ListItem ddlList1 = ddlDPcode11Dig.Items.FindByValue(dpcode11Dig);

                    ddlDPcode11Dig.SelectedIndex = ddlDPcode11Dig.Items.IndexOf(ddlList1);

                    ListItem ddlList2 = ddlDPcode4Dig.Items.FindByValue(dpcode4Dig);

                    ddlDPcode4Dig.SelectedIndex = ddlDPcode4Dig.Items.IndexOf(ddlList2);
                    txtAmount.Text = dt.Rows[0]["BillNet"].ToString();
                    lblNSDAmount.Text = dt.Rows[0]["NSDeduction"].ToString();
                    lblPTaxAmount.Text = dt.Rows[0]["PTax"].ToString();
                    lblECSAmount.Text = dt.Rows[0]["ECSNet"].ToString();
                    lblNOOfEmployee.Text = dt.Rows[0]["NOEmployee"].ToString();
                    Session["BillFrom"] = dt.Rows[0]["BillFrom"].ToString();
                    DataSet ds;
                    // The token's employee DataSet is kept in session under EmployeeDetails, and
                    // the link to the details page is shown.
                    ds = counter.GetEmployeeDetails(Convert.ToInt64(txtTokenNo.Text));
                    Session["EmployeeDetails"] = ds;
                    lnkEmployeeDetails.Visible = true;
                }
                else
                {
                    ErrorAlert("Please Check the Token Number");
                }
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }
        #endregion

    }
}
