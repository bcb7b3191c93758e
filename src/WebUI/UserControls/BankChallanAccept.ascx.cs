/*
 * Shows one challan's details in a panel and records the bank's acceptance of it. The hosting page
 * calls Load_ChallanAccept, which fills the read-only labels from CounterBZ and pre-fills the
 * transaction date. btnAccept_Click then reads the challan number back from its label and sends it
 * to CounterBZ with the reformatted date and the chosen payment mode. Errors are shown in
 * ErrorLabel1, and success is shown as a browser alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.UserControls
{
    public class BankChallanAccept : System.Web.UI.UserControl
    {
        protected Panel pnlBankChallan;
        protected Label clblChallanNo;
        protected Label clblDOCode;
        protected Label clblRemittername;
        protected Label clbldpcode;
        protected Label clblAmount;
        protected Label clbldate;
        protected Label clblRemarks;
        protected RadioButtonList radPaymentMode;
        protected TextBox txtTransDate;
        protected RequiredFieldValidator rfvTranDate;
        protected RegularExpressionValidator revTranDate;
        protected Button btnAccept;
        protected Button btnClear;
        protected ErrorLabel ErrorLabel1;

        CounterBZ objbank = new CounterBZ();
        bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Public entry point for the hosting page: it makes the panel visible and then fills it
        /// for the given challan.
        /// </summary>
        public void Load_ChallanAccept(String ChallanNo, String Date)
        {
            pnlBankChallan.Visible = true;
            ChallanDetails(ChallanNo, Date);
        }
        /// <summary>
        /// Resets the error state and re-enables Accept first, so a challan loaded after an earlier
        /// acceptance can be accepted again.
        /// </summary>
        private void ChallanDetails(String ChallanNo, String Date)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                ErrorLabel1.Visible = false;
                btnAccept.Enabled = true;
                DataTable dtchallan = objbank.GetChallanDetailsforBank(ChallanNo);
                if (dtchallan.Rows.Count > 0)
                {
                    // Result columns are read by position, so the labels depend on the column
                    // order returned by GetChallanDetailsforBank.
                    clblChallanNo.Text = dtchallan.Rows[0][0].ToString();
                    clblDOCode.Text = dtchallan.Rows[0][1].ToString();
                    clblRemittername.Text = dtchallan.Rows[0][2].ToString();
                    clbldpcode.Text = dtchallan.Rows[0][3].ToString();
                    // Right-aligns the amount in 12 characters with group separators, e.g. 1500000
                    // becomes "   1,500,000". A DBNull amount makes Convert.ToInt64 throw, and the
                    // catch below reports it.
                    clblAmount.Text = string.Format("{0,12:#,###}", Convert.ToInt64(dtchallan.Rows[0][4]));
                    clbldate.Text = dtchallan.Rows[0][8].ToString();
                    clblRemarks.Text = dtchallan.Rows[0][6].ToString();
                    txtTransDate.Text = Date;
                    pnlBankChallan.Visible = true;
                }
                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Invalid Challan Number...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void btnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                // The challan number comes from the label filled by ChallanDetails, so Accept only
                // acts on a challan that was loaded first.
                if (clblChallanNo.Text.Trim() != "")
                {
                    objbank.ChallanAcceptAtCreation(clblChallanNo.Text, FormateGivenDate(txtTransDate.Text), radPaymentMode.SelectedItem.Value);
                    ShowAlert("Challan Accepted Successfully...");
                    // Disabling Accept after success stops the same challan from being submitted
                    // again from this view.
                    btnAccept.Enabled = false;
                }
                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Invalid Challan Number...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;                
            }
        }
        /// <summary>
        /// Swaps the first two parts of a 10-character date: "25/12/2023" becomes "12/25/2023".
        /// Shorter non-empty input makes Substring throw, and the caller's catch reports it.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }
        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL issues a fresh GET, which discards the loaded challan
            // and all view state.
            Response.Redirect(Request.RawUrl);
        }
        private void ShowAlert(string errMessage)
        {
            // Single quotes are replaced so the message cannot close the JavaScript string literal
            // it is embedded in.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // The script is registered under the key "click", so a second alert registered under
            // that key in the same request is dropped.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "click", sb.ToString());
        }
    }
}
