namespace bravoDor.WebUI.audit
{
    public partial class Water
    {
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected global::System.Web.UI.WebControls.Panel pnlControls;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList cboOfficeCode;
        protected global::System.Web.UI.WebControls.Label lblMeterNo;
        protected global::System.Web.UI.WebControls.DropDownList cboMeterNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvcboMeterNo;
        protected global::System.Web.UI.WebControls.Label lblMonth;
        protected global::bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
        protected global::System.Web.UI.WebControls.Label lblYear;
        protected global::bravoDor.WebUI.UserControls.YearCombo YearCombo1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtPreviousReading;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtCurrentReading;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtBillDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtBillDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revBillDate;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.TextBox todaydate;
        protected global::bravoDor.WebUI.UserControls.ContingencyVoucher ContingencyVoucher1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
