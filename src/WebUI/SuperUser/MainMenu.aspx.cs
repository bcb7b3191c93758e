/*
 * Hosts shared header, footer and error-label controls. OnInit calls an empty InitializeComponent,
 * and Page_Load hides the error label on every request.
 */
namespace bravoDor.WebUI.SuperUser
{
    using bravoDor.BusinessRules;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using bravoDor.WebUI.UserControls;

    public class MainMenu : Page
    {
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected HtmlForm form1;
        protected StripHeader StripHeader1;

        private void InitializeComponent()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.ErrorLabel1.Visible = false;
        }
    }
}
