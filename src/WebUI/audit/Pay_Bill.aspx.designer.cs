namespace bravoDor.WebUI.audit
{
    public partial class PayBill
    {
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblFromMonth;
        protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
        protected System.Web.UI.WebControls.Label lblToMonth;
        protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo2;
        protected System.Web.UI.WebControls.Label lblFromYr;
        protected bravoDor.WebUI.UserControls.YearCombo YearCombo1;
        protected System.Web.UI.WebControls.Label lblToYr;
        protected bravoDor.WebUI.UserControls.YearCombo YearCombo2;
        protected System.Web.UI.WebControls.Label lblDOType;
        protected System.Web.UI.WebControls.DropDownList cboDOType;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtdays;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtrate;
        protected System.Web.UI.WebControls.Label lblGross;
        protected System.Web.UI.WebControls.TextBox txtGross;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvdGross;
        protected System.Web.UI.WebControls.Label lnldeductions;
        protected System.Web.UI.WebControls.TextBox txtDeductions;
        protected System.Web.UI.WebControls.RangeValidator rngtxtdeductions;
        protected System.Web.UI.WebControls.Label lblptax;
        protected System.Web.UI.WebControls.TextBox txtPtax;
        protected System.Web.UI.WebControls.RangeValidator rngtxtPTax;
        protected System.Web.UI.WebControls.Label lblnsdtotal;
        protected System.Web.UI.WebControls.TextBox txtNsdtotal;
        protected System.Web.UI.WebControls.RangeValidator rngtxtNSDTotal;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblsaved;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
