namespace bravoDor.WebUI.BillRegister {
    
    
    /// <summary>
    /// DailyTokenDetails class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class DailyTokenDetails {
        
        /// <summary>
        /// StripHeader1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        
        /// <summary>
        /// ReportPage1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        
        /// <summary>
        /// ErrorLabel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        
        /// <summary>
        /// Footer1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
