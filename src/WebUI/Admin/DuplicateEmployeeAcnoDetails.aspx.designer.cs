namespace bravoDor.WebUI.Admin {
    
    
    public partial class DuplicateEmployeeAcnoDetails {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        
        protected global::System.Web.UI.WebControls.Label Label1;
        
        protected global::System.Web.UI.WebControls.DropDownList drpMonth;
        
        protected global::System.Web.UI.WebControls.Label Label2;
        
        protected global::System.Web.UI.WebControls.DropDownList drpYear;
        
        protected global::System.Web.UI.WebControls.Button btnSearch;
        
        protected global::System.Web.UI.WebControls.HyperLink lnkEmployeeReport;
        
        protected global::System.Web.UI.WebControls.HyperLink lnkAccountNoDetails;
        
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
