namespace bravoDor.WebUI.audit
{
    public partial class TansiLoan
    {
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;

        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;

        protected global::System.Web.UI.WebControls.Panel pnlControls;

        protected global::bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;

        protected global::System.Web.UI.WebControls.Label lblFormSanctionOrder;

        protected global::System.Web.UI.WebControls.TextBox txtSanctionOrder;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;

        protected global::System.Web.UI.WebControls.Label lblDate;

        protected global::System.Web.UI.WebControls.TextBox txtSanctionDate;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;

        protected global::System.Web.UI.WebControls.Label lblLoanType;

        protected global::System.Web.UI.WebControls.DropDownList cboLoanType;

        protected global::System.Web.UI.WebControls.Label lblLoanAmount;

        protected global::System.Web.UI.WebControls.Label lblAmount;

        protected global::System.Web.UI.WebControls.TextBox txtAmount;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;

        protected global::System.Web.UI.WebControls.RangeValidator rnvAmount;

        protected global::System.Web.UI.WebControls.Label lblnoinstall;

        protected global::System.Web.UI.WebControls.TextBox txtnoinstall;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Label lblMessage1;

        protected global::System.Web.UI.WebControls.TextBox todaydate;

        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;

        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;

        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
