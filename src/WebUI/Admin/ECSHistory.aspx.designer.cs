namespace bravoDor.WebUI.Admin {
    
    
    public partial class ECSHistory {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::bravoDor.WebUI.UserControls.EcsMenus EcsMenus1;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
