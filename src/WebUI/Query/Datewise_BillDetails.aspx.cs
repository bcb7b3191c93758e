using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Query
{
    /// <summary>
    /// Holds the from and to date boxes and their pattern validators. No server-side handler reads
    /// these boxes.
    /// </summary>
    public class Datewise_BillDetails : System.Web.UI.Page
    {
        #region Controls
        protected UserControls.TopHeader TopHeader1;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected RegularExpressionValidator RegularExpressionValidator2;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        #region PresetMethods

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Base OnInit comes after InitializeComponent so anything wired there is in place
            // before the Init event.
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
