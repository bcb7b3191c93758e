namespace bravoDor.WebUI.MiseReports
{
    public partial class CPS
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected global::System.Web.UI.WebControls.Label lblMonth;
        protected global::System.Web.UI.WebControls.DropDownList DDLMonth;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvmonth;
        protected global::System.Web.UI.WebControls.Label lblYear;
        protected global::System.Web.UI.WebControls.DropDownList DDLyear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RefYear;
        protected global::System.Web.UI.WebControls.Button BtnCheck;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl frame1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
