/*
 * Displays an objection list and a token text for printing, both read on first load from a
 * CheckList user control named CheckList1 found on the page that is the current request's handler.
 * The button panel is shown or hidden on every request from the user type kept in session, and is
 * visible only for Counter, Print and OnlineUser. The return button clears token-related session
 * values and redirects by that same session user type, and the print button writes a script that
 * opens the browser's print dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data.SqlClient;

namespace bravoDor.WebUI
{
    public class PrintObjections : System.Web.UI.Page
    {
        #region Controls
        protected TextBox TextBox1;
        /// <summary>
        /// Assigned only inside the first-load branch of Page_Load, so it is null on postbacks.
        /// </summary>
        private Page obj;
        protected Label Label1;
        protected Panel pnlButtons;
        protected Button noprint;
        protected Button btnPrint;
        protected TextBox txtPrintMsg;
        protected Label lblprttext;
        #endregion

        /// <summary>
        /// Used only by the Counter branch of btnReturn_Click to read control rows for the
        /// session's TOCode.
        /// </summary>
        public BusinessRules.MasterBZ  masBZ =new bravoDor.BusinessRules.MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            Font prtfont = new Font("Verdana", 20);

            if (!Page.IsPostBack)
            {
                obj = (Page)(this.Context.Handler);
                AppGlobal.USER_TYPE  m_objSessiontype = (AppGlobal.USER_TYPE)Session["userTypeid"];

                UserControls.CheckList List2;

                // If the handler page has no CheckList1 control, FindControl returns null and
                // reading ObjectionList on the next line throws.
                List2 = (UserControls.CheckList)obj.FindControl("CheckList1");

                string myObjects = List2.ObjectionList;
                Label1.Text = myObjects;

                string TOKCODE = List2.GetTokenforPrinting;
                // The pre tag keeps the token's spacing and line breaks as written, and PadRight
                // on an empty string appends five spaces after it.
                lblprttext.Text = "<pre>" + TOKCODE + "".PadRight(5,' ')  + "</pre>";




            }
            // Kept outside the IsPostBack check so the panel's visibility is set again on every
            // request; the unboxing cast throws if userTypeid is missing from session.
            AppGlobal.USER_TYPE m_objSessiontype_pnl = (AppGlobal.USER_TYPE)Session["userTypeid"];
            pnlButtons.Visible = (m_objSessiontype_pnl == AppGlobal.USER_TYPE.Counter ||
                                     m_objSessiontype_pnl == AppGlobal.USER_TYPE.Print ||
                                     m_objSessiontype_pnl == AppGlobal.USER_TYPE.OnlineUser);

        }

        #region PresetMethods


        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        #endregion


        #region UserDefinedMethods

        protected void btnReturn_Click(object sender, EventArgs e)
        {
            String m_ReturnPage = null;
            // Token values are reset before the user-type switch, so they are cleared even for a
            // user type that has no redirect case.
            Session["budgetflag"] = "0";
            Session["Tokenno"] = "";
            Session.Remove("NewTokenNo");
            //Check For Session And Redirect User To Respective Module


            AppGlobal.USER_TYPE m_objSessiontype = (AppGlobal.USER_TYPE)Session["userTypeid"];
            // A user type with no case here, such as Print, leaves the user on this page.
            switch (m_objSessiontype)
            {
                case AppGlobal.USER_TYPE.Counter:
                    // The target page is set only when the reader yields at least one row;
                    // otherwise m_ReturnPage is still null when passed to Redirect.
                    SqlDataReader m_dr = masBZ.ControlMasGet(Session["TOCode"].ToString());
                    if (m_dr.HasRows)
                    {
                        while (m_dr.Read())
                        {

                            m_ReturnPage = "Counter/EcsNewCounterMain.aspx";
                        }
                    }
                    m_dr.Close();
                    // Redirect with its default end-response behaviour stops the request here, so
                    // the break after it is not reached.
                    Response.Redirect(m_ReturnPage);
                    break;


                case AppGlobal.USER_TYPE.Auditor1:
                    m_ReturnPage = "Audit/AuditDefault.aspx";
                    Session["Tokenno"] = "";
                    Response.Redirect(m_ReturnPage);
                    break;
                case AppGlobal.USER_TYPE.Auditor2:
                    m_ReturnPage = "Audit/AuditDefault.aspx";
                    Session["Tokenno"] = "";
                    Response.Redirect(m_ReturnPage);
                    break;
                case AppGlobal.USER_TYPE.Auditor3:
                    m_ReturnPage = "Audit/AuditDefault.aspx";
                    Session["Tokenno"] = "";
                    Response.Redirect(m_ReturnPage);
                    break;
                case AppGlobal.USER_TYPE.Input:
                    m_ReturnPage = "Input/InputDefault.aspx";
                    Response.Redirect(m_ReturnPage);
                    break;

                case AppGlobal.USER_TYPE.OnlineUser:

                    Response.Redirect("OnlineUser/OnlineMain.aspx");
                    break;

            }



        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            // Both buttons are hidden first and noprint is made visible again in the same request,
            // so only btnPrint is missing from the rendered page; the written script runs
            // window.print when the browser loads the response.
            btnPrint.Visible = false;
            noprint.Visible = false;
            Response.Write("<script language=javascript> window.print(); </script>");
            noprint.Visible = true;

        }
        #endregion
    }
}
