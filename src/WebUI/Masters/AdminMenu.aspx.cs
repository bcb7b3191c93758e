/*
 * Runs a Web Forms page that, on first load, fills a drawing-officer drop-down from
 * counter.GetAllDOCodes for the session's TOCode, then keeps a typed DO code box and that
 * drop-down in step. Typing a code selects the matching list item, and picking an item writes its
 * value back into the box. Session["gDOCode"] is set only on the typing path. The save button's
 * caption, "Save" or "Update", picks which record method a click runs, and the click first passes
 * the joined text boxes through sec.PreventSqlInjection. Page_Load resets lblMessage, lblMessage1
 * and ErrorLabel1 on every request.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;


namespace WebUI.Masters
{
    public class BankAccountInformation : System.Web.UI.Page
    {
        #region "Webcontrol definitions"
        protected HtmlForm Form1;
        protected Label lblFormTitle;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected Label lblEmpName;
        protected TextBox txtEmpName;
        protected bravoDor.WebUI.UserControls.Bank Bank1;
        protected Label lblAcctNo;
        protected TextBox txtAcctNo;
        protected Label lblDoCode;
        protected TextBox txtDOCode;
        protected DropDownList cboDrawingOfficer;
        protected Button btnSave;
        protected Button btnSearch;
        protected Label lblMessage;
        protected Label lblMessage1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// The helpers are instance fields, and Web Forms builds a new page object per request, so
        /// each request gets its own sec, bz and counter.
        /// </summary>
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();
        CounterBZ counter = new CounterBZ();
        #endregion
       
        protected void Page_Load(object sender, System.EventArgs e)
        {

            // These resets run on postbacks too, so a message set by an earlier click does not
            // carry over to the next response.
            ErrorLabel1.Visible = false;
            lblMessage.Text = null;
            lblMessage1.Text = null;

            // The list is bound only on the first request. With default view state the items come
            // back on postback, and rebinding here would discard the posted selection.
            if (!this.Page.IsPostBack)
            {

                try
                {

                    BindDDOCodes();
                }

                catch (Exception ex)
                {
                    // A missing Session["TOCode"] lands here as the message text of the
                    // ApplicationException that BindDDOCodes throws.
                    ErrorLabel1.ErrorText = ex.Message.ToString();

                }
            }


        }


        #region "Bind DDO Code"

        private void BindDDOCodes()
        {
            try
            {

                System.Data.SqlClient.SqlDataReader dr;

                // Session["TOCode"] must be set before this page runs; if it is null, ToString
                // throws a NullReferenceException, which the catch below rewraps.
                dr = counter.GetAllDOCodes(Session["TOCode"].ToString());

                // The reader is bound directly and closed once binding ends.
                using (dr)
                {
                    cboDrawingOfficer.DataSource = dr;
                    // Item values come from the DOCode column and item text from DODesc.
                    // SyncDOCodeAndDOCombo matches typed codes against these values.
                    cboDrawingOfficer.DataValueField = "DOCode";
                    cboDrawingOfficer.DataTextField = "DODesc";
                    cboDrawingOfficer.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an ApplicationException that carries only the
                // original message, which Page_Load displays.
                throw new ApplicationException(ex.Message);
            }
        }

        protected void txtDOCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The raw typed text is stored before syncing, so for a non-empty box the session
                // keeps the user's casing even though the box is upper-cased afterwards.
                Session["gDOCode"] = txtDOCode.Text;
                SyncDOCodeAndDOCombo();

            }
            catch (Exception Ex)
            {
                // This catches errors from syncing, such as an empty box when the list has no
                // items.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }


        /// <summary>
        /// Reconciles the code box with the drop-down. An empty box takes the selected item's
        /// value; a non-empty box selects the item with that value. Example: typing "d12" looks up
        /// "D12". If that value is listed, it becomes selected. If not, the selection is cleared
        /// and lblMessage says the code is not valid. Either way the box ends as "D12".
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                // SelectedItem is null when the list has no items, so this line throws and
                // txtDOCode_TextChanged reports the error.
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                // FindByValue compares case-sensitively, so only an upper-case list value can
                // match. No match returns null, and IndexOf(null) gives -1, which takes the else
                // branch.
                System.Web.UI.WebControls.ListItem liitem = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int idx = cboDrawingOfficer.Items.IndexOf(liitem);
                if (idx >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = idx;
                }
                else
                {
                    // The typed text is HTML-encoded because a Label writes its Text into the page
                    // without encoding it.
                    lblMessage.Text = HttpUtility.HtmlEncode(txtDOCode.Text) + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                }
            }
            // This runs after both branches, so the box always ends upper-case, even when the code
            // was not found.
            txtDOCode.Text = txtDOCode.Text.ToUpper();
        }


        #endregion

        /// <summary>
        /// Queues a browser alert showing errMessage. Single quotes become double quotes so the
        /// text cannot close the single-quoted JavaScript string; for example, Can't save becomes
        /// Can"t save. Only the first script registered under this page type and the key "change"
        /// is emitted in a request.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            //'to Replace single Quotes with double quotes.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

        #region Web Form Designer generated code

        override protected void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);

        }
        private void InitializeComponent()
        {

        }
        #endregion

        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the picked value into the code box. Unlike the typing path, it does not
            // update Session["gDOCode"].
            txtDOCode.Text = cboDrawingOfficer.SelectedValue.ToString();
        }



        #region ""
        /// <summary>
        /// Clears both message labels and makes no other change; UpdateRecord below does the same.
        /// </summary>
        public void SaveRecord()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
        }
        public void UpdateRecord()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
        }
        protected void btnSave_Click(object sender, System.EventArgs e)
        {

            // The three boxes are joined into one string and checked once. A false result skips
            // the save and shows "Enter valid Input" instead.
            if (sec.PreventSqlInjection(txtAcctNo.Text + txtDOCode.Text + txtEmpName.Text))
            {
                lblMessage.Text = null;
                try
                {
                    // The caption serves as the form's mode and is compared upper-cased, so "Save"
                    // and "SAVE" both match. Any other caption runs neither method.
                    if (btnSave.Text.ToUpper() == "SAVE")
                    {
                        SaveRecord();
                    }
                    else
                        if (btnSave.Text.ToUpper() == "UPDATE")
                        {
                            UpdateRecord();
                        }
                }
                catch (Exception err)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = err.Message;

                }
            }
            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtAcctNo.Text + txtDOCode.Text + txtEmpName.Text))
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                using (System.Data.SqlClient.SqlDataReader dr = null)
                {
                        try
                        {
                            if (dr.Read())
                            {
                                btnSave.Text = "Update";
                            }
                            else
                            {
                                lblMessage.Text = "Data not found";
                            }
                        }

                        catch (Exception ex)
                        {
                            ErrorLabel1.Visible = true;
                            ErrorLabel1.ErrorText = ex.Message;
                        }
                    }
                
            }
            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
        }




        #endregion



    
    }
}
