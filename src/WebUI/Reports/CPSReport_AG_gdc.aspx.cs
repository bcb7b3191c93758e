/*
 * On the first request only, builds a CPS report for the session's office over the period held in
 * clsReportUtil and passes the literal "23" to GenerateCPSReport. The resulting text goes to the
 * ReportPage control. Any exception, including one from a missing TOCode session value, is written
 * to the response as its message.
 */
using System;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.Reports
{
    public class CPSReport_AG_gdc : System.Web.UI.Page
    {
        protected clsABSCRrptBZ objCRrep1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    objCRrep1 = new clsABSCRrptBZ();
                    objCRrep1.Title = "C P S - R E P O R T - A G / G D C";
                    objCRrep1.SubTitle = "For the period " + clsReportUtil.ReportFromDate + " To " + clsReportUtil.ReportToDate + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    objCRrep1.GenerateCPSReport("23", clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objCRrep1.ReportText;
                }
            }
            catch (Exception ex)
            {
                  Response.Write(ex.Message);
            }
        }
    }
}
