namespace bravoDor.WebUI.Admin {
    
    
    public partial class DataBaseBackUp {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        
        protected global::System.Web.UI.WebControls.Label lblbackup;
        
        protected global::System.Web.UI.WebControls.DropDownList ddldrive;
        
        protected global::System.Web.UI.WebControls.Label lblbackup0;
        
        protected global::System.Web.UI.WebControls.DropDownList ddldrive0;
        
        protected global::System.Web.UI.WebControls.Button btnSearch;
        
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
