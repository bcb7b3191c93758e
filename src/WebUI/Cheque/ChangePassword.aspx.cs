/*
 * Hosts the ChangePassword user control under the cheque menus; the page's own code only hides
 * ErrorLabel1 on each load, so the label shows only if something later in the request turns it on.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace bravoDor.WebUI.Cheque
{
    public partial class ChangePassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {

        }
        #endregion
    }
}
