namespace bravoDor.WebUI.Reports {
    
    
    public partial class ReceiptDeposit {
        
        /// <summary>
        /// PayFund control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm PayFund;
        
        /// <summary>
        /// TopHeader1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        
        /// <summary>
        /// ReportMenuItems1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.ReportMenuItems ReportMenuItems1;
        
        /// <summary>
        /// ErrorLabel1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        
        /// <summary>
        /// lblFormTitle control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// txtDatTr control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDatTr;
        
        /// <summary>
        /// RegularExpressionValidator3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        
        /// <summary>
        /// lblBillDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblBillDate;
        
        /// <summary>
        /// TextBox1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        
        /// <summary>
        /// btnGo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnGo;
        
        /// <summary>
        /// cmdImport control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button cmdImport;
        
        /// <summary>
        /// Footer1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
