/*
 * Builds a receipt and payment posting report for a date range. On submit, both date boxes are
 * screened and each must be ten characters long. The titles and both dates, reordered from
 * day-first to month-first, go to clsPostingAbsBZ. Its generated text and a file name are then
 * handed to the ReportPage control. Bad input is shown either on the error label or as a browser
 * alert.
 */
using System;
using System.Linq;
using System.Text;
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
public class PostingAbsReport : System.Web.UI.Page
{
    protected clsPostingAbsBZ objpostingBZ;
    Security ObjSec = new Security();

    protected HtmlForm frmSAReportHome;
    protected Label lbldate;
    protected TextBox txtFromDate;
    protected RequiredFieldValidator rfvTranDate;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Label lbltodate;
    protected TextBox txtTodate;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected RegularExpressionValidator RegularExpressionValidator2;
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

        // Both dates are screened as one concatenated string; if the check fails, the error label
        // is shown and no report is built.
        if (!ObjSec.PreventSqlInjection(txtFromDate.Text + txtTodate.Text))
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
        }
        // Exactly ten characters is the shape that FormateGivenDate and the file-name substrings
        // below rely on, as in dd/MM/yyyy; anything else gets an alert.
        if ((txtFromDate.Text.Length == 10) && (txtTodate.Text.Length == 10))
        {
            objpostingBZ = new clsPostingAbsBZ();
            objpostingBZ.Title = "(Receipt)Posting Abstract for the date of " + txtFromDate.Text + " to " + txtTodate.Text;
            objpostingBZ.Title1 = "(Receipt)Posting Details for the date of " + txtFromDate.Text + " to " + txtTodate.Text;
            objpostingBZ.Title2 = "(Payment)Posting Details for the date of " + txtFromDate.Text + " to " + txtTodate.Text;
            objpostingBZ.SubTitle = "";
            // The titles are set before this call, and both dates are passed in MM/dd/yyyy form.
            objpostingBZ.GenerateAllRecPostingReport(FormateGivenDate(txtFromDate.Text), FormateGivenDate(txtTodate.Text));
            ReportPage1.ReportData = objpostingBZ.ReportText;
            // The file name uses the from date's characters 0-1 and 3-4, so dd/MM/yyyy input
            // yields RepPostingAbs followed by ddMM.
            ReportPage1.ReportFileName = "RepPostingAbs" + txtFromDate.Text.Substring(0, 2) + txtFromDate.Text.Substring(3, 2);
        }
        else
        {
            ErrorAlert("Please check the Date");
        }
    }

    /// <summary>
    /// Swaps day and month by joining characters 3-4, 0-1 and 6-9, so dd/MM/yyyy becomes
    /// MM/dd/yyyy. Blank or whitespace input returns an empty string, and non-blank input shorter
    /// than ten characters throws.
    /// </summary>
    private string FormateGivenDate(string _strDate)
    {
        if (_strDate.Trim().Length > 0)
        {
            return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Single quotes become double quotes so the message cannot end the alert's single-quoted
    /// string. The script is registered under the key "change", so a second registration in the
    /// same request is ignored.
    /// </summary>
    private void ErrorAlert(string errMessage)
    {
        errMessage = errMessage.Replace("'", "\"");
        StringBuilder scriptText = new StringBuilder();
        scriptText.Append("<script language='JavaScript'>\n");
        scriptText.Append("alert('");
        scriptText.Append(errMessage);
        scriptText.Append("');");
        scriptText.Append("\n </script>");

        ClientScript.RegisterStartupScript(this.GetType(), "change", scriptText.ToString());
    }


}
}
