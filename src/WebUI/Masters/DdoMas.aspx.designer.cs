namespace bravoDor.WebUI.Masters
{
    public partial class DdoMas
    {
        protected global::bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblDOCODE;
        protected global::System.Web.UI.WebControls.TextBox txtDOCODE;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDoCode;
        protected global::System.Web.UI.WebControls.Label lblNG;
        protected global::System.Web.UI.WebControls.DropDownList cboDoType;
        protected global::System.Web.UI.WebControls.TextBox txtNG;
        protected global::System.Web.UI.WebControls.Label lblDODESC;
        protected global::System.Web.UI.WebControls.TextBox txtDODESC;
        protected global::System.Web.UI.WebControls.Label lblMAIN_DOCODE;
        protected global::System.Web.UI.WebControls.TextBox txtMAIN_DOCODE;
        protected global::System.Web.UI.WebControls.Label lblSUBCODE;
        protected global::System.Web.UI.WebControls.TextBox txtSUBCODE;
        protected global::System.Web.UI.WebControls.Label lblSTO;
        protected global::System.Web.UI.WebControls.TextBox txtTOCode;
        protected global::System.Web.UI.WebControls.Label lblADD1;
        protected global::System.Web.UI.WebControls.TextBox txtADD1;
        protected global::System.Web.UI.WebControls.TextBox txtADD2;
        protected global::System.Web.UI.WebControls.TextBox txtADD3;
        protected global::System.Web.UI.WebControls.TextBox txtAddress4;
        protected global::System.Web.UI.WebControls.Label lblCHEQUE1;
        protected global::System.Web.UI.WebControls.Label lblCHEQUE2;
        protected global::System.Web.UI.WebControls.TextBox txtCHEQUE1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqcheque1;
        protected global::System.Web.UI.WebControls.TextBox txtCHEQUE2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqcheque2;
        protected global::System.Web.UI.WebControls.Label lblLOGID;
        protected global::System.Web.UI.WebControls.TextBox txtLOGID;
        protected global::System.Web.UI.WebControls.Label lbltan;
        protected global::System.Web.UI.WebControls.TextBox txtTan;
        protected global::System.Web.UI.WebControls.Label lblRegno;
        protected global::System.Web.UI.WebControls.TextBox txtreg;
        protected global::System.Web.UI.WebControls.Label lblState;
        protected global::System.Web.UI.WebControls.TextBox txtState;
        protected global::System.Web.UI.WebControls.Label lblCity;
        protected global::System.Web.UI.WebControls.TextBox txtCity;
        protected global::System.Web.UI.WebControls.Label lblPin;
        protected global::System.Web.UI.WebControls.TextBox txtPin;
        protected global::System.Web.UI.WebControls.Label lblMultiple;
        protected global::System.Web.UI.WebControls.DropDownList cboMultiple;
        protected global::System.Web.UI.WebControls.Label lblPin0;
        protected global::System.Web.UI.WebControls.DropDownList drpSection;
        protected global::System.Web.UI.WebControls.DropDownList cboBAS;
        protected global::System.Web.UI.WebControls.DropDownList cboUnits;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.DataGrid dgItems;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
