namespace bravoDor.WebUI.audit
{
    public partial class Per_advance
    {
        protected global::bravoDor.WebUI.UserControls.ContingencyVoucher ContingencyVoucher1;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected global::System.Web.UI.WebControls.Panel pnlControls;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionOrderNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList drpArticle;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtWorkCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvWorkcode;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.TextBox todaydate;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
