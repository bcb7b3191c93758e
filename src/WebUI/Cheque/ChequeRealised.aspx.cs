/*
 * Looks up a cheque by number and year within the session's TOCode and records the date it was
 * realised against one of its tokens. btnViewDetails_Click loads the matching rows into dt, binds
 * their token numbers to drpTokenNo and fills the detail boxes. btnChequeRevalidate_Click parses
 * txtDate and sends the chosen token, the cheque number and TOCode to ChequeRealisedDateUpd. dt is
 * not kept between requests, so GetSumChequeAmount only sees rows loaded earlier in the same
 * request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;




namespace bravoDor.WebUI.Cheque
{
    public partial class ChequeRealised : System.Web.UI.Page
    {
        ChequeBZ cheque = new ChequeBZ();
        Security sec = new Security();
        /// <summary>
        /// Held per request on this page instance; the lookup made in this request is what
        /// GetSumChequeAmount reads.
        /// </summary>
        DataTable dt;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnViewDetails_Click(object sender, EventArgs e)
        {
            // All seven boxes are joined and checked as one string, so a failure does not say
            // which field caused it; the error label is shown and nothing else runs.
            if (!sec.PreventSqlInjection(txtChequeAmount.Text + txtChequeDate.Text + txtChequeDyDate.Text + txtChequeNo.Text + txtDate.Text + txtDOCode.Text + txtToWhom.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Needs a non-blank cheque number and a selected year; otherwise only a prompt is set.
            if (txtChequeNo.Text.Trim() != "" & !(drpChequeYear.SelectedIndex == -1))
            {
                lblMessage.Text = "";
                dt = new DataTable();
                SqlDataReader dr = null;
                // The year's selected value must parse as a 16-bit integer, and dt.Load fills the
                // table with every row the reader returns.
                dr = cheque.GetChequeDetailsForRealisation(txtChequeNo.Text.Trim(), Convert.ToInt16(drpChequeYear.SelectedValue), Session["TOCode"].ToString());
                dt.Load(dr);
                if (dt.Rows.Count > 0)
                {
                    drpTokenNo.SelectedIndex = -1;
                    drpTokenNo.DataSource = dt;
                    drpTokenNo.DataTextField = "TokenNo";
                    drpTokenNo.DataValueField = "TokenNo";
                    drpTokenNo.DataBind();
                    // Payee, DO code and both dates come from the first row only, while every row
                    // adds one token to the list.
                    txtToWhom.Text = dt.Rows[0]["ToWhom"].ToString();
                    txtDOCode.Text = dt.Rows[0]["DOCode"].ToString();
                    // Shows the total over all rows, not the first row's amount, so tokens of 1500
                    // and 250.5 display 1750.5.
                    txtChequeAmount.Text = GetSumChequeAmount();
                    txtChequeDate.Text = Convert.ToDateTime(dt.Rows[0]["ChequeDate"]).ToString("dd-MMM-yyyy");
                    txtChequeDyDate.Text = Convert.ToDateTime(dt.Rows[0]["ChqDyDate"]).ToString("dd-MMM-yyyy");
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
        /// Adds ChequeAmount across every row of dt as a double and returns the total as text. A
        /// conversion failure part way through stops the loop and returns the sum of the rows read
        /// so far. No rows, or dt never loaded in this request, yields "0".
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
             if (!sec.PreventSqlInjection(txtChequeAmount.Text + txtChequeDate.Text + txtChequeDyDate.Text + txtChequeNo.Text + txtDate.Text + txtDOCode.Text + txtToWhom.Text))
             {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
             // Proceeds only when the hidden field holds "1"; any other value makes the click do
             // nothing, with no message.
             if (hdfConfirm.Value == "1")
             {
                 if ((drpTokenNo.SelectedIndex != -1) & txtDate.Text.Trim() != "")
                 {
                     // txtDate is read day first with the dd/MM/yyyy pattern, so 05/03 means day 5
                     // of month 3. Text that does not parse throws a FormatException. The local dt
                     // hides the page's table.
                     System.Globalization.DateTimeFormatInfo d = new System.Globalization.DateTimeFormatInfo();
                     d.ShortDatePattern = "dd/MM/yyyy";
                     DateTime dt = Convert.ToDateTime(txtDate.Text.Trim(), d);
                         int res = cheque.ChequeRealisedDateUpd(Convert.ToInt64(drpTokenNo.SelectedValue), txtChequeNo.Text.Trim(), Session["TOCode"].ToString(), dt);
                         // A positive return count counts as success.
                         if (res > 0)
                         {
                             // On success the detail boxes and the token list are emptied and the
                             // panel hidden; the alert script is written into the response ahead
                             // of the page markup.
                             Clear();
                             Response.Write("<script language='javascript'>alert('" + "Cheque Realised Successfully." + "');</script>");
                             pnlChequeDetails.Visible = false;
                         }
                         else
                         {
                             Response.Write("<script language='javascript'>alert('" + "Error in Cheque Realisation" + "');</script>");
                             lblMessage.Text = "Error in Cheque Realisation";
                         }
                     
                 }
                 else
                 {
                     lblMessage.Text = "Please fill all Fields";
                 }
             }
        }
        /// <summary>
        /// txtChequeNo, the year and txtDate keep their values after this.
        /// </summary>
        void Clear()
        {
            drpTokenNo.Items.Clear();
            txtChequeAmount.Text = "";
            txtChequeDate.Text = "";
            txtChequeDyDate.Text = "";
            txtToWhom.Text = "";
            txtDOCode.Text = "";
       }



        protected void drpTokenNo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
