namespace bravoDor.WebUI.Masters
{
    public partial class BankChallanDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator revFromDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator revDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revToDate;
        protected global::System.Web.UI.WebControls.Label lblBAnkName;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator revBank;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
