namespace bravoDor.WebUI.Counter
{
    public partial class NewCounterMain
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm NEwCounterMAin;
        protected global::bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
        protected global::System.Web.UI.WebControls.Label lblBillType;
        protected global::System.Web.UI.WebControls.DropDownList cboBillType;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtLinkCode;
        protected global::System.Web.UI.WebControls.Button btnLinkCodeGet;
        protected global::System.Web.UI.WebControls.Label lblDrawingOfficer;
        protected global::System.Web.UI.WebControls.TextBox txtDOCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDOCode;
        protected global::System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected global::System.Web.UI.WebControls.DropDownList cboSerialNo;
        protected global::System.Web.UI.WebControls.Label lblDPCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtDPCode;
        protected global::System.Web.UI.WebControls.DropDownList cbodpcode;
        protected global::System.Web.UI.WebControls.DropDownList drpsubdpcode;
        protected global::System.Web.UI.WebControls.Label lblDPDescription;
        protected global::System.Web.UI.WebControls.Label lblEcs;
        protected global::System.Web.UI.WebControls.DropDownList CboEcs;
        protected global::System.Web.UI.WebControls.Label lblBillAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvBillAmount;
        protected global::System.Web.UI.WebControls.TextBox txtBillAmount;
        protected global::System.Web.UI.WebControls.RangeValidator rvdBillAmount;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblmsg;
        protected global::System.Web.UI.WebControls.Panel PanelUpload;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
        protected global::bravoDor.WebUI.UserControls.YearCombo YearCombo1;
        protected global::System.Web.UI.WebControls.Panel fileerrorpnl;
        protected global::System.Web.UI.WebControls.HyperLink Errorlink;
        protected global::System.Web.UI.WebControls.Label lblUpload;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::System.Web.UI.WebControls.Button btnUploadFile;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Label lblBudgetlabel;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
