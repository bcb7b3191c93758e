/*
 * Collects a list of receipt rows (code, amount, remarks) in a DataSet kept in
 * Session["Receipts"]. A running serial number and amount total are kept in ViewState under "slno"
 * and "amount". btnAdd_Click uppercases the typed code and checks its length, then its presence
 * through CounterBZ.GetDPCodecheck, then its check digit. It then prefixes the code with
 * Session["gDPCode_RR"] and either appends a row or rewrites the row picked by the grid's edit
 * command. Deleting renumbers the rows so serial numbers stay equal to grid positions plus one.
 * The host page reads the results through DataSetXml, PayBreakupTotal and RowsCount, and can
 * preload rows with PopulatRefundsReceipts.
 */
namespace bravoDor.WebUI.UserControls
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

    public partial class AMReciptDetails : UserControl
    {
        protected System.Web.UI.WebControls.Label lblColHead1;
        protected System.Web.UI.WebControls.Label lblColHead2;
        protected System.Web.UI.WebControls.Label lblColHead3;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.RegularExpressionValidator revAmount;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.DataGrid dgRefP2;
        protected System.Web.UI.WebControls.Label lblHint;

        CommonBZ common = new CommonBZ();
        CounterBZ counter = new CounterBZ();

        /// <summary>
        /// Display-only total summed from grid cells during binding; it starts at zero with each
        /// control instance and is separate from the ViewState "amount" total.
        /// </summary>
        double runningTotal;
        /// <summary>
        /// Cell text that Double.Parse cannot read leaves the total unchanged and shows the parse
        /// error in lblHint instead of throwing.
        /// </summary>
        private void CalcTotal(string _amt)
        {
            try
            {
                runningTotal = runningTotal + Double.Parse(_amt);
            }
            catch (Exception ex)
            {
                lblHint.Text = ex.Message;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any earlier hint so only messages from this postback are shown.
            lblHint.Text = "";
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Uppercased before any check, so validation, storage and the duplicate test all see
            // the same case.
            txtDPCode.Text = txtDPCode.Text.ToUpper();
            // Only the 11-character part is typed; the session prefix supplies the rest of the
            // stored code.
            if (txtDPCode.Text.Length != 11)
            {
                lblHint.Text = "DPcode must be of 15 digit length";
                return;
            }
            lblHint.Text = "";
            // The database presence check runs before the check-digit test; each sets lblHint
            // itself when it returns false.
            if (!this.CheckDPCode())
                return;
            if (!ValidateDPCode())
                return;
            // The button caption doubles as the mode flag: the edit command sets it to "Update"
            // and a successful update sets it back to "Add".
            if (btnAdd.Text == "Add")
            {
                string dpcode = txtDPCode.Text;
                // The prefixed code is put in the text box during the call so that
                // AddRow2DataSet's duplicate message shows the full code, then the typed part is
                // restored.
                txtDPCode.Text = Session["gDPCode_RR"].ToString() + txtDPCode.Text;
                AddRow2DataSet(txtDPCode.Text, Convert.ToDecimal(txtAmount.Text), txtRemarks.Text);
                txtDPCode.Text = dpcode;
                txtAmount.Text = "0";
            }
            else if (btnAdd.Text == "Update")
            {
                UpdateRowInDataSet();

            }

        }
        /// <summary>
        /// Does nothing if a table already exists in session. Otherwise it resets the counters and
        /// builds a table whose SlNo and Code columns are unique, so repeating either raises
        /// ConstraintException when a row is added.
        /// </summary>
        private void MakeNewTable()
        {
            if (Session["Receipts"] != null) // Table exists
                return;

            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            InitSessionVars();
            DataColumn dc;

            dc = new DataColumn("SlNo", Type.GetType("System.Int32"));
            dc.Unique = true;
            dt.Columns.Add(dc);

            dc = new DataColumn("Code", Type.GetType("System.String"));
            dc.Unique = true;
            dt.Columns.Add(dc);

            // Amount is held as text; totals are tracked in ViewState rather than summed from this
            // column.
            dc = new DataColumn("Amount", Type.GetType("System.String"));
            dt.Columns.Add(dc);

            dc = new DataColumn("Remarks", Type.GetType("System.String"));
            dt.Columns.Add(dc);

            dt.NewRow();
            ds.Tables.Add(dt);

            Session["Receipts"] = ds;

        }

        /// <summary>
        /// Adds one row and updates the counters. ViewState is updated only after Rows.Add
        /// succeeds, so a rejected duplicate leaves the serial number and total unchanged. The grid
        /// is rebound on both outcomes.
        /// </summary>
        private void AddRow2DataSet(string code, decimal amount, string remarks)
        {
            lblHint.Text = "";
            if (Session["Receipts"] == null)
                this.MakeNewTable();
            DataSet ds = (DataSet)Session["Receipts"];
            DataTable dt = ds.Tables[0];
            try
            {
                int slNo;
                decimal runningTotal = 0;

                // Convert.ToDecimal(null) returns 0, so a missing ViewState entry counts as a zero
                // total.
                runningTotal = Convert.ToDecimal(ViewState["amount"]) + amount;

                // With "slno" at 2 the new row gets serial 3, which keeps serials equal to
                // positions plus one.
                slNo = Convert.ToInt32(ViewState["slno"]) + 1;
                DataRow dr = dt.NewRow();
                dr["slno"] = slNo;
                dr["code"] = code;
                dr["amount"] = amount;
                dr["remarks"] = remarks;

                // Rows.Add throws ConstraintException for a repeated Code or SlNo before any
                // counter changes.
                dt.Rows.Add(dr);
                ViewState["slno"] = slNo;
                ViewState["amount"] = runningTotal;
                ClearInputRow();
                Session["Receipts"] = ds;
            }
            catch (ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(ex.Message);
            }
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        /// <summary>
        /// Rewrites the row whose serial is in ViewState["editingItem"] and moves the total by the
        /// difference. For example, an amount changed from 500 to 700 gives a delta of -200, and
        /// subtracting it raises the total by 200.
        /// </summary>
        private void UpdateRowInDataSet()
        {
            DataSet ds = (DataSet)Session["Receipts"];

            int slNo = Convert.ToInt32(ViewState["editingItem"]);
            string dpCode = slNo.ToString();
            decimal deltaAmt = 0;

            // If no row has that serial, foundRows is empty and indexing it throws
            // IndexOutOfRangeException.
            DataRow[] foundRows = ds.Tables[0].Select("slno='" + slNo + "'");
            ds.Tables[0].AcceptChanges();
            try
            {
                // A code that collides with another row throws here. The return then leaves the
                // amount and remarks untouched and the button still reads "Update".
                foundRows[0]["code"] = Session["gDPCode_RR"].ToString() + txtDPCode.Text;
            }
            catch (ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(ex.Message);
                return;
            }
            deltaAmt = (Convert.ToDecimal(foundRows[0]["amount"]) - Convert.ToDecimal(txtAmount.Text));
            foundRows[0]["amount"] = txtAmount.Text;
            foundRows[0]["remarks"] = txtRemarks.Text;
            ds.Tables[0].AcceptChanges();

            btnAdd.Text = "Add";
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
            ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - deltaAmt;
            this.ClearInputRow();
            return;

        }
        private void ClearInputRow()
        {
            txtAmount.Text = "0";
            txtRemarks.Text = "";
        }
        /// <summary>
        /// Grid index plus one is the serial, which holds because DeleteRow renumbers. The code
        /// shown skips the first four stored characters and takes the next 11. That gives back the
        /// typed part when the prefix is four characters long. A stored code shorter than 15
        /// characters makes Substring throw.
        /// </summary>
        private void PopulateInputRow(int editItemIndex)
        {
            DataSet ds = (DataSet)Session["Receipts"];
            int slNo = editItemIndex + 1;
            string dpCode = slNo.ToString();

            DataRow[] foundRows = ds.Tables[0].Select("slno='" + slNo + "'");

            object[] foundRowArr = foundRows[0].ItemArray;
            txtDPCode.Text = foundRowArr[1].ToString().Substring(4, 11);
            txtAmount.Text = foundRowArr[2].ToString();
            txtRemarks.Text= foundRowArr[3].ToString();
        }
        /// <summary>
        /// Thin wrapper so both validation paths create a fresh CheckDigit per call.
        /// </summary>
        private bool doCheckDigit(string DPCode, string nature)
        {
            CheckDigit checkDigit = new CheckDigit();
            return checkDigit.DoCheckDigit(DPCode, nature);
        }

        /// <summary>
        /// Deletes the row at the given grid position and renumbers the rows after it.
        /// AcceptChanges first makes every row Unchanged, so Delete only marks it and the foreach
        /// can continue; without it, a row added this session would be removed mid-loop. For
        /// example, with serials 1,2,3 and index 1 deleted, the third row becomes serial 2 and the
        /// counter ends at 2.
        /// </summary>
        private void DeleteRow(int itemIndex)
        {
            DataSet ds = (DataSet)Session["Receipts"];
            DataRowCollection drc = ds.Tables[0].Rows;
            ds.Tables[0].AcceptChanges();
            int cnt = 0;
            bool found = false;
            decimal deductAmt;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (cnt == itemIndex)
                {
                    deductAmt = Convert.ToDecimal(dr["amount"]);
                    dr.Delete();
                    found = true;
                    ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - deductAmt;
                }
                if (found)
                {
                    // cnt is the row's old zero-based position, which equals its new one-based
                    // serial once an earlier row is gone.
                    if (cnt > itemIndex) dr["slno"] = cnt;
                }
                cnt += 1;
            }
            // cnt counted every row before the delete, so subtracting one gives the remaining row
            // count used as the next serial base.
            cnt = cnt - 1;
            ViewState["slno"] = cnt;
            // Commits the renumbering and physically removes the row marked as deleted before the
            // grid is rebound.
            ds.Tables[0].AcceptChanges();
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }
        protected void dgRefP2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the one-based serial of the clicked row, switches the button to update mode and
        /// copies the row into the inputs.
        /// </summary>
        private void dgRefP2_EditCommand(object source, DataGridCommandEventArgs e)
        {
            int editIndex = e.Item.ItemIndex;
            ViewState["editingItem"] = editIndex + 1;
            btnAdd.Text = "Update";
            PopulateInputRow(editIndex);
       }

        private void dgRefP2_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            DeleteRow(e.Item.ItemIndex);
        }

        private void btnDone_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds a 15-character code from the first four prefix characters plus the 11 typed
        /// ones and tests its check digit as nature "R". Substring(11, 3) needs at least 14
        /// characters, which the 4+11 length check in btnAdd_Click guarantees.
        /// </summary>
        private bool ValidateDPCode()
        {
            string tmpCode = this.Session["gDPCode_RR"].ToString().Substring(0,4) + txtDPCode.Text;
            string validCode = tmpCode.Substring(0, 4);
            string serialNo = tmpCode.Substring(11, 3);

            bool retVal;
            string nature = "R";

            retVal = doCheckDigit(tmpCode, nature);
            if (retVal == false)
            {
                lblHint.Text = "Pl. verify your 15digit DP Code ";
                lblHint.Text += HttpUtility.HtmlEncode(tmpCode);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Serialises the whole session data set to XML for the host page, or returns null before
        /// any table exists.
        /// </summary>
        public string DataSetXml
        {
            get
            {
                if (Session["Receipts"] != null)
                {
                    DataSet ds = (DataSet)Session["Receipts"];
                    return ds.GetXml().ToString();
                }
                else
                    return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// The decimal total is rounded to a whole number by Convert.ToInt64, which rounds half to
        /// even: 1250.5 becomes 1250.
        /// </summary>
        public long PayBreakupTotal
        {
            get
            {
                if (ViewState["amount"] != null)
                {
                    return Convert.ToInt64(ViewState["amount"]);
                }
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// The last serial number, which equals the row count because deletes renumber the rows.
        /// </summary>
        public int RowsCount
        {
            get
            {
                if (ViewState["slno"] != null)
                {
                    return Convert.ToInt32(ViewState["slno"]);
                }
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Resets only the counters; the session table and its rows stay as they are.
        /// </summary>
        public void InitSessionVars()
        {
            ViewState["slno"] = 0;
            ViewState["amount"] = 0;
        }
        /// <summary>
        /// Drops the table and counters. MakeNewTable then finds no table, builds an empty one and
        /// sets the counters to zero, and the emptied grid is rebound.
        /// </summary>
        public void ClearSessionVars()
        {
            Session.Remove("DPCode");
            txtDPCode.Text = "";
            ViewState.Remove("slno");
            ViewState.Remove("amount");
            Session.Remove("Receipts");
            this.MakeNewTable();
            if (Session["Receipts"] != null)
            {
                dgRefP2.DataSource = ((DataSet)Session["Receipts"]).Tables[0].DefaultView;
                dgRefP2.DataBind();
            }
        }
        /// <summary>
        /// Rows already in the session table are kept while the counters restart at zero, so a
        /// repeated SlNo is rejected by AddRow2DataSet's duplicate handling. Amounts pass through
        /// Convert.ToInt64, which drops fractions by rounding, and codes are stored as read,
        /// without the session prefix.
        /// </summary>
        public void PopulatRefundsReceipts(long ChallanNo)
        {
            this.MakeNewTable();
            this.InitSessionVars();
            SqlDataReader sqlReader = null;
            try
            {
                sqlReader = common.R2Get(ChallanNo);
                while (sqlReader.Read())
                {
                    AddRow2DataSet(sqlReader.GetString(0), (decimal)Convert.ToInt64(sqlReader.GetValue(1)), sqlReader.GetValue(2).ToString());
                }
            }
            finally
            {
                if (sqlReader != null)
                    sqlReader.Close();
            }
        }
        /// <summary>
        /// True only for the uppercase letters A through J.
        /// </summary>
        private bool isCharInA2J(char digit)
        {
            if (digit >= 'A' && digit <= 'J')
                return true;
            return false;
        }

        /// <summary>
        /// Item rows add cell 4's text to the display total and the footer shows the sum. Cell 4
        /// depends on the grid's column layout in the markup.
        /// </summary>
        private void dgRefP2_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                this.CalcTotal(e.Item.Cells[4].Text); 
            }
            else if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[0].Text = "Total";
                e.Item.Cells[0].CssClass = "footertxtbold";

                e.Item.Cells[4].Text = runningTotal.ToString();
                e.Item.Cells[4].CssClass = "footertxtbold";
            }  
        }

        protected void txtDPCode_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the prefixed full code against the database. A null or empty result counts as
        /// absent, and an exception is shown in lblHint and returns false.
        /// </summary>
        private bool CheckDPCode()
        {
            string Code_Pres_Value=null;
            string dpCode=this.Session["gDPCode_RR"].ToString()+txtDPCode.Text;
            try
            {
                Code_Pres_Value = counter.GetDPCodecheck(dpCode);
                if (Code_Pres_Value == null || Code_Pres_Value == "")
                {
                    lblHint.Text = "Dpcode is not available in BudSub Table";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                lblHint.Text = ex.Message;
            }
            return false;
        }
    }
}
