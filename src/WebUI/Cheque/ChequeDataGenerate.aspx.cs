/*
 * Allocates a range of cheque numbers for the office code in Session["TOCode"] and shows how many
 * cheques are counted for printing. On first load it stamps today's date, calls ChequeDOIns, and
 * fills that count. The Generate button screens the three text boxes with PreventSqlInjection,
 * then passes the start and end numbers, the displayed date, the txtChqalphano text and the office
 * code to ChequeAllocate. A positive result refreshes the count and clears the inputs. Failures
 * appear in lblMessage, or as a script alert plus ErrorLabel1.
 */
using System;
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
public partial class ChequeDataGenerate : System.Web.UI.Page
{
    /// <summary>
    /// Both helpers are created anew with each page instance, so nothing in them carries over
    /// between requests.
    /// </summary>
    ChequeBZ cheque = new ChequeBZ();
    Security sec = new Security();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Hidden at the start of every request so an error from an earlier postback does not stay
        // on screen.
        ErrorLabel1.Visible = false;
        if (!this.Page.IsPostBack == true)
        {
            // The label text is later passed as the cheque date, so ChequeAllocate receives it in
            // dd-MM-yyyy form.
            lblCurrentDate.Text = DateTime.Now.ToString("dd-MM-yyyy");
            cheque.ChequeDOIns();
            lblNcheques.Text = cheque.CountNoofChequesforPrint(Session["TOCode"].ToString()).ToString();

        }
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
    protected void BtnGenerate_Click(object sender, EventArgs e)
    {
        // The three inputs are joined and checked once, so a bad value in any one of them rejects
        // all three.
        if (!sec.PreventSqlInjection(txtChequeEndNo.Text + txtChequeStartNo.Text+txtChqalphano.Text))
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
        }
        try
        {
            int i;
            string TOCode = Session["TOCode"].ToString();
            // Convert.ToInt64 throws FormatException on empty or non-numeric text and
            // OverflowException beyond the long range, and the catch below handles both.
            i = cheque.ChequeAllocate(Convert.ToInt64(txtChequeStartNo.Text), Convert.ToInt64(txtChequeEndNo.Text), this.lblCurrentDate.Text, txtChqalphano.Text, TOCode);
            
            // Only a positive return counts as success; zero or a negative value shows the error
            // message and keeps the inputs.
            if (i > 0)
            {
                lblMessage.Text = "Cheque Numbers Generated";
                lblNcheques.Text = cheque.CountNoofChequesforPrint(Session["TOCode"].ToString()).ToString();
                 txtChequeStartNo.Text = "";
                 txtChequeEndNo.Text = "";
                 txtChqalphano.Text = "";
            }

            else
            {
                lblMessage.Text = "Error in Generating Cheque Numbers";
            }
        }
        catch (Exception ex)
        {
            ErrorAlert(ex.Message);
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;
        }
        
    }

    /// <summary>
    /// Single quotes become double quotes so the message cannot close the alert's JavaScript
    /// string. The script is registered under the key "change", and a second registration with the
    /// same type and key in one request is ignored.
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
