namespace bravoDor.WebUI.PreAudit
{
    public partial class PrizesAndAwards
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Pleaders;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.volume Volume1;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected global::System.Web.UI.WebControls.Label lblTokenNo;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RfdSuffix2;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtdesig;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator desigvalidator;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator datevalidator;
        protected global::System.Web.UI.WebControls.Label lblDepartment;
        protected global::System.Web.UI.WebControls.TextBox txtDepart;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator departvalidator;
        protected global::System.Web.UI.WebControls.Label lblAward;
        protected global::System.Web.UI.WebControls.TextBox txtAward;
        protected global::System.Web.UI.WebControls.Label lblAmount;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator amtvalidator;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.DataGrid dgrdAwards;
        protected global::System.Web.UI.WebControls.ValidationSummary valid;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
