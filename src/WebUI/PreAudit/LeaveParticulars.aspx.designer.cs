namespace bravoDor.WebUI.PreAudit
{
    public partial class LeaveParticulars
    {
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.volume Volume1;
        protected bravoDor.WebUI.UserControls.PersonalDetails PersonalDetails1;
        protected System.Web.UI.WebControls.Label lblEmpIdNo;
        protected System.Web.UI.WebControls.TextBox txtEmpIdNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected System.Web.UI.WebControls.Label lblSuffix;
        protected System.Web.UI.WebControls.TextBox txtEMPSuffix;
        protected System.Web.UI.WebControls.RequiredFieldValidator RfdSuffix2;
        protected System.Web.UI.WebControls.Label lblOrderNo;
        protected System.Web.UI.WebControls.TextBox txtOrderNo;
        protected System.Web.UI.WebControls.Label lblOrderDate;
        protected System.Web.UI.WebControls.TextBox txtOrderDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.Label lblKindofLeave;
        protected System.Web.UI.WebControls.DropDownList drpKindOfLeave;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Label lblDaysAdmissible;
        protected System.Web.UI.WebControls.TextBox txtDaysAdmissible;
        protected System.Web.UI.WebControls.RegularExpressionValidator novalidation;
        protected System.Web.UI.WebControls.Label lblPost;
        protected System.Web.UI.WebControls.TextBox txtPost;
        protected System.Web.UI.WebControls.RegularExpressionValidator postvalidator;
        protected System.Web.UI.WebControls.Label lblStation;
        protected System.Web.UI.WebControls.TextBox txtStation;
        protected System.Web.UI.WebControls.RegularExpressionValidator stationvalidator;
        protected System.Web.UI.WebControls.Label lblGazettedPage;
        protected System.Web.UI.WebControls.TextBox txtGazettePage;
        protected System.Web.UI.WebControls.Label lblRemarks;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.Button btnClear;
        protected System.Web.UI.WebControls.DataGrid dgrdLeave;
        protected System.Web.UI.WebControls.ValidationSummary valid;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
