namespace bravoDor.WebUI.Masters
{
    public partial class ControlMas
    {
        protected global::bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblOffice;
        protected global::System.Web.UI.WebControls.TextBox txtOffice;
        protected global::System.Web.UI.WebControls.TextBox txtofficeid;
        protected global::System.Web.UI.WebControls.Label lblpaoSto;
        protected global::System.Web.UI.WebControls.DropDownList cboOfficeType;
        protected global::System.Web.UI.WebControls.Label lblSTOCode;
        protected global::System.Web.UI.WebControls.TextBox txtSTOCode;
        protected global::System.Web.UI.WebControls.Label lblOfficer1;
        protected global::System.Web.UI.WebControls.TextBox txtOfficer1;
        protected global::System.Web.UI.WebControls.Label lblOfficer2;
        protected global::System.Web.UI.WebControls.TextBox txtOfficer2;
        protected global::System.Web.UI.WebControls.Label lblSubType;
        protected global::System.Web.UI.WebControls.DropDownList cboBankType;
        protected global::System.Web.UI.WebControls.Label lblbpbudget;
        protected global::bravoDor.WebUI.UserControls.YesNo YesNo1;
        protected global::System.Web.UI.WebControls.Label lblTokenYear;
        protected global::System.Web.UI.WebControls.TextBox txtTokenYear;
        protected global::System.Web.UI.WebControls.Label lblFin_year;
        protected global::System.Web.UI.WebControls.TextBox txtFin_year;
        protected global::System.Web.UI.WebControls.Label lblTokenYear0;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.Label lblHills;
        protected global::System.Web.UI.WebControls.RadioButtonList radhills;
        protected global::System.Web.UI.WebControls.Label lblECSSal;
        protected global::System.Web.UI.WebControls.TextBox txtSalEcsDate;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtbatch;
        protected global::System.Web.UI.WebControls.Label lblNonsal;
        protected global::System.Web.UI.WebControls.TextBox txtNonSalEcsDate;
        protected global::System.Web.UI.WebControls.Label lblSubFormTitle;
        protected global::System.Web.UI.WebControls.Label lblSPF_Amt;
        protected global::System.Web.UI.WebControls.TextBox txtSPF_Amt;
        protected global::System.Web.UI.WebControls.Label lblSPF_Refund;
        protected global::System.Web.UI.WebControls.TextBox txtSPF_Refund;
        protected global::System.Web.UI.WebControls.Label lblFA;
        protected global::System.Web.UI.WebControls.TextBox txtFA;
        protected global::System.Web.UI.WebControls.Label lblCycle_Advance;
        protected global::System.Web.UI.WebControls.TextBox txtCycle_Advance;
        protected global::System.Web.UI.WebControls.Label lblHBA;
        protected global::System.Web.UI.WebControls.TextBox txtHBAIns;
        protected global::System.Web.UI.WebControls.Label lblKhadi;
        protected global::System.Web.UI.WebControls.TextBox txtKhadiIns;
        protected global::System.Web.UI.WebControls.Label lblRetirementAge;
        protected global::System.Web.UI.WebControls.TextBox txtRetirementAge;
        protected global::System.Web.UI.WebControls.Label lblAuditlevel;
        protected global::System.Web.UI.WebControls.TextBox txtAuditLevel;
        protected global::System.Web.UI.WebControls.Label lblAccount;
        protected global::System.Web.UI.WebControls.TextBox txtAcct;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.DataGrid dgItems;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
