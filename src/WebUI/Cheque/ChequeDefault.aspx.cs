/*
 * Menu page that sends the user to a cheque operation page chosen in cboOperation. A selection
 * resets Session["tokenno"] to "0" and then redirects according to the selected index.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace bravoDor.WebUI.Cheque
{
public partial class ChequeDefault : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Hidden on every load so an earlier error does not stay visible.
        ErrorLabel1.Visible = false;

    }
    /// <summary>
    /// Adds a "[Select]" placeholder at index 0, followed by four operation entries.
    /// </summary>
    void Bind2Combo()
    {
        cboOperation.Items.Add("[Select]");
        cboOperation.Items.Add("Cheque Entry");
        cboOperation.Items.Add("Preparation");
        cboOperation.Items.Add("Cheque Printing");
        cboOperation.Items.Add("Cheque Cancellation");
  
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

    protected void cboOperation_SelectedIndexChanged(object sender, EventArgs e)
    {
        int i;
        i = cboOperation.SelectedIndex;
        // The reset happens before the switch, so it also applies when the index matches no case
        // and no redirect follows.
        Session["tokenno"] = "0";

        // Index 0 and any index above 5 match no case, so the page simply reloads. Cases 1 and 3
        // both target chequeprinting.aspx, but in the Cheque and Reports folders respectively.
        switch (i)
        {
            case 1:
                // Response.Redirect(url) ends the response, so in practice the break that follows
                // is never reached.
                Response.Redirect("../Cheque/chequeprinting.aspx");
                break;
            case 2:

                Response.Redirect("../Cheque/ChequeDataGenerate.aspx");
                break;
            case 3:

                Response.Redirect("../Reports/chequeprinting.aspx");
                break;
            case 4:

                Response.Redirect("../Cheque/chequecancellation.aspx");
                break;
            case 5:

                Response.Redirect("../Cheque/ChequeIssue.aspx");
                break;
            


        }

    }
}
}
