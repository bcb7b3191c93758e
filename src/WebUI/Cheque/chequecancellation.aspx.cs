/*
 * Cancels a range of cheques for the office in Session["TOCode"]. The Cancel button screens both
 * numbers with PreventSqlInjection and requires both to be filled. It then asks ChqueIssueExists
 * whether the range has issued cheques; if any row comes back, it shows an alert and cancels
 * nothing. Otherwise it reads token numbers from GetChequeTokenNoForCancel and
 * GetChequeDOTokenNoForCancel, and for each token records counter stage 12 with the session user,
 * then cancels the cheque and its revalidation. Errors go to ErrorLabel1.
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
public partial class chequecancellation : System.Web.UI.Page
{
    ChequeBZ cheque = new ChequeBZ();
    Security sec = new Security();
    /// <summary>
    /// Holds the token of the row currently being processed and is reused by both loops.
    /// </summary>
    long token;
    string TOCode;

    protected void Page_Load(object sender, EventArgs e)
    {
       ErrorLabel1.Visible = false;
       // Read on every request before the click handler runs; a missing key throws here, outside
       // any try block.
       TOCode = Session["TOCode"].ToString();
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

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Both numbers are joined and checked once, so either one failing rejects the request.
        if (!sec.PreventSqlInjection(txtChequeNo.Text + txtChequeToNo.Text))
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
        }

           
               // Declared null outside the try block so that finally disposes only the readers
               // that were actually opened.
               SqlDataReader DR = null;
               SqlDataReader DRDO = null;
               SqlDataReader DR1 = null;
               TOCode = Session["TOCode"].ToString();
               try
               {
               if (txtChequeNo.Text != "" && txtChequeToNo.Text != "")
               {
                   DR1 = cheque.ChqueIssueExists(txtChequeNo.Text, txtChequeToNo.Text, TOCode);
                   // A single returned row is enough to block cancellation of the whole range.
                   if (DR1.Read())
                   {
                       ErrorAlert("Cheques have been issued, You can't Cancel the Cheque(s)");

                   }
                   else
                   {
                       DR = cheque.GetChequeTokenNoForCancel(txtChequeNo.Text, txtChequeToNo.Text, TOCode);
                       DRDO = cheque.GetChequeDOTokenNoForCancel(txtChequeNo.Text, txtChequeToNo.Text, TOCode);

                       while (DR.Read())
                       {
                           // The first column of each row is taken as the token and converted to
                           // long.
                           token = Convert.ToInt64(DR.GetValue(0));
                           // Session["userid"] must be present. If it is missing, the loop stops
                           // midway, and tokens already handled stay updated.
                           cheque.CounterStagePrnUpd(token,12,Session["userid"].ToString(),TOCode);
                               cheque.ChequeCancel(token);
                               cheque.ChequeRevalidationCancel(token);
                       }
                       // Cheques from the second reader go through the same three steps, except
                       // that ChequeDOCancel takes the place of ChequeCancel.
                       while (DRDO.Read())
                       {
                           token = Convert.ToInt64(DRDO.GetValue(0));
                           cheque.CounterStagePrnUpd(token,12,Session["userid"].ToString(),TOCode);
                               cheque.ChequeDOCancel(token);
                               cheque.ChequeRevalidationCancel(token);

                       }
                       // Shown even when neither reader returned any rows.
                       lblMessage.Text = "Cheques Cancelled";
                   }

               }
               else
               {
                   ErrorAlert("Please Enter Starting and Ending Number of Cheques");
               }
               }
               
               catch (Exception Ex)
               {
                   ErrorLabel1.Visible = true;
                   ErrorLabel1.ErrorText = Ex.Message;
               }
        
               finally
               {
                   // DR, DRDO and DR1 are all disposed here.
                   if (DR1 != null)
                       DR1.Dispose();
                   if (DR != null)
                       DR.Dispose();
                   if (DRDO != null)
                       DRDO.Dispose();
               }

    }

    /// <summary>
    /// Builds the same quote-escaped alert script as the cheque generation page and registers it
    /// under the key "change".
    /// </summary>
    private void ErrorAlert(string errMessage)
    {
        errMessage = errMessage.Replace("'", "\"");
        System.Text.StringBuilder JavaScriptString = new System.Text.StringBuilder();
        JavaScriptString.Append("<script language='JavaScript'>\n");
        JavaScriptString.Append("alert('");
        JavaScriptString.Append(errMessage);
        JavaScriptString.Append("');");
        JavaScriptString.Append("\n </script>");
        ClientScript.RegisterStartupScript(this.GetType(), "change", JavaScriptString.ToString());
    }

   
}
}
