/*
 * Shows one bill token's details in 27 text boxes and fills them from one of two sources: a row
 * the user picks for editing in the dgItems grid, or a database lookup run when the token number
 * text box changes. The lookup screens the typed text, clears every other box, and builds a full
 * numeric token from the office code held in session and the typed digits. It then reads a single
 * counter-stage row through the business layer and copies its columns into the boxes. Two flags
 * mark edit mode: the token box's Enabled state and the save button's caption. Grid editing sets
 * both and the cancel button restores them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Masters
{
    public class TokenDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Each TextBox below pairs with the Label before it. The 27 boxes from txtTokenNo to
        /// txtNPA_NPBDoneBy are filled in this same order by dgItems_EditCommand (grid cells 1 to
        /// 27) and by txtTokenNo_TextChanged (reader columns 0 to 26).
        /// </summary>
        protected StripHeader Stripheader2;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected Label lblDOCode;
        protected TextBox txtDOCode;
        protected Label lblBillType;
        protected TextBox txtBillType;
        protected Label lblBillSub1;
        protected TextBox txtBillSub1;
        protected Label lblBillSub2;
        protected TextBox txtBillSub2;
        protected Label lblBillAmount;
        protected TextBox txtBillAmount;
        protected Label lblCounterID;
        protected TextBox txtCounterID;
        protected Label lblCounterUserID;
        protected TextBox txtCounterUserID;
        protected Label lblBillStatus;
        protected TextBox txtBillStatus;
        protected Label lblAuditor1;
        protected TextBox txtAuditor1;
        protected Label lblAuditor2;
        protected TextBox txtAuditor2;
        protected Label lblAuditor3;
        protected TextBox txtAuditor3;
        protected Label lblInputBy;
        protected TextBox txtInputBy;
        protected Label lblDateCreated;
        protected TextBox txtDateCreated;
        protected Label lblDateUpdated;
        protected TextBox txtDateUpdated;
        protected Label lblBillPresentedDate;
        protected TextBox txtBillPresentedDate;
        protected Label lblCqDeliveredTo;
        protected TextBox txtCqDeliveredTo;
        protected Label lblCqDeliveredDate;
        protected TextBox txtCqDeliveredDate;
        protected Label lblNoofCheques;
        protected TextBox txtNoofCheques;
        protected Label lblDdoorInd;
        protected TextBox txtDdoorInd;
        protected Label lblChequeNoAlloted;
        protected TextBox txtChequeNoAlloted;
        protected Label lblNPA_NPB;
        protected TextBox txtNPA_NPB;
        protected Label lblNPA_NPB_Date;
        protected TextBox txtNPA_NPB_Date;
        protected Label lblByCashAmount;
        protected TextBox txtByCashAmount;
        protected Label lblByTransferAmount;
        protected TextBox txtByTransferAmount;
        protected Label lblNPA_NPBDoneBy;
        protected TextBox txtNPA_NPBDoneBy;
        /// <summary>
        /// lblMessage carries the "not found" notice from the token lookup, while ErrorLabel1
        /// carries validation and exception messages.
        /// </summary>
        protected Label lblMessage;
        protected Button btnCancel;
        protected Button btnSave;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        /// <summary>
        /// A new page object is built for each request, so these helpers are new on every postback.
        /// bz reads counter-stage rows, common supplies the token prefix, and sec screens typed
        /// text.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        CommonBZ common = new CommonBZ();
        Security sec = new Security();

        #region Page_Load Event
        /// <summary>
        /// Hiding the error label on every load means an error stays visible only on the response
        /// whose handler set it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
        }
        #endregion Page_Load Event

        #region "Web Form Designer generated code"
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the grid's EditCommand handler is
            // attached before the page raises its Init event.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.ID = "TokenDetails";
        }
        #endregion
        #region SaveRecord Method
        /// <summary>
        /// SaveRecord Method 
        /// </summary>
        public void SaveRecord()
        {
        }// End of SaveRecord Method
        #endregion SaveRecord Method

        public void UpdateRecord()
        {
        }
        #region btnSave_Click Event
        /// <summary>
        /// 'btnSave' Click Event 
        /// </summary>
        /// 
        protected void btnSave_Click(object sender, EventArgs e)
        {
        }// `btnSave` Click Event 
        #endregion btnSave_Click Event

        #region btnSearch_Click Event
        /// <summary>
        /// 'btnSearch' Click Event 
        /// </summary>
        /// 
        protected void btnSearch_Click(object sender, EventArgs e)
        {
        }// `btnSearch` Click Event 
        #endregion btnSearch_Click Event
        /// <summary>
        /// Fills the form from the grid row that raised the edit command without querying the
        /// database, so the boxes show the grid's rendered cell text as it stands.
        /// </summary>
        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // The DataGrid renders an empty cell as "&nbsp;", which is turned back into an empty
            // string here. Cells 1 to 27 must stay in the same order as the grid's columns. Cell 0
            // is not read.
            txtTokenNo.Text = (e.Item.Cells[1].Text == "&nbsp;") ? "" : e.Item.Cells[1].Text;
            txtDPCode.Text = (e.Item.Cells[2].Text == "&nbsp;") ? "" : e.Item.Cells[2].Text;
            txtDOCode.Text = (e.Item.Cells[3].Text == "&nbsp;") ? "" : e.Item.Cells[3].Text;
            txtBillType.Text = (e.Item.Cells[4].Text == "&nbsp;") ? "" : e.Item.Cells[4].Text;
            txtBillSub1.Text = (e.Item.Cells[5].Text == "&nbsp;") ? "" : e.Item.Cells[5].Text;
            txtBillSub2.Text = (e.Item.Cells[6].Text == "&nbsp;") ? "" : e.Item.Cells[6].Text;
            txtBillAmount.Text = (e.Item.Cells[7].Text == "&nbsp;") ? "" : e.Item.Cells[7].Text;
            txtCounterID.Text = (e.Item.Cells[8].Text == "&nbsp;") ? "" : e.Item.Cells[8].Text;
            txtCounterUserID.Text = (e.Item.Cells[9].Text == "&nbsp;") ? "" : e.Item.Cells[9].Text;
            txtBillStatus.Text = (e.Item.Cells[10].Text == "&nbsp;") ? "" : e.Item.Cells[10].Text;
            txtAuditor1.Text = (e.Item.Cells[11].Text == "&nbsp;") ? "" : e.Item.Cells[11].Text;
            txtAuditor2.Text = (e.Item.Cells[12].Text == "&nbsp;") ? "" : e.Item.Cells[12].Text;
            txtAuditor3.Text = (e.Item.Cells[13].Text == "&nbsp;") ? "" : e.Item.Cells[13].Text;
            txtInputBy.Text = (e.Item.Cells[14].Text == "&nbsp;") ? "" : e.Item.Cells[14].Text;
            txtDateCreated.Text = (e.Item.Cells[15].Text == "&nbsp;") ? "" : e.Item.Cells[15].Text;
            txtDateUpdated.Text = (e.Item.Cells[16].Text == "&nbsp;") ? "" : e.Item.Cells[16].Text;
            txtBillPresentedDate.Text = (e.Item.Cells[17].Text == "&nbsp;") ? "" : e.Item.Cells[17].Text;
            txtCqDeliveredTo.Text = (e.Item.Cells[18].Text == "&nbsp;") ? "" : e.Item.Cells[18].Text;
            txtCqDeliveredDate.Text = (e.Item.Cells[19].Text == "&nbsp;") ? "" : e.Item.Cells[19].Text;
            txtNoofCheques.Text = (e.Item.Cells[20].Text == "&nbsp;") ? "" : e.Item.Cells[20].Text;
            txtDdoorInd.Text = (e.Item.Cells[21].Text == "&nbsp;") ? "" : e.Item.Cells[21].Text;
            txtChequeNoAlloted.Text = (e.Item.Cells[22].Text == "&nbsp;") ? "" : e.Item.Cells[22].Text;
            txtNPA_NPB.Text = (e.Item.Cells[23].Text == "&nbsp;") ? "" : e.Item.Cells[23].Text;
            txtNPA_NPB_Date.Text = (e.Item.Cells[24].Text == "&nbsp;") ? "" : e.Item.Cells[24].Text;
            txtByCashAmount.Text = (e.Item.Cells[25].Text == "&nbsp;") ? "" : e.Item.Cells[25].Text;
            txtByTransferAmount.Text = (e.Item.Cells[26].Text == "&nbsp;") ? "" : e.Item.Cells[26].Text;
            txtNPA_NPBDoneBy.Text = (e.Item.Cells[27].Text == "&nbsp;") ? "" : e.Item.Cells[27].Text;
            // Locking the token box keeps the number fixed while a row is being edited, and the
            // caption "Update" marks edit mode. btnCancel_Click undoes both.
            txtTokenNo.Enabled = false;
            btnSave.Text = "Update";
        }

        /// <summary>
        /// Leaves edit mode: every box, the token number included, is emptied, the token box is
        /// unlocked, and the button caption goes back to "Save".
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
            txtTokenNo.Enabled = true;
            btnSave.Text = "Save";
        }

        /// <summary>
        /// Unlike ClrForm, this also empties txtTokenNo, so it fits only where the typed token is
        /// no longer needed.
        /// </summary>
        private void ClearForm()
        {
            txtTokenNo.Text = null;
            txtDPCode.Text = null;
            txtDOCode.Text = null;
            txtBillType.Text = null;
            txtBillSub1.Text = null;
            txtBillSub2.Text = null;
            txtBillAmount.Text = null;
            txtCounterID.Text = null;
            txtCounterUserID.Text = null;
            txtBillStatus.Text = null;
            txtAuditor1.Text = null;
            txtAuditor2.Text = null;
            txtAuditor3.Text = null;
            txtInputBy.Text = null;
            txtDateCreated.Text = null;
            txtDateUpdated.Text = null;
            txtBillPresentedDate.Text = null;
            txtCqDeliveredTo.Text = null;
            txtCqDeliveredDate.Text = null;
            txtNoofCheques.Text = null;
            txtDdoorInd.Text = null;
            txtChequeNoAlloted.Text = null;
            txtNPA_NPB.Text = null;
            txtNPA_NPB_Date.Text = null;
            txtByCashAmount.Text = null;
            txtByTransferAmount.Text = null;
            txtNPA_NPBDoneBy.Text = null;
        }

        /// <summary>
        /// Stores the requested page index on the grid. This method does not set or bind the grid's
        /// data itself.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
        }

        protected void dgItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the token lookup when the token box's text changes: screen the text, clear the
        /// other fields, build the full token, read one row and copy it into the form.
        /// </summary>
        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            // If the text fails the screen, the method returns at once, so the boxes keep whatever
            // values they held before.
            if (sec.PreventSqlInjection(txtTokenNo.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            else
            {
                lblMessage.Text = "";
                // ClrForm is used instead of ClearForm because GetFullTokenNo still has to read
                // the typed number from txtTokenNo. The other boxes are cleared before the token
                // is built, so they stay empty when building fails.
                ClrForm();
                long toKenno;
                SqlDataReader dtr;
                try
                {
                    // Any exception while building the token, such as a missing session value or
                    // non-numeric text, is shown through its message and ends the lookup.
                    toKenno = GetFullTokenNo();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                    return;
                }
                // The reader's column order must match the field order below. A column moved in
                // the query shifts values into the wrong boxes.
                dtr = bz.CounterStageGet(toKenno);
                try
                {
                // Only the first row is read. Any further rows for the same token are ignored.
                if (dtr.Read())
                {
                    // Column 0 overwrites the typed short number with the full stored token, so
                    // the box now holds the prefixed value.
                    txtTokenNo.Text = dtr.IsDBNull(0) ? "" : dtr.GetValue(0).ToString();
                    // Text columns are read with GetString, which throws InvalidCastException if
                    // the column is not a string type. Numeric columns, such as 0, 6, 7, 9, 19, 24
                    // and 25, go through GetValue().ToString() instead.
                    txtDPCode.Text = dtr.IsDBNull(1) ? "" : dtr.GetString(1);
                    txtDOCode.Text = dtr.IsDBNull(2) ? "" : dtr.GetString(2);
                    txtBillType.Text = dtr.IsDBNull(3) ? "" : dtr.GetString(3);
                    txtBillSub1.Text = dtr.IsDBNull(4) ? "" : dtr.GetString(4);
                    txtBillSub2.Text = dtr.IsDBNull(5) ? "" : dtr.GetString(5);
                    txtBillAmount.Text = dtr.IsDBNull(6) ? "" : dtr.GetValue(6).ToString();
                    txtCounterID.Text = dtr.IsDBNull(7) ? "" : dtr.GetValue(7).ToString();
                    txtCounterUserID.Text = dtr.IsDBNull(8) ? "" : dtr.GetString(8);
                    txtBillStatus.Text = dtr.IsDBNull(9) ? "" : dtr.GetValue(9).ToString();
                    txtAuditor1.Text = dtr.IsDBNull(10) ? "" : dtr.GetString(10);
                    txtAuditor2.Text = dtr.IsDBNull(11) ? "" : dtr.GetString(11);
                    txtAuditor3.Text = dtr.IsDBNull(12) ? "" : dtr.GetString(12);
                    txtInputBy.Text = dtr.IsDBNull(13) ? "" : dtr.GetString(13);
                    txtDateCreated.Text = dtr.IsDBNull(14) ? "" : dtr.GetString(14);
                    txtDateUpdated.Text = dtr.IsDBNull(15) ? "" : dtr.GetString(15);
                    txtBillPresentedDate.Text = dtr.IsDBNull(16) ? "" : dtr.GetString(16);
                    txtCqDeliveredTo.Text = dtr.IsDBNull(17) ? "" : dtr.GetString(17);
                    txtCqDeliveredDate.Text = dtr.IsDBNull(18) ? "" : dtr.GetString(18);
                    txtNoofCheques.Text = dtr.IsDBNull(19) ? "" : dtr.GetValue(19).ToString();
                    txtDdoorInd.Text = dtr.IsDBNull(20) ? "" : dtr.GetString(20);
                    txtChequeNoAlloted.Text = dtr.IsDBNull(21) ? "" : dtr.GetString(21);
                    txtNPA_NPB.Text = dtr.IsDBNull(22) ? "" : dtr.GetString(22);
                    // Only the exact value "A" maps to "Not Payable After". Every other value,
                    // including the empty string written when column 22 is DBNull, shows "Not
                    // Payable Before".
                    if (txtNPA_NPB.Text == "A") { txtNPA_NPB.Text = "Not Payable After"; }
                    else { txtNPA_NPB.Text = "Not Payable Before"; }
                    txtNPA_NPB_Date.Text = dtr.IsDBNull(23) ? "" : dtr.GetString(23);
                    txtByCashAmount.Text = dtr.IsDBNull(24) ? "" : dtr.GetValue(24).ToString();
                    txtByTransferAmount.Text = dtr.IsDBNull(25) ? "" : dtr.GetValue(25).ToString();
                    txtNPA_NPBDoneBy.Text = dtr.IsDBNull(26) ? "" : dtr.GetString(26);
                }
                else
                {
                    // Because ClrForm ran first, a missing token leaves all boxes but the token
                    // box empty beside this message.
                    lblMessage.Text = "Token Number not found";
                }
                }
                finally
                {
                    // The finally block closes the reader even when a column cast throws, but that
                    // exception is not caught in this method and still propagates.
                    dtr.Close();
                }
            }
        }

        /// <summary>
        /// Builds the full numeric token by placing a two-part prefix, read for the session's
        /// office code, before the typed number.
        /// </summary>
        private long GetFullTokenNo()
        {
            string lsDCode;
            string lsToNo = null;
            string ToCode;
            lsToNo = txtTokenNo.Text;
            SqlDataReader dtr;
            ToCode = null;
            // Session["TOCode"] must be set before this runs. If it is absent, ToString throws
            // NullReferenceException, which the caller catches and shows.
            dtr = common.GetChallanFirstPart(Session["TOCode"].ToString());
            if (dtr.Read())
            {
                // The prefix is columns 0 and 1 of the first row joined as text. A DBNull column
                // adds an empty string, because DBNull.ToString returns "".
                ToCode = dtr.GetValue(0).ToString() + dtr.GetValue(1).ToString();
            }
            // The reader is closed before parsing begins, so a conversion error cannot leave it
            // open.
            dtr.Close();
            // The typed token is left-padded to seven digits and placed after the office's token year
            // and treasury code, as tokens are numbered: "2026" + "0101" + "0000045".
            // Input longer than seven characters is kept whole, not cut. If no treasury code row
            // is found, ToCode stays null and the padded number is used on its own.
            lsDCode = lsToNo.PadLeft(7, '0');
            // A long holds at most 19 digits (9223372036854775807), so a prefix plus padded number
            // of up to 18 digits always fits. With a 7-digit padded number, the prefix can be up
            // to 11 digits.
            lsToNo = ToCode + lsDCode;
            // Convert.ToInt64 throws on non-digit text, on an empty result and on values beyond
            // the range of long. The caller shows that error's message.
            return Convert.ToInt64(lsToNo);
        }

        /// <summary>
        /// Clears every box except txtTokenNo, keeping the typed token available for the lookup
        /// that follows.
        /// </summary>
        private void ClrForm()
        {
            txtDPCode.Text = null;
            txtDOCode.Text = null;
            txtBillType.Text = null;
            txtBillSub1.Text = null;
            txtBillSub2.Text = null;
            txtBillAmount.Text = null;
            txtCounterID.Text = null;
            txtCounterUserID.Text = null;
            txtBillStatus.Text = null;
            txtAuditor1.Text = null;
            txtAuditor2.Text = null;
            txtAuditor3.Text = null;
            txtInputBy.Text = null;
            txtDateCreated.Text = null;
            txtDateUpdated.Text = null;
            txtBillPresentedDate.Text = null;
            txtCqDeliveredTo.Text = null;
            txtCqDeliveredDate.Text = null;
            txtNoofCheques.Text = null;
            txtDdoorInd.Text = null;
            txtChequeNoAlloted.Text = null;
            txtNPA_NPB.Text = null;
            txtNPA_NPB_Date.Text = null;
            txtByCashAmount.Text = null;
            txtByTransferAmount.Text = null;
            txtNPA_NPBDoneBy.Text = null;
        }
}
}
