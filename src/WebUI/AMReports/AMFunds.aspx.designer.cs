namespace bravoDor.WebUI.AMReports
{
    public partial class AMFunds
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Funds_OtherReceipts;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblChallanNo;
        protected global::System.Web.UI.WebControls.DropDownList CboChallanYear;
        protected global::System.Web.UI.WebControls.DropDownList DrpStocode;
        protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
        protected global::System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected global::System.Web.UI.WebControls.Label lblAMSign;
        protected global::System.Web.UI.WebControls.DropDownList DDLAMSign;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSign;
        protected global::System.Web.UI.WebControls.Label lblDateofTr;
        protected global::System.Web.UI.WebControls.TextBox txtDateofTr;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblDoType;
        protected global::System.Web.UI.WebControls.DropDownList cboDOType;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.DropDownList cboType;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected global::System.Web.UI.WebControls.Label lblFundsCode;
        protected global::System.Web.UI.WebControls.TextBox txtfundscode;
        protected global::System.Web.UI.WebControls.DropDownList cboFundsCode;
        protected global::System.Web.UI.WebControls.Label lblDPCode;
        protected global::System.Web.UI.WebControls.TextBox txtDPCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDPCode;
        protected global::System.Web.UI.WebControls.Label lblSaNo;
        protected global::System.Web.UI.WebControls.TextBox txtSANo;
        protected global::System.Web.UI.WebControls.Label lblSRCode;
        protected global::System.Web.UI.WebControls.TextBox txtSRCode;
        protected global::System.Web.UI.WebControls.Label lblDPDescription;
        protected global::System.Web.UI.WebControls.Label lblRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Label lblAmount;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected global::System.Web.UI.WebControls.RangeValidator rngAmount;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnclear;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
