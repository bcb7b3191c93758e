namespace bravoDor.WebUI.Reports {
    
    
    public partial class ReportHome {
        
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
        /// Footer1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
