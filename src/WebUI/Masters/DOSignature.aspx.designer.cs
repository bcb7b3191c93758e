namespace bravoDor.WebUI.Masters
{
    public partial class DOSignature
    {
        protected global::bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblDOCode;
        protected global::System.Web.UI.WebControls.TextBox txtDOCode;
        protected global::System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected global::System.Web.UI.WebControls.Label lblImage;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile SignImage;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnDel;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
