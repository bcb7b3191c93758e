namespace bravoDor.WebUI.Masters
{
    public partial class DOSignatureView
    {
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::System.Web.UI.WebControls.TextBox txtDOCode;
        protected global::System.Web.UI.WebControls.Label lblDOCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDOCode;
    }
}
