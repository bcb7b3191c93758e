namespace bravoDor.WebUI.audit
{
    public partial class EmployeeDetailsDisplay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.GridView GridEmployeeDetails;
    }
}
