/*
 * Handles a bill page whose single button acts by its caption: save or update the sanction
 * details, pass the bill, or show the checklist. Save and update send the token number from
 * BillInfo1, the sanction order text and date, the two BillInfo1 sub selections, the user and
 * three amounts to VenusBZ. Both then report with an alert and a label and show the checklist.
 * Passing checks objections at the last audit level, passes the bill through CommonBZ and, on
 * success, clears the session token and redirects to the audit start page.
 */
namespace bravoDor.WebUI.audit
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
    using System.Text;

    public partial class GrantIR : System.Web.UI.Page
    {
        const string LoanNatureID = "G";
        VenusBZ venus = new VenusBZ();
        CommonBZ common = new CommonBZ();

        AppGlobal.APP_MODE appMode;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }

        protected void btnsave_Click(object sender, EventArgs e)
        {
            // Captions are compared in uppercase, so the button's letter case does not matter; a
            // caption matching none of the four does nothing.
            string btnCaption = this.btnsave.Text.ToUpper();
            double billAmt = this.BillInfo1.billAmount;

            string strcheck = string.Empty;
            
            try
            {
                if (btnCaption == "Save".ToUpper())
                {
                    SaveBill();
                }
                else if (btnCaption == "Update".ToUpper())
                {
                    UpdateBill();
                }
                else if (btnCaption == "Pass".ToUpper())
                {
                    PassBill();
                }
                else if (btnCaption == "Show Checklist".ToUpper())
                {
                    DisplayCheckList();
                }

            }

            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        private void SaveBill()
        {
            try
            {
                bool retvalue = false;
                // Amount boxes go through Convert.ToInt64, so an empty or non-numeric amount
                // throws and is shown in ErrorLabel1 by the catch below; a false return is
                // reported as an already sanctioned loan.
                retvalue = venus.GrantIRIns(Convert.ToInt64(BillInfo1.TokenNo),
                                            txtSO.Text,
                                            txtDate.Text,
                                            BillInfo1.BillSub1SelectedValue,
                                            BillInfo1.BillSub2SelectedValue,
                                            Convert.ToInt16(Session["userTypeid"]),
                                            Session["userid"].ToString(),
                                            Convert.ToInt64(txtAmt.Text),
                                            Convert.ToInt64(txtDrawAmt.Text),
                                            Convert.ToInt64(txtbalance.Text));
                if (retvalue == false)
                {
                    ErrorAlert("Loan Already Sanctioned");
                    lblMessage.Text = "Loan Already Sanctioned";
                    return;
                }
                else
                {
                    ErrorAlert("Data saved");
                    lblMessage1.Text = "Data saved";
                    DisplayCheckList();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        private void UpdateBill()
        {
            try
            {
                bool retvalue = false;
                // Same arguments as the insert; a false return is reported as a failed update, and
                // the checklist is not shown.
                retvalue = venus.GrantIRUpt(Convert.ToInt64(BillInfo1.TokenNo),
                                            txtSO.Text,
                                            txtDate.Text,
                                            BillInfo1.BillSub1SelectedValue,
                                            BillInfo1.BillSub2SelectedValue,
                                            Convert.ToInt16(Session["userTypeid"]),
                                            Session["userid"].ToString(),
                                            Convert.ToInt64(txtAmt.Text),
                                            Convert.ToInt64(txtDrawAmt.Text),
                                            Convert.ToInt64(txtbalance.Text));
                if (retvalue == false)
                {
                    ErrorAlert("Updation failed.");
                    lblMessage.Text = "Updation failed.";
                    return;
                }
                else
                {
                    ErrorAlert("Data Updated.");
                    lblMessage1.Text = "Data Updated.";
                    DisplayCheckList();
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void PassBill()
        {
            // The last audit level is the session's gAuditLevel plus one; with gAuditLevel 2, only
            // user type 3 gets the objection check and the objection move below.
            Int32 usertype = Convert.ToInt32(Session["userTypeid"]); Int32 AuditLastlevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (usertype == AuditLastlevel)
            {
                // A true result from the objection check stops the pass before DoBillPass is
                // called.
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, usertype))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }

            }
            Boolean retValue = false;
            CommonBZ myPass = new CommonBZ();
            retValue = myPass.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (retValue)
            {
                ErrorAlert("Bill passed");
                // Objections are moved only after a successful pass at the last level; the token
                // is cleared and the mode reset before the redirect, so the session no longer
                // points at this bill when AuditDefault loads.
                if (usertype == AuditLastlevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                // A false result from DoBillPass is reported as a missing pass order.
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }
        /// <summary>
        /// Shows the message in a browser alert. Single quotes become double quotes so the text
        /// cannot end the JavaScript string early. The script is registered under the key change
        /// for this page type, so only the first alert registered in a request is emitted.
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
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", sbScript.ToString());
        }
        private void DoFormInit()
        {
            // Get the mode and display it
            Object oMode = Session["appmode"];
            if (oMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");

            }
            else
            {
                appMode = (AppGlobal.APP_MODE)oMode;
            }
        }

        /// <summary>
        /// Points the checklist control at the bill type code from BillInfo1, binds it, hides its
        /// check boxes and fills the bill objections; a successful save or update, and the Show
        /// Checklist caption, all end here.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }
    }
}
