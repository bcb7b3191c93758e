namespace bravoDor.WebUI.Masters
{
    public partial class Refp4
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblCODE;
        protected global::System.Web.UI.WebControls.TextBox txtCODE;
        protected global::System.Web.UI.WebControls.Label lblDPCODE;
        protected global::System.Web.UI.WebControls.TextBox txtDPCODE;
        protected global::System.Web.UI.WebControls.DropDownList drpDPCode;
        protected global::System.Web.UI.WebControls.DropDownList drpDPCode1;
        protected global::System.Web.UI.WebControls.DropDownList drpnum;
        protected global::System.Web.UI.WebControls.Label lblSubject;
        protected global::System.Web.UI.WebControls.TextBox txtSubject;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::System.Web.UI.WebControls.TextBox txtDesc;
        protected global::System.Web.UI.WebControls.Label lblOrder;
        protected global::System.Web.UI.WebControls.TextBox txtOrder;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Button btnsave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnsearch;
        protected global::System.Web.UI.WebControls.Label lblSearch;
        protected global::System.Web.UI.WebControls.DataGrid dgItems;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
