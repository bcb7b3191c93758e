using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.Query
{
    /// <summary>
    /// Query start page with a master list and a Go button. None of these controls is wired to a
    /// server-side handler.
    /// </summary>
    public class QueryDefault : System.Web.UI.Page
    {
        #region Controls
        protected UserControls.StripHeader StripHeader1;
        protected Label txtQueryType;
        protected DropDownList cboMasters;
        protected Button btnMasterFormGo;
        protected Label lblMessage;
        protected UserControls.ErrorLabel ErrorLabel1;
        protected UserControls.Footer Footer1;
        #endregion

        #region Event Handlers
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region PresetMethods
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so handlers it adds exist before Init is
            // raised.
            base.OnInit(e);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        #endregion

    }
}
