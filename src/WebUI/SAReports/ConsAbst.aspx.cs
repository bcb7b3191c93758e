/*
 * Builds the consolidated abstract for a sub account with clsMHAbstBZ.GenerateConsAbst. It uses
 * the clsReportUtil sub account and period and the session office code. On the first request, the
 * title and an empty subtitle are set before generation. ReportText, a "cabst" file name and a
 * heading are then copied to the ReportPage1 control.
 */
#region Namespace Declaration

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;

using System.Data.SqlClient;
#endregion
namespace bravoDor.WebUI.SAReports
{
public class ConsAbst : System.Web.UI.Page
{
    
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsMHAbstBZ objConsAbst;
    protected HtmlForm Form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        string SubAccNo = Request["sano"];
        
        try
        {
            // Generation runs only on the first request; a postback assigns nothing here.
            if (!Page.IsPostBack)
            {
                objConsAbst = new clsMHAbstBZ();
                objConsAbst.Title = "Consolidated Abstract Report for Sub. Account Number : " ;
                                
                // The subtitle is set to an empty string here rather than left unset.
                objConsAbst.SubTitle = "";

                // ReportText is read only after this call fills it.
                objConsAbst.GenerateConsAbst(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());

                // For example, sub account "23" gives "cabst23".
                ReportPage1.ReportFileName = "cabst" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objConsAbst.ReportText;
                ReportPage1.ReportHeading = "Consolidated  Abstract";
            }
        }
        catch (Exception ex)
        {
            // A missing TOCode or any generation error appears only as the exception message.
            Response.Write(ex.Message);
        }
    }

    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
    }
}
}
