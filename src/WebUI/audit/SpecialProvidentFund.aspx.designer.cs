namespace bravoDor.WebUI.audit
{
    public partial class SpecialProvidentFund
    {
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;

        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;

        protected global::System.Web.UI.WebControls.Panel pnlControls;

        protected global::bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;

        protected global::System.Web.UI.WebControls.Label lblSanctionOrder;

        protected global::System.Web.UI.WebControls.TextBox txtSanctionOrder;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;

        protected global::System.Web.UI.WebControls.Label lblSanctionDate;

        protected global::System.Web.UI.WebControls.TextBox txtSanctionDate;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;

        protected global::System.Web.UI.WebControls.Label lblSpf;

        protected global::System.Web.UI.WebControls.DropDownList cboSpfType;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.DropDownList cboTypeWD;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.TextBox todaydate;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Label lblMessage1;

        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;

        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;

        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
