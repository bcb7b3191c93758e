namespace bravoDor.WebUI.Masters
{
    public partial class EcsSettDateChange
    {
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::System.Web.UI.HtmlControls.HtmlForm ControlMas;
        protected global::bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected global::System.Web.UI.WebControls.Panel PnlValidation;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblECSSal;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtSalEcsDate;
        protected global::AjaxControlToolkit.CalendarExtender txtSalEcsDate_CalendarExtender;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtbatch;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txtTotalRecord;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtTotalAmount;
        protected global::System.Web.UI.WebControls.Button btnValidate;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Panel PnlUpdation;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.TextBox txtNewSettDate;
        protected global::AjaxControlToolkit.CalendarExtender txtNewSettDate_CalendarExtender;
        protected global::System.Web.UI.WebControls.Label lblReason;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtNewSettDate0;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Label lblMessage2;
        protected global::System.Web.UI.WebControls.Label lblMessage3;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
