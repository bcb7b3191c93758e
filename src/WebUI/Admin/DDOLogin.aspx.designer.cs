namespace bravoDor.WebUI.Admin {
    
    
    public partial class DDOLogin {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        
        protected global::System.Web.UI.WebControls.Label lblAppversion;
        
        protected global::System.Web.UI.WebControls.Label Label2;
        
        protected global::System.Web.UI.WebControls.Label lblTreasuryCode;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlTOCode;
        
        protected global::System.Web.UI.WebControls.Label lblDDOCode;
        
        protected global::System.Web.UI.WebControls.DropDownList ddlDOCode;
        
        protected global::System.Web.UI.WebControls.Label lblPassword;
        
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        
        protected global::System.Web.UI.WebControls.Label lblNewPassword;
        
        protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
        
        protected global::System.Web.UI.WebControls.ValidationSummary errsummary;
        
        protected global::System.Web.UI.WebControls.ImageButton cmdLogin;
        
        protected global::System.Web.UI.WebControls.Button Button1;
        
        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
