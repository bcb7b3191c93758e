/*
 * Produces the un-encashed cheque report for one date. The date is screened, then the business
 * object gets a form title and the date text exactly as typed. Its generated text and a file name
 * go to the ReportPage control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using bravoDor.BusinessRules.ReportClass;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Admin
{
public class UnEncahsedChq : System.Web.UI.Page
{
    protected clsUnEncashChqBZ objchequerep;
    Security ObjSec = new Security();

    protected HtmlForm frmUnEncahed;
    protected ChequeMenus ChequeMenus;
    protected Label lbldate;
    protected TextBox txtFromDate;
    protected RequiredFieldValidator rfvTranDate;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Button btnSubmit;
    protected ReportPage ReportPage1;
    protected ErrorLabel ErrorLabel1;
    protected Footer Footer1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected override void OnInit(EventArgs e)
    {
        // CODEGEN: This call is required by the ASP.NET Web Form Designer.
        InitializeComponent();
        base.OnInit(e);
    }


    private void InitializeComponent()
    {
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (!ObjSec.PreventSqlInjection(txtFromDate.Text))
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
        }
        objchequerep = new clsUnEncashChqBZ();

        objchequerep.Title = "FORM No. T.N.T.C.121";


        // The date is passed as typed, without the day and month reordering done on the posting
        // report page.
        objchequerep.GenerateAllUnEncashedRecords(txtFromDate.Text);

        ReportPage1.ReportData = objchequerep.ReportText;

        // The file name is Chequerep plus characters 0-1 and 3-4, which is ddMM for dd/MM/yyyy
        // input; text shorter than five characters makes Substring throw.
        ReportPage1.ReportFileName = "Chequerep" + txtFromDate.Text.Substring(0, 2) + txtFromDate.Text.Substring(3, 2);
    }
}
}
