using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
using System.Xml.Xsl;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.PreAuditReports
{
    /// <summary>
    /// InputForm redirects here after it stores EmpIdNo, EmpIdSuffix and date in session.
    /// </summary>
    public class MainReports : System.Web.UI.Page
    { 
        protected PreCommonBZ _objFill;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Nothing runs on load. This page neither reads nor checks the session keys itself.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
           
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
           
        }
        #endregion
    }
}
