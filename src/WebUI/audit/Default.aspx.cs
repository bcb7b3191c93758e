/*
 * Looks up a bill by the token number typed in, or remembered in session, and routes the user
 * according to the bill's status and the application mode. Every request first requires an
 * application mode in session and redirects to login if there is none. A first visit with a
 * remembered token reloads that token automatically. GetTokenDetails reads the bill row and
 * records its codes in session, then does one of three things: fills the BillInfo control in
 * place, transfers to the page named by the status check, or alerts that the token is wrong.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.SystemFrameworks; 
 

namespace bravoDor.WebUI.audit
{
    public class OnlineUserDefault : System.Web.UI.Page
    {
        /// <summary>
        /// Screening helper checked before every token lookup started by the user.
        /// </summary>
        Security sec = new Security();
        /// <summary>
        /// Data-access object supplying the bill row and the online status check.
        /// </summary>
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        protected System.Web.UI.HtmlControls.HtmlForm AuditDefault;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected Label lblTokenNo;
        protected Label lblTokenPrefix;
        protected TextBox txtTokenNo;
        protected ImageButton ibtnTokenGo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblMessage;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Called outside the try, so its redirect is not handled by the catch below; it also
            // sets appMode before any lookup reads it.
            DoFormInit();
            ErrorLabel1.Visible = false;
             
            try
            {
                
                
                if (!this.Page.IsPostBack) 
                {
                    Session["pgAuditUrl"] = "";// clearing session to prevent query screen jump      
                    // ASP.NET session keys are case-insensitive, so this is the entry that
                    // GetTokenDetails clears and PopulateBillInfoControl sets. A token that last
                    // reached the bill view is looked up again here.
                    if (Session["Tokenno"].ToString() != "")
                    {
                        txtTokenNo.Text = Session["TokenNo"].ToString(); 
                        GetTokenDetails();
                    }
                        

                }

                // Cleared on every request, postbacks included.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
            }
            catch (System.Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }
        private void ErrorAlert(string errMessage)
        {
            // A single quote would close the JavaScript string literal built below, so it becomes
            // a double quote; for example, can't becomes can"t.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder script = new System.Text.StringBuilder();

            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n </script>");

            // addScriptTags is false because the builder already writes the script tags. A second
            // registration under the same type and key "change" in one request is not added again.
            ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString(), false);
        }
         
        protected override void OnInit(EventArgs e)
        { 
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
         
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }

        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // A rejected token stops here, before any database lookup.
            if (!sec.PreventSqlInjection(txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            GetTokenDetails();
        }
       /// <summary>
       /// Fills BillInfo1 in a fixed order: fetch by token, populate, bind both sub lists, then
       /// select billSub1. GetTokenDetails calls it only when the status check answers "root".
       /// </summary>
       private void PopulateBillInfoControl()
        {
            try
            {
                long tokenno = 0;
                // Text that is not a valid 64-bit number throws, and the catch shows the message;
                // a value of zero or less leaves the control untouched.
                tokenno = Convert.ToInt64(txtTokenNo.Text);
                if (tokenno > 0)
                {
                    this.BillInfo1.GetBillDetailsByTokenNo(tokenno);
                    this.BillInfo1.PopulateBillInfo();
                    // Refills the entry GetTokenDetails cleared, so the next first load of this
                    // page reloads this token.
                    Session["tokenno"] = tokenno;
                    BillInfo1.BindBillSub1();
                    BillInfo1.BindBillSub2();
                    BillInfo1.BillSub1SelectedValue = BillInfo1.billSub1;
                }
                
            }
            catch (System.Exception Ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            
        }
        private long GetFullTokenNo()
        {
            System.Data.SqlClient.SqlDataReader rsTemp = null;

            string strTokenNo=null;
            try
            {
                string SLCode = null;
                strTokenNo = txtTokenNo.Text;
                rsTemp = common.GetFullTokenNo(Session["TOCode"].ToString()); ;

                if (rsTemp.Read())
                {
                    SLCode = rsTemp.IsDBNull(0) ? "" : rsTemp.GetString(0);
                }
                strTokenNo = strTokenNo.PadLeft(7, '0');
                strTokenNo = (SLCode + strTokenNo);
                if (rsTemp != null) rsTemp.Dispose();
                return Convert.ToInt64(strTokenNo);
            }
            catch (System.Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
                return 0;
            }
            finally
            {
                if (rsTemp != null) rsTemp.Dispose();
            }
        }
        /// <summary>
        /// Set from session by DoFormInit on each request; it decides whether the online-submission
        /// status check runs.
        /// </summary>
        AppGlobal.APP_MODE appMode;
        private void DoFormInit()
        {
         
            object objMode = Session["appmode"];
            if (objMode == null)
            {
                // With no mode in session, the user is sent to the login page with a message.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
             
            this.appMode = (AppGlobal.APP_MODE)objMode;
        }
        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            GetTokenDetails();
        }

        
        /// <summary>
        /// Resolves the token in the text box against the bill data and decides where the user goes
        /// next. The remembered token and the temporary sub value are cleared first, so a lookup
        /// that fails leaves nothing for Page_Load to reload.
        /// </summary>
        private void GetTokenDetails()
        {
            System.Data.SqlClient.SqlDataReader rsTemp = null;
            Session["Tokenno"] = "";
            Session["tempbillsub1"] = null;
            try
            {
                
                lblMessage.Text = null;
                string str = null;
                long tokenno;
                short usertype = Convert.ToInt16(Session["userTypeid"]);
                string Uid = Session["userid"].ToString();
                // Non-numeric or out-of-range text throws here, and the catch shows the message on
                // the error label.
                tokenno = Convert.ToInt64(txtTokenNo.Text);
                rsTemp = common.GetBillDetailsByTokenNo(tokenno);
                if (rsTemp.Read())
                {
                    // Columns are read by position: 10 is the forward status (null becomes empty),
                    // 2 is the DO code and 3 is the bill type code. Both codes are saved before
                    // any routing.
                    string Fwdstatus = rsTemp.IsDBNull(10) ? "" : rsTemp.GetValue(10).ToString();
                    Session["DOCode"] = rsTemp.GetValue(2).ToString();
                    Session["sBillTypecode"] = rsTemp.GetValue(3).ToString();
                 
                    // The status check runs only in online bill submission mode with forward
                    // status "99". In every other case str stays null, which leads to the "not
                    // correct in this level" alert.
                    if (appMode == AppGlobal.APP_MODE.ONLINE_BILL_SUBMISSION )
                    {
                        if (Fwdstatus == "99")
                        {
                            str = common.CheckBillStatus4OnlineProcess(tokenno, usertype);
                        }

                    }

                    if (str != null)
                    {
                        // "root" means the bill is handled on this page; the method returns after
                        // filling the control, and the finally still disposes the reader.
                        if (str == "root")
                        {
                            PopulateBillInfoControl();
                            return;
                        }

                        Session["tokenno"] = tokenno;
                        // Any other answer is treated as a page path; the token is stored first so
                        // the target page can read it from session.
                        Server.Transfer(str);
                    }
                    else
                    {
                        
                        ErrorAlert("Token Number is not correct in this level");
                        lblMessage.Text = "Token Number is not correct in this level";
                    }

                }
                else
                {
                    // No bill row matched the token.
                    ErrorAlert("Incorrect Token Number");
                    lblMessage.Text = "Incorrect Token Number";

                }
            }
            catch (System.Exception Ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally { if (rsTemp != null) rsTemp.Dispose(); }
        }
    }
}
