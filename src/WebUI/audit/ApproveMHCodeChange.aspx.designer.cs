namespace bravoDor.WebUI.audit
{
    public partial class ApproveMHCodeChange
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::System.Web.UI.WebControls.Label lblTreasury;
        protected global::System.Web.UI.WebControls.DropDownList DrpStocode;
        protected global::System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Panel pnlControls;
        protected global::System.Web.UI.WebControls.GridView dgP2;
        protected global::System.Web.UI.WebControls.GridView dgP3;
        protected global::System.Web.UI.WebControls.GridView dgP4;
        protected global::System.Web.UI.WebControls.LinkButton lnkPreviousDetails;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.GridView GridView3;
        protected global::System.Web.UI.WebControls.GridView GridView4;
        protected global::System.Web.UI.WebControls.Button btnApprove;
        protected global::System.Web.UI.WebControls.Button btnReject;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
