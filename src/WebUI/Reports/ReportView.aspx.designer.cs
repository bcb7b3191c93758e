namespace bravoDor.WebUI.Reports {
    
    
    public partial class ReportView {
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// hidUrl control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUrl;
    }
}
