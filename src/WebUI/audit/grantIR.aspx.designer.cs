namespace bravoDor.WebUI.audit
{
    public partial class GrantIR
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected global::System.Web.UI.WebControls.Label lblSO;
        protected global::System.Web.UI.WebControls.TextBox txtSO;
        protected global::System.Web.UI.WebControls.Label lblSDate;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected global::System.Web.UI.WebControls.Label lbldeath;
        protected global::System.Web.UI.WebControls.TextBox txtDeath;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected global::System.Web.UI.WebControls.Label SAmt;
        protected global::System.Web.UI.WebControls.TextBox txtAmt;
        protected global::System.Web.UI.WebControls.Label lblDrawAmt;
        protected global::System.Web.UI.WebControls.TextBox txtDrawAmt;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAmt;
        protected global::System.Web.UI.WebControls.Label lblbalance;
        protected global::System.Web.UI.WebControls.TextBox txtbalance;
        protected global::System.Web.UI.WebControls.Button btnsave;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
