namespace bravoDor.WebUI.audit
{
    public partial class AuditResetBillStatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Counter3;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblTokenNo;
        protected global::System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.Label lblDOCode;
        protected global::System.Web.UI.WebControls.TextBox txtDOCode;
        protected global::System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected global::System.Web.UI.WebControls.Label lblDPCode;
        protected global::System.Web.UI.WebControls.TextBox txtDPCode;
        protected global::System.Web.UI.WebControls.DropDownList cbodpcode;
        protected global::System.Web.UI.WebControls.DropDownList drpsubdpcode;
        protected global::System.Web.UI.WebControls.Label lblBillType;
        protected global::System.Web.UI.WebControls.TextBox txtBillType;
        protected global::System.Web.UI.WebControls.DropDownList cboBillType;
        protected global::System.Web.UI.WebControls.Label lblEcs;
        protected global::System.Web.UI.WebControls.DropDownList CboEcs;
        protected global::System.Web.UI.WebControls.Label lblBillAmount;
        protected global::System.Web.UI.WebControls.TextBox txtBillAmount;
        protected global::System.Web.UI.WebControls.Label lblCounterID;
        protected global::System.Web.UI.WebControls.TextBox txtCounterID;
        protected global::System.Web.UI.WebControls.Label lblBillStatus;
        protected global::System.Web.UI.WebControls.DropDownList drpBillStatus;
        protected global::System.Web.UI.WebControls.Label lblSetBillStatus;
        protected global::System.Web.UI.WebControls.DropDownList drpSetBillStatus;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
