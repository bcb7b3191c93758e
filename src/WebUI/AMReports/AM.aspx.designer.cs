namespace bravoDor.WebUI.AMReports
{
	public partial class AM
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.DropDownList DrpStocode;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
		protected System.Web.UI.WebControls.Label lblMessage0;
		protected System.Web.UI.WebControls.Label lblSRSA;
		protected System.Web.UI.WebControls.TextBox txtxsrsa;
		protected System.Web.UI.WebControls.Label lblSign;
		protected System.Web.UI.WebControls.RadioButtonList rbtnas;
		protected System.Web.UI.WebControls.Label lblAMDate;
		protected System.Web.UI.WebControls.TextBox txtDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblBillType;
		protected System.Web.UI.WebControls.DropDownList DrpBillType;
		protected System.Web.UI.WebControls.Label lblDPCode;
		protected System.Web.UI.WebControls.TextBox txtDPcode;
		protected bravoDor.WebUI.UserControls.PayBreakup PayBreakup1;
		protected bravoDor.WebUI.UserControls.PayDeductions PayDeductions1;
		protected bravoDor.WebUI.UserControls.PayCR_OR PayCR_OR1;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblTotal;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
	}
}
