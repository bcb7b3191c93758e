namespace bravoDor.WebUI.audit
{
    public partial class AuditDefault
    {
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected System.Web.UI.WebControls.Label frmtitle;
        protected System.Web.UI.WebControls.Label lblTokenNo;
        protected System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
        protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
