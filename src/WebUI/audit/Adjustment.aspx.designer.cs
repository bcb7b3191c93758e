namespace bravoDor.WebUI.audit
{
    public partial class Adjustment
    {
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Label lblBookAdjustment;
        protected System.Web.UI.WebControls.DropDownList YesNo1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator_YesNo;
        protected System.Web.UI.WebControls.Label lblCreditDPCode;
        protected System.Web.UI.WebControls.TextBox txtCreditDPCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator_DPCode;
        protected System.Web.UI.WebControls.Label lblPrev_TokenNo;
        protected System.Web.UI.WebControls.TextBox txtPrev_TokenNo;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator_DPCode0;
        protected System.Web.UI.WebControls.Label lblPrev_Tokendt;
        protected System.Web.UI.WebControls.TextBox txtPrev_Tokendt;
        protected AjaxControlToolkit.CalendarExtender txtPrev_Tokendt_CalendarExtender;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected System.Web.UI.WebControls.Label lblAmount;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtAmount;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator_DPCode1;
        protected System.Web.UI.WebControls.Panel pnlPassedDate;
        protected System.Web.UI.WebControls.Label lbl;
        protected System.Web.UI.WebControls.TextBox txtPasseddate;
        protected AjaxControlToolkit.CalendarExtender txtPasseddate_CalendarExtender;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator_PassedDate;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
