/*
 * Looks up a cheque by number and year within the session's TOCode and revalidates one of its
 * tokens, with a reason. btnViewDetails_Click loads the matching rows into dt, binds their token
 * numbers to drpTokenNo and fills payee, DO code, total amount and cheque date.
 * btnChequeRevalidate_Click sends the chosen token, the cheque number, the session's userid and
 * TOCode and the reason to ChequeRevalidation. dt lasts one request only, so the total must be
 * computed during the lookup.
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
using bravoDor.SystemFrameworks;




namespace bravoDor.WebUI.Cheque
{
    public partial class ChequeRevalidation : System.Web.UI.Page
    {
        ChequeBZ cheque = new ChequeBZ();
        Security sec = new Security();
        /// <summary>
        /// Per-request table; GetSumChequeAmount totals the rows of the current lookup.
        /// </summary>
        DataTable dt;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnViewDetails_Click(object sender, EventArgs e)
        {
            // Unlike the realisation page, this check covers txtReason and has no date box. All
            // six texts are joined, so one failing field rejects the whole request without naming
            // it.
            if (!sec.PreventSqlInjection(txtChequeAmount.Text + txtChequeDate.Text +  txtChequeNo.Text + txtDOCode.Text + txtReason.Text + txtToWhom.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (txtChequeNo.Text.Trim() != "" & !(drpChequeYear.SelectedIndex == -1))
            {
                lblMessage.Text = "";
                dt = new DataTable();
                SqlDataReader dr = null;
                // The year's selected value must parse as a 16-bit integer, and every row the
                // reader returns goes into dt.
                dr = cheque.GetChequeDetailsForRevalidation(txtChequeNo.Text.Trim(), Convert.ToInt16(drpChequeYear.SelectedValue), Session["TOCode"].ToString());
                dt.Load(dr);
                if (dt.Rows.Count > 0)
                {
                    drpTokenNo.SelectedIndex = -1;
                    drpTokenNo.DataSource = dt;
                    drpTokenNo.DataTextField = "TokenNo";
                    drpTokenNo.DataValueField = "TokenNo";
                    drpTokenNo.DataBind();
                    // Payee, DO code and cheque date come from the first row, while every row adds
                    // one token number to the list.
                    txtToWhom.Text = dt.Rows[0]["ToWhom"].ToString();
                    txtDOCode.Text = dt.Rows[0]["DOCode"].ToString();
                    // The total over all rows is shown: rows of 1500 and 250.5 give 1750.5.
                    txtChequeAmount.Text = GetSumChequeAmount();
                    txtChequeDate.Text = Convert.ToDateTime(dt.Rows[0]["ChequeDate"]).ToString("dd-MMM-yyyy");
                    pnlChequeDetails.Visible = true;
                    lblMessage.Text = "";
                }
                else
                {
                    pnlChequeDetails.Visible = false;
                    lblMessage.Text = "Cheque Not Found";
                }

            }
            else
            {
                lblMessage.Text = "Please Enter All Fields";
            }
        }
        /// <summary>
        /// Sums ChequeAmount over the rows of dt as a double. Any exception ends the sum early,
        /// returning what was added so far, or "0" when dt holds no rows or was never loaded in
        /// this request.
        /// </summary>
        string GetSumChequeAmount()
        {
            double amt=0.0;
            try
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        amt = amt + Convert.ToDouble(dt.Rows[i]["ChequeAmount"]);
                    }
                }  
            }
            catch {  }
            return amt.ToString();
        }

        protected void btnChequeRevalidate_Click(object sender, EventArgs e)
        {
             if (!sec.PreventSqlInjection(txtChequeAmount.Text + txtChequeDate.Text  + txtChequeNo.Text + txtDOCode.Text + txtReason.Text + txtToWhom.Text))
             {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
             // Any value other than "1" in the hidden field makes the click do nothing and show no
             // message.
             if (hdfConfirm.Value == "1")
             {
                 // Only a token selection is required here; an empty reason still goes through.
                 if (drpTokenNo.SelectedIndex != -1 )
                 {
                         // Passes the fixed value 12 as the third argument; a positive result
                         // counts as success.
                         int res = cheque.ChequeRevalidation(Convert.ToInt64(drpTokenNo.SelectedValue), txtChequeNo.Text.Trim(),12 ,Session["userid"].ToString(), Session["TOCode"].ToString(), txtReason.Text.Trim());
                         if (res > 0)
                         {
                             // Success empties the detail boxes, the reason and the token list and
                             // hides the panel, and the alert script is written ahead of the page
                             // markup.
                             Clear();
                             Response.Write("<script language='javascript'>alert('" + "Cheque Revalidated Successfully." + "');</script>");
                             pnlChequeDetails.Visible = false;
                         }
                         else
                         {
                             Response.Write("<script language='javascript'>alert('" + "Error in Cheque Revalidation" + "');</script>");
                             lblMessage.Text = "Error in Cheque Revalidation";
                         }
                     
                 }
                 else
                 {
                     lblMessage.Text = "Token Number is wrong";
                 }
             }
        }
        /// <summary>
        /// txtChequeNo and the year are left as they are.
        /// </summary>
        void Clear()
        {
            drpTokenNo.Items.Clear();
            txtChequeAmount.Text = "";
            txtChequeDate.Text = "";
            txtToWhom.Text = "";
            txtDOCode.Text = "";
            txtReason.Text ="";
       }

     
 
        protected void drpTokenNo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
