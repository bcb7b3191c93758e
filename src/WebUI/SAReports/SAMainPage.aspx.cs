/*
 * Prepares session state for the sub account reports. It stores the versiondetails app setting and
 * the Office and PaoSto values from the control row for the session's TOCode. No report is
 * generated and nothing is assigned to ReportPage1 here.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.Sql;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class SAMainPage : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsSAMainPageBZ objmain;
        protected System.Web.UI.HtmlControls.HtmlForm frmAcct;
        protected LoginBZ main = new LoginBZ();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                objmain = new bravoDor.BusinessRules.ReportClass.clsSAMainPageBZ();
                // A missing versiondetails setting makes ToString throw, which skips the Office
                // and PaoSto lookup.
                Session["version"] = System.Configuration.ConfigurationManager.AppSettings["versiondetails"].ToString();

                DataTable dt1 = main.GetControlMas(Session["TOCode"].ToString());
                // An empty control table throws here and leaves the earlier Session entries
                // unchanged.
                Session["Office"] = dt1.Rows[0]["Office"];
                Session["PaoSto"] = dt1.Rows[0]["PaoSto"];
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);

            }

        }

        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
