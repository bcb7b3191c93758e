namespace bravoDor.WebUI.PreAudit
{
    public partial class DCRAFinalSettlement
    {
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::System.Web.UI.WebControls.Label lblTapalNo;
        protected global::System.Web.UI.WebControls.TextBox txtTapalNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.Label lblTapalDate;
        protected global::System.Web.UI.WebControls.TextBox txtTapalDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected global::System.Web.UI.WebControls.Label lblAGAuthNo;
        protected global::System.Web.UI.WebControls.TextBox txtAuthNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.Label lblAGAuthDate;
        protected global::System.Web.UI.WebControls.TextBox txtAuthDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.Label lblNameDes;
        protected global::System.Web.UI.WebControls.TextBox txtNameDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtNameDesignation;
        protected global::System.Web.UI.WebControls.Label lblDept;
        protected global::AjaxControlToolkit.ComboBox Drpdept;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDrpdesignaion0;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::AjaxControlToolkit.ComboBox Drpdesignaion;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDrpdesignaion;
        protected global::System.Web.UI.WebControls.Label lblPPONo;
        protected global::System.Web.UI.WebControls.TextBox txtPPONo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.Label lblDOR;
        protected global::System.Web.UI.WebControls.TextBox txtDOR;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblAmount;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.CompareValidator cv;
        protected global::System.Web.UI.WebControls.Label lblDDOCode;
        protected global::System.Web.UI.WebControls.DropDownList drpDDO;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lblTokenno;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnclear;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl I1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.DataGrid dgItems;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
