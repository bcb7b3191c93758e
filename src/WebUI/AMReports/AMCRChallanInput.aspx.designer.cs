namespace bravoDor.WebUI.AMReports {
    
    
    public partial class AMCRChallanInput {
        
        /// <summary>
        /// CRChallanInput control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm CRChallanInput;
        
        /// <summary>
        /// TopHeader1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        
        /// <summary>
        /// lblHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHeader;
        
        /// <summary>
        /// lblChallanNo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblChallanNo;
        
        /// <summary>
        /// CboChallanYear control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList CboChallanYear;
        
        /// <summary>
        /// DrpStocode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList DrpStocode;
        
        /// <summary>
        /// txtChallanNo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
        
        /// <summary>
        /// ibtnTokenGo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// cboPaymentType control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList cboPaymentType;
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// txtDOCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDOCode;
        
        /// <summary>
        /// cboDrawingOfficer control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        
        /// <summary>
        /// Label3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label3;
        
        /// <summary>
        /// cboDOType control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList cboDOType;
        
        /// <summary>
        /// Label4 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label4;
        
        /// <summary>
        /// txtDPCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDPCode;
        
        /// <summary>
        /// revDPCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDPCode;
        
        /// <summary>
        /// lblDateofTr control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDateofTr;
        
        /// <summary>
        /// txtDateofTr control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDateofTr;
        
        /// <summary>
        /// Label5 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label5;
        
        /// <summary>
        /// rfvDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
        
        /// <summary>
        /// RegularExpressionValidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        /// <summary>
        /// Label6 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label6;
        
        /// <summary>
        /// txtBillAmount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtBillAmount;
        
        /// <summary>
        /// lblAmsign control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblAmsign;
        
        /// <summary>
        /// DDLAMSign control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList DDLAMSign;
        
        /// <summary>
        /// rvDDLAMSign control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvDDLAMSign;
        
        /// <summary>
        /// CRDetails1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.CRDetails CRDetails1;
        
        /// <summary>
        /// lblMessage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        /// <summary>
        /// btnSave control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSave;
        
        /// <summary>
        /// btnDelete control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnDelete;
        
        /// <summary>
        /// btnClear control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnClear;
        
        /// <summary>
        /// ErrorLabel1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        
        /// <summary>
        /// Footer1 control.
        /// </summary>
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
