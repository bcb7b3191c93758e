namespace bravoDor.WebUI.earth
{
    public partial class Marriage
    {
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected global::System.Web.UI.WebControls.Panel pnlControls;
        protected global::bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.DropDownList drpDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lblSanctionOrder;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionOrderNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
        protected global::System.Web.UI.WebControls.Label lblSanctionDate;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected global::System.Web.UI.WebControls.Label lblSex;
        protected global::System.Web.UI.WebControls.DropDownList cboSex;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredsex;
        protected global::System.Web.UI.WebControls.Label lblToWhom;
        protected global::System.Web.UI.WebControls.DropDownList cboWhom;
        protected global::System.Web.UI.WebControls.Label lblDateofMarriage;
        protected global::System.Web.UI.WebControls.TextBox txtMarriageDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMarriageDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected global::System.Web.UI.WebControls.Label lblAmtSanctioned;
        protected global::System.Web.UI.WebControls.TextBox txtAmt;
        protected global::System.Web.UI.WebControls.Label lblInstallMents;
        protected global::System.Web.UI.WebControls.TextBox txtInstallments;
        protected global::System.Web.UI.WebControls.Label lblloanAmount;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnsave;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl I1;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::System.Web.UI.WebControls.TextBox todaydate;
        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
