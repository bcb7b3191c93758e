namespace bravoDor.WebUI.Masters
{
    public partial class CommonDPCodeDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmMasterCommonDPCode;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblDPCode;
        protected global::System.Web.UI.WebControls.TextBox txtDPCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqDPcode;
        protected global::System.Web.UI.WebControls.Label lblDPDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDPDescription;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqDescription;
        protected global::System.Web.UI.WebControls.Label lblBillType;
        protected global::System.Web.UI.WebControls.DropDownList drpBillTypeNature;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqBillTypeNature;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.DataGrid dgrdCommonDPCode;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
