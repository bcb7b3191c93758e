namespace bravoDor.WebUI.Masters
{
    public partial class DPCodeMas
    {
        protected global::bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lbldocode;
        protected global::System.Web.UI.WebControls.TextBox txtdocode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDOCode;
        protected global::System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected global::System.Web.UI.WebControls.Label lbldpcode;
        protected global::System.Web.UI.WebControls.TextBox txtdpcode;
        protected global::System.Web.UI.WebControls.Label lblBillType;
        protected global::System.Web.UI.WebControls.DropDownList cboBillNature;
        protected global::System.Web.UI.WebControls.TextBox txtBillType;
        protected global::System.Web.UI.WebControls.Label lblTOCode;
        protected global::System.Web.UI.WebControls.TextBox txtTOCode;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnDODP;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnDel;
        protected global::System.Web.UI.WebControls.DataGrid dgItems;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
