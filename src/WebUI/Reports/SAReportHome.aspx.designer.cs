namespace bravoDor.WebUI.Reports {
    
    
    public partial class SAReportHome {
        
        /// <summary>
        /// frmSAReportHome control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmSAReportHome;
        
        /// <summary>
        /// StripHeader1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        
        /// <summary>
        /// ErrorLabel1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        
        /// <summary>
        /// lblUserName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUserName;
        
        /// <summary>
        /// lblFromDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        
        /// <summary>
        /// txtFromDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        
        /// <summary>
        /// rfvTranDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        
        /// <summary>
        /// RegularExpressionValidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        /// <summary>
        /// lblTODate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTODate;
        
        /// <summary>
        /// txtToDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        
        /// <summary>
        /// Requiredfieldvalidator2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        
        /// <summary>
        /// RegularExpressionValidator2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        
        /// <summary>
        /// lblSubaccno control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSubaccno;
        
        /// <summary>
        /// txtSUBAccno control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSUBAccno;
        
        /// <summary>
        /// Requiredfieldvalidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        
        /// <summary>
        /// btnSubmit control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        
        /// <summary>
        /// Footer1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
