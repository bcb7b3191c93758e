namespace bravoDor.WebUI.audit
{
    public partial class PutGpf
    {
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected global::System.Web.UI.WebControls.Label lblSanctionOrder;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected global::System.Web.UI.WebControls.Label lblSanctionDate;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
