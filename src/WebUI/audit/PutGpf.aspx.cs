/*
 * Serves a page whose own code only hides the shared error label on each load; its header, bill
 * info, sanction order and date fields and footer work through their own controls and markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    public partial class PutGpf : System.Web.UI.Page
    {
        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
        }        
        #endregion
       
        #region Methods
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
