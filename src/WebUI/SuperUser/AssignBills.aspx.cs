/*
 * Looks up one bill by the token number a super user types, and shows its details read-only.
 * ibtnTokenGo_Click first screens the input with Security.PreventSqlInjection. It then expands the
 * input into the full numeric token with GetFullTokenNo, using a prefix read for the session's
 * TOCode. PopulateForm4BillStatus reads that bill's row from CounterBZ.BillStatusGet into the text
 * boxes, and the details panel is shown. Failures at each step are reported on ErrorLabel1, which
 * Page_Load hides again on every request.
 */
namespace bravoDor.WebUI.SuperUser
{
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    public partial class AssignBills : System.Web.UI.Page
    {
        /// <summary>
        /// Shared error display for every handler; since Page_Load hides it each request, a message
        /// is seen only on the postback that set it.
        /// </summary>
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.SuperUserHeader SuperUserHeader1;
        protected System.Web.UI.WebControls.Label lblTokenNo;
        protected System.Web.UI.WebControls.TextBox txtQTokenNo;
        protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDOCode;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Panel pnlTokendetails;
        protected System.Web.UI.WebControls.Label lbldTokenNo;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
        protected System.Web.UI.WebControls.Label lblDoCode;
        protected System.Web.UI.WebControls.TextBox txtDoCode;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.Label lblBillPresDt;
        protected System.Web.UI.WebControls.TextBox txtBillPresDt;
        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.TextBox txtBillType;
        protected System.Web.UI.WebControls.Label lblBillStatus;
        protected System.Web.UI.WebControls.TextBox txtBillStatus;
        protected System.Web.UI.WebControls.Label lblBillAssignto;
        protected System.Web.UI.WebControls.TextBox txtBillAssignto;
        protected System.Web.UI.WebControls.Label lblBillReassign;
        protected System.Web.UI.WebControls.DropDownList drpUserid;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnClear;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Business-rule objects are created with each page instance, so nothing held in them
        /// survives between postbacks.
        /// </summary>
        CommonBZ common = new CommonBZ();
        CounterBZ counter = new CounterBZ();
        Security objsec = new Security();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Resetting visibility here means handlers must set Visible back to true whenever they
            // write an error.
            ErrorLabel1.Visible = false;
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit so any wiring it adds exists before
            // the framework raises Init for the page.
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

        /// <summary>
        /// Order matters: input screening, then token expansion, then the database read, and only
        /// then showing the panel.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // A rejected input stops the handler before any session or database access, leaving
            // the panel in its previous state.
            if (!objsec.PreventSqlInjection(txtQTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // The expanded token is written back into the details box and that same text is
                // what the bill lookup receives. GetFullTokenNo throws on non-numeric input or a
                // missing TOCode, and the catch below turns that into the shown message.
                txtTokenNo.Text = this.GetFullTokenNo().ToString();
                PopulateForm4BillStatus(txtTokenNo.Text);
                // PopulateForm4BillStatus reports its own failures on ErrorLabel1 without
                // throwing. The panel therefore becomes visible even when the lookup failed or
                // found no row, in which case the fields are blank.
                pnlTokendetails.Visible = true;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Builds the numeric token by left-padding the typed number to 7 digits with zeros and
        /// prefixing the office's token year and STO code (GetChallanFirstPart). For example,
        /// "2014", "0101" and input "123" give 201401010000123. With no row the prefix is empty,
        /// so the result is just the padded input.
        /// </summary>
        private long GetFullTokenNo()
        {
            SqlDataReader sqlReader = null;
            string fullTokenNo = null;
            try
            {
                string finYear = null;
                fullTokenNo = txtQTokenNo.Text;
                // Session["TOCode"] must be set before this call; if it is absent, ToString throws
                // a NullReferenceException that reaches the outer handler's catch.
                sqlReader = common.GetChallanFirstPart(Session["TOCode"].ToString());

                if (sqlReader.Read())
                    finYear = sqlReader.GetValue(0).ToString() + sqlReader.GetValue(1).ToString();
                // PadLeft only adds zeros and never truncates, so input longer than seven
                // characters is kept whole and makes the number longer.
                fullTokenNo = fullTokenNo.PadLeft(7, '0');
                fullTokenNo = finYear + fullTokenNo;
                if (null != (sqlReader))
                    sqlReader.Dispose();
                // Non-digit text raises FormatException and a result beyond the Int64 range raises
                // OverflowException; both go to the caller.
                return Convert.ToInt64(fullTokenNo);

            }
            catch (Exception e)
            {
                // Rethrown so that ibtnTokenGo_Click can show the message; the finally block still
                // disposes the reader first.
                throw e;
            }
            finally
            {
                if (null != (sqlReader))
                    sqlReader.Dispose();
            }
        }
        /// <summary>
        /// Reads only the first row returned for the token and maps columns by ordinal position, so
        /// the order of BillStatusGet's result set must stay as used here.
        /// </summary>
        private void PopulateForm4BillStatus(string strTokenNo)
        {
            SqlDataReader sqlReader = null;
            try
            {
                sqlReader = counter.BillStatusGet(strTokenNo);
                if (sqlReader.Read())
                {
                    // Each column is checked for DBNull before reading. GetString is used on some
                    // columns and throws InvalidCastException if such a column is not text; the
                    // catch below turns that into the error label.
                    txtDoCode.Text = (sqlReader.IsDBNull(1)) ? "" : sqlReader.GetValue(1).ToString();
                    txtDPCode.Text = (sqlReader.IsDBNull(2)) ? "" : sqlReader.GetString(2);
                    txtBillAmount.Text = (sqlReader.IsDBNull(3)) ? "" : sqlReader.GetValue(3).ToString();
                    txtBillPresDt.Text = (sqlReader.IsDBNull(4)) ? "" : sqlReader.GetValue(4).ToString();
                    txtBillStatus.Text = (sqlReader.IsDBNull(5)) ? "" : sqlReader.GetValue(5).ToString();
                    txtBillType.Text = (sqlReader.IsDBNull(8)) ? "" : sqlReader.GetString(8);
                    // Column 20 is compared as text, so a mode stored as a number would not match
                    // "2" or "4".
                    string Payment_Mode = (sqlReader.IsDBNull(20)) ? "" : sqlReader.GetString(20);
                    // Column 10 or 11 is read only when not null and the mode matches. The final
                    // branch reads column 12 with no null check, so a DBNull there raises an
                    // exception that lands in the catch below.
                    if (!sqlReader.IsDBNull(10) && Payment_Mode == "2")
                        sqlReader.GetString(10);
                    else if (!sqlReader.IsDBNull(11) && Payment_Mode == "4")
                        sqlReader.GetString(11);
                    else
                        sqlReader.GetString(12);
                }
                else
                {
                    // Blanking all fields when no row matches stops values from an earlier lookup
                    // from staying on screen.
                    txtDoCode.Text = "";
                    txtDPCode.Text = "";
                    txtBillAmount.Text = "";
                    txtBillPresDt.Text = "";
                    txtBillStatus.Text = "";
                    txtBillType.Text = "";
                }
            }
            catch (Exception e)
            {
                // Errors are shown and swallowed here, so the caller cannot tell a failed read
                // from a successful one.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e.Message;
            }
            finally
            {
                // The reader is disposed on every path, including after an exception.
                if (null != (sqlReader))
                    sqlReader.Dispose();
            }
        }
        /// <summary>
        /// Only the query box and panel are reset; the detail boxes keep their text until the next
        /// lookup overwrites them.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            txtQTokenNo.Text = "";
            pnlTokendetails.Visible = false;
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {

        }

    }
}
