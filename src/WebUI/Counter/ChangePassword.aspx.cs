using System;
using System.Web.UI;
namespace bravoDor.WebUI.Counter{
    public partial class ChangePassword : System.Web.UI.Page {
        /// <summary>
        /// Hides any error left visible from an earlier request; the page takes its password logic
        /// from the user control.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e) {
            ErrorLabel1.Visible = false;
        }
        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent() {
        }
    }
}
