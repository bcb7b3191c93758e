/*
 * Collects an employee id number, id suffix and date, stores them in session for the pre-audit
 * report pages, and then redirects to the reports menu. On the first request the suffix dropdown
 * is bound from the business layer and a blank "--Select--" entry is put on top. On submit, the id
 * text must pass Security.PreventSqlInjection; if it fails, an error is shown and nothing is
 * stored.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.BusinessRules;
using System.Xml.Xsl;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.PreAuditReports
{
    public class InputForm : System.Web.UI.Page
    { 
        protected PreCommonBZ _objFill;
        /// <summary>
        /// Screening helper used by the submit handler; one instance per page object.
        /// </summary>
        Security sec = new Security();
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblEmpIdNo;
        protected TextBox txtEmpIdNo;
        protected Label lblIdSuffix;
        protected DropDownList drpEMPSuffix;
        protected Label lblbdate;
        protected TextBox txtdate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The list is bound only on the first request, so a postback keeps the items and the
            // user's selection instead of rebinding them.
            if (!this.Page.IsPostBack)
            {
                FillEmpIdSuffix();   
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
           
        }
        #endregion

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtEmpIdNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            // The report pages pass EmpIdNo and EmpIdSuffix straight to their Generate calls. Only
            // the id text is screened here; the suffix comes from the bound list, and the date is
            // stored as typed.
            Session["EmpIdNo"] = txtEmpIdNo.Text;
            Session["EmpIdSuffix"] = drpEMPSuffix.SelectedValue;
            Session["date"] = txtdate.Text;
            Response.Redirect("../PreAuditReports/MainReports.aspx");
        }

        private void FillEmpIdSuffix()
        {
            // The blank item has an empty value, so submitting without a choice stores an empty
            // suffix in session.
            ListItem blankItem = new ListItem("--Select--", "");
            try
            {
                _objFill = new PreCommonBZ();
                drpEMPSuffix.DataSource = _objFill.FillEmpIdSuffix();
                drpEMPSuffix.DataTextField = "EmpIdSuffix";
                drpEMPSuffix.DataValueField = "EmpIdSuffix";
                drpEMPSuffix.DataBind();
                // Inserted after DataBind because binding replaces the existing items and would
                // drop an entry added earlier.
                drpEMPSuffix.Items.Insert(0, blankItem);
            }
            catch (System.Exception Ex)
            {
                // If loading fails, the exception text is shown, and the blank entry is never
                // inserted because the insert comes after the failing call.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText =Ex.Message;
            }
        }

       

        private void imgExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("/WebUI/Admin/Login.aspx");
        }

    }
}
