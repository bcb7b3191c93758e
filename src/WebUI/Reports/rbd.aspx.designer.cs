namespace bravoDor.WebUI.Reports {
    
    
    public partial class rbd {
        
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
        /// lblFrom control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblFrom;
        
        /// <summary>
        /// txtfromdate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtfromdate;
        
        /// <summary>
        /// RegularExpressionValidator3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        
        /// <summary>
        /// lblTo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTo;
        
        /// <summary>
        /// txttodate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txttodate;
        
        /// <summary>
        /// RegularExpressionValidator4 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        
        /// <summary>
        /// btngo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btngo;
        
        /// <summary>
        /// cmdImport control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button cmdImport;
        
        /// <summary>
        /// rfvfromdate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvfromdate;
        
        /// <summary>
        /// RegularExpressionValidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        /// <summary>
        /// rfvtodate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtodate;
        
        /// <summary>
        /// RegularExpressionValidator2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        
        /// <summary>
        /// Footer1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
