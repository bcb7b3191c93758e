namespace bravoDor.WebUI.audit
{
    public partial class PensionFa
    {
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected global::System.Web.UI.WebControls.Panel pnlControls;
        protected global::System.Web.UI.WebControls.Label lblPpoNo;
        protected global::System.Web.UI.WebControls.TextBox txtPpoNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPpoNo;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected global::bravoDor.WebUI.UserControls.Bank Bank1;
        protected global::System.Web.UI.WebControls.Label lblFestival;
        protected global::System.Web.UI.WebControls.DropDownList cboFestival;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
