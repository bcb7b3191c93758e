/*
 * Code behind for the sub account report menu: Page_Load only hides ErrorLabel1, and the declared
 * link buttons, header and footer controls get no handlers here.
 */
using System;

namespace bravoDor.WebUI.SAReports
{
    public class ReportMenulist : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton lnkGeneratesecpwd;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected System.Web.UI.HtmlControls.HtmlForm frmSAReports;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The label is hidden on every request, postbacks included.
            ErrorLabel1.Visible = false;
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
