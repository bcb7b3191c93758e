/*
 * Lets a user build a list of receipt rows, each a deposit code with an amount and remarks. The
 * list is kept as a DataSet in Session["Receipts"] and shown in the dgRefP2 grid. btnAdd_Click
 * checks the typed 11-character code, prefixed by Session["gDPCode_RR"], through the business
 * layer and the check-digit rules. It then adds a row, or updates the row chosen through the
 * grid's Edit command. ViewState holds the last serial number ("slno") and the amount total
 * ("amount"), which every add, update and delete keeps in step with the table; the hosting page
 * can preload rows from a challan and read the XML, total and row count.
 */
namespace bravoDor.WebUI.UserControls
{
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    public class ReceiptDetails : System.Web.UI.UserControl
    {
        protected Input Input1;
        protected System.Web.UI.WebControls.Button btnDone;
        /// <summary>
        /// Business-layer objects: common supplies challan rows for preloading, and counter
        /// supplies the deposit code lookups used by btnAdd_Click and CheckDPCode.
        /// </summary>
        private CommonBZ common = new CommonBZ();
        private CounterBZ counter = new CounterBZ();
        /// <summary>
        /// Reset to zero on every Page_Load and raised only by CalcTotal; the grid footer does not
        /// read it.
        /// </summary>
        private double runningTotal = 0;
        private int sum;
        /// <summary>
        /// Grid footer total printed by dgRefP2_ItemDataBound. A new control instance is created on
        /// each request, so this starts at 0 and reflects only what the add, update, delete or
        /// preload code summed into it earlier in the same request.
        /// </summary>
        private long test;
        protected System.Web.UI.WebControls.Label lblColHead1;
        protected System.Web.UI.WebControls.Label lblColHead2;
        protected System.Web.UI.WebControls.Label lblColHead3;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected System.Web.UI.WebControls.DropDownList drpDPCode;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.RegularExpressionValidator revAmount;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.DataGrid dgRefP2;
        protected System.Web.UI.WebControls.Label lblHint;

        /// <summary>
        /// Parses with the current culture and adds to runningTotal; a value that fails to parse
        /// leaves the total unchanged and shows the exception text in lblHint.
        /// </summary>
        private void CalcTotal(string _amt)
        {
            try
            {
                this.runningTotal += double.Parse(_amt);
            }
            catch (Exception e)
            {
                lblHint.Text = e.Message;
            }
        }

        /// <summary>
        /// Clears the message from the previous postback, so lblHint shows only the outcome of this
        /// request's handlers.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.runningTotal = 0;
            lblHint.Text = "";
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent attaches the grid's Edit, Delete and ItemDataBound handlers before
        /// base.OnInit, so they are in place when the grid raises those events later in the
        /// request.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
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
            this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
            this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);
            this.dgRefP2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRefP2_ItemDataBound);
        }
        #endregion


        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The code is uppercased in the textbox itself, so the uppercased form is what
                // gets stored and redisplayed.
                txtDPCode.Text = txtDPCode.Text.ToUpper();
                // The length test applies whether the text was typed or copied from drpDPCode; for
                // example, a 10-character entry stops here before any lookup.
                if (txtDPCode.Text.Length != 11)
                {
                    lblHint.Text = "DPcode must be of 11 digit length";
                    return;
                }
                else
                {
                    lblHint.Text = "";
                }
                // After BindRecDPCode switches to the dropdown, the textbox is hidden and the
                // existence and check-digit tests are skipped.
                if (txtDPCode.Visible == true)
                {
                    if (!CheckDPCode())
                    {
                        return;
                    }
                    if (!ValidateDPCode())
                    {
                        return;
                    }
                }

                // The lookup uses the full prefixed code. With deposit type "Y" the code must be
                // found (at least one row), and with "N" it must not be found; any other value
                // skips both tests.
                SqlDataReader toread = null;
                toread = counter.GetDPCodeforRefund_Receipt(Session["gDPCode_RR"].ToString() + txtDPCode.Text, Session["DepositTypeForValidation"].ToString());

                DataTable dt = new DataTable();
                dt.Load(toread);
                if (dt.Rows.Count == 0 && Session["DepositTypeForValidation"].ToString() == "Y")
                {
                    lblHint.Text = "15 Digit DPCode Not Valid - " + Session["gDPCode_RR"].ToString() + txtDPCode.Text;
                    return;
                }
                if (dt.Rows.Count >= 1 && Session["DepositTypeForValidation"].ToString() == "N")
                {
                    lblHint.Text = "15 Digit DPCode Funds_Remittance Not Valid  - " + Session["gDPCode_RR"].ToString() + txtDPCode.Text;
                    return;
                }
                else
                {
                    lblHint.Text = "";
                }
                // The caption selects the mode: dgRefP2_EditCommand sets it to "Update" and
                // UpdateRowInDataSet sets it back to "Add".
                if (btnAdd.Text == "Add")
                {
                    string ss = txtDPCode.Text;
                    // The prefix is attached only while the row is added, so the stored Code is
                    // prefix plus code, and the textbox returns to the 11 typed characters
                    // afterwards.
                    txtDPCode.Text = Session["gDPCode_RR"].ToString() + txtDPCode.Text;
                    this.AddRow2DataSet1(txtDPCode.Text, Convert.ToDecimal(txtAmount.Text), txtRemarks.Text);
                    txtDPCode.Text = ss;
                    txtAmount.Text = "0"; // clear to receive next row values
                }
                else if (btnAdd.Text == "Update")
                {
                    this.UpdateRowInDataSet();
                }
            }
            catch (Exception ex)
            {
                // Any failure here, for example an amount Convert.ToDecimal cannot read or a
                // missing Session key, ends as a message in lblHint.
                lblHint.Text = ex.Message.ToString();
            }
        }

        /// <summary>
        /// Creates the empty receipts table at most once per session. If Session["Receipts"]
        /// already exists, nothing happens, and the counters are not reset either.
        /// </summary>
        private void MakeNewTable()
        {
            if (Session["Receipts"] != null) return;

            DataSet ds = new DataSet();
            DataTable dtGrid = new DataTable();
            // The counters are reset together with the new table, so serial numbers restart at 1.
            this.InitSessionVars();

            //CreateGrid into memory
            DataColumn dc = new DataColumn("SlNo",
                System.Type.GetType("System.Int32"));
            // Unique SlNo and Code columns make Rows.Add throw ConstraintException for a repeated
            // serial number or full code, which the add methods report as a duplicate.
            dc.Unique = true;
            dtGrid.Columns.Add(dc);

            dc = new DataColumn("Code",
                System.Type.GetType("System.String"));
            dc.Unique = true;
            dtGrid.Columns.Add(dc);

            // Amount is a string column. The add methods store a decimal and UpdateRowInDataSet
            // stores the textbox text, and the running total lives in ViewState rather than being
            // computed from this column.
            dc = new DataColumn("Amount",
                System.Type.GetType("System.String"));
            dtGrid.Columns.Add(dc);

            dc = new DataColumn("Remarks",
                System.Type.GetType("System.String"));
            dtGrid.Columns.Add(dc);

            DataRow drImtem = dtGrid.NewRow();
            ds.Tables.Add(dtGrid);
            Session["Receipts"] = ds;
        }

        /// <summary>
        /// Appends one row for btnAdd_Click. The next serial is ViewState slno + 1 and the new
        /// total is ViewState amount + amount, with a missing entry converting to 0. The counters
        /// are written only after Rows.Add succeeds, so a rejected duplicate leaves them unchanged,
        /// and the grid is rebound either way. Example: with slno 2 and amount 150, adding 50 gives
        /// a row with SlNo 3 and ViewState values 3 and 200.
        /// </summary>
        private void AddRow2DataSet1(String code, Decimal amount, string remarks)
        {
            lblHint.Text = "";
            if (Session["Receipts"] == null)
                this.MakeNewTable();

            DataSet ds = (DataSet)Session["Receipts"];
            DataTable dt = ds.Tables[0];
            try
            {
                decimal amt = new decimal(0);
                amt = Convert.ToDecimal(this.ViewState["amount"]) + amount;

                int slNo = Convert.ToInt32(this.ViewState["slno"]) + 1;

                DataRow dr = dt.NewRow();
                // The lower-case names still reach SlNo, Code, Amount and Remarks because
                // DataTable column lookup falls back to a case-insensitive match.
                dr["slno"] = slNo;
                dr["code"] = code;
                dr["amount"] = amount;
                dr["remarks"] = remarks;
                dt.Rows.Add(dr);
                this.ViewState["slno"] = slNo;
                this.ViewState["amount"] = amt;

                ClearInputRow();
                // The footer total receives the new running total, for example 200 in the example
                // above.
                test = test + Convert.ToInt64(amt);
                Session["Receipts"] = ds;
            }
            catch (System.Data.ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + txtDPCode.Text + "Err:" + ex.Message;
            }

            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        /// <summary>
        /// Follows the same steps as AddRow2DataSet1 and is used by the challan preload methods.
        /// Here the footer total grows by each row's own amount, so preloading rows of 100 and 50
        /// shows 150.
        /// </summary>
        private void AddRow2DataSet(String code, decimal amount, string remarks)
        {
            lblHint.Text = "";
            if (Session["Receipts"] == null)
                this.MakeNewTable();

            DataSet ds = (DataSet)Session["Receipts"];
            DataTable dt = ds.Tables[0];

            try
            {
                decimal amt = new decimal(0);
                amt = Convert.ToDecimal(this.ViewState["amount"]) + amount;

                int slNo = Convert.ToInt32(this.ViewState["slno"]) + 1;

                DataRow dr = dt.NewRow();
                dr["slno"] = slNo;
                dr["code"] = code;
                dr["amount"] = amount;
                dr["remarks"] = remarks;
                dt.Rows.Add(dr);
                this.ViewState["slno"] = slNo;
                this.ViewState["amount"] = amt;

                ClearInputRow();
                test = test + Convert.ToInt64(amount);
                Session["Receipts"] = ds;
            }
            catch (System.Data.ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + txtDPCode.Text + "Err:" + ex.Message;
            }

            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        /// <summary>
        /// Rewrites the row whose serial number is ViewState editingItem, which dgRefP2_EditCommand
        /// sets, and corrects the total by the difference. Example: old amount 100, new amount 70
        /// and total 200 give diffInAmt 30 and a new total of 170. If Select returns no rows, dr[0]
        /// throws and btnAdd_Click's catch shows the message.
        /// </summary>
        private void UpdateRowInDataSet()
        {
            DataSet ds = (DataSet)Session["Receipts"];
            int editId = Convert.ToInt32(this.ViewState["editingItem"]);
            decimal diffInAmt = new decimal(0);
            string x = editId.ToString();
            // The filter compares slno with a quoted number, for example slno='3', and DataTable
            // converts the literal to the column's type.
            DataRow[] dr = ds.Tables[0].Select("slno='" + editId + "'");
            ds.Tables[0].AcceptChanges();

            dr[0]["code"] = Session["gDPCode_RR"].ToString() + txtDPCode.Text;
            diffInAmt = Convert.ToDecimal(dr[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);
            dr[0]["amount"] = txtAmount.Text;
            dr[0]["remarks"] = txtRemarks.Text;
            ds.Tables[0].AcceptChanges();
            // Returning the caption to Add ends edit mode, so the next click appends again.
            btnAdd.Text = "Add";
            decimal tot;
            tot = Convert.ToDecimal(this.ViewState["amount"]) - diffInAmt;
            test = test + Convert.ToInt64(tot);
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
            this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"]) - diffInAmt;
            ClearInputRow();
        }

        private void ClearInputRow()
        {
            txtAmount.Text = "0";
            txtRemarks.Text = "";
        }

        /// <summary>
        /// Grid item indexes start at 0 and serial numbers start at 1, so item 2 maps to slno 3.
        /// This relies on DeleteRow keeping the numbers contiguous in row order.
        /// </summary>
        private void PopulateInputRow(int editItemIndex)
        {
            DataSet ds = (DataSet)Session["Receipts"];

            int toSchNo = editItemIndex + 1;
            string x = toSchNo.ToString();
            DataRow[] dr = ds.Tables[0].Select("slno='" + toSchNo + "'");
            object[] oRow = dr[0].ItemArray;
            // Code holds prefix plus code. Substring(4, 11) takes the 11 characters after the
            // first four, so it expects a four-character prefix and throws when the stored code is
            // shorter than 15 characters.
            txtDPCode.Text = oRow.GetValue(1).ToString().Substring(4, 11);
            txtAmount.Text = (oRow.GetValue(2)).ToString();
            txtRemarks.Text = (oRow.GetValue(3)).ToString();
        }

        /// <summary>
        /// Creates a new CheckDigit on each call; ValidateDPCode passes nature "R".
        /// </summary>
        private bool doCheckDigit(string DPCode, string nature)
        {
            CheckDigit cd = new CheckDigit();
            return cd.DoCheckDigit(DPCode, nature);
        }

        /// <summary>
        /// Deletes the row at grid position itemIndex, lowers the stored total by its amount, and
        /// sets each later row's SlNo to its zero-based position, which is its old serial minus
        /// one. Example: with rows 1 to 4, deleting item 1 (SlNo 2) turns 3 and 4 into 2 and 3 and
        /// leaves ViewState slno at 3.
        /// </summary>
        private void DeleteRow(int itemIndex)
        {
            DataSet ds = (DataSet)Session["Receipts"];
            DataRowCollection coll = ds.Tables[0].Rows;
            // Committing first makes Delete only mark the row as Deleted, so it stays in Rows
            // during the foreach; the later AcceptChanges removes it.
            ds.Tables[0].AcceptChanges();
            int sno = 0;
            bool foundIndex = false;
            int rowCount = 0;
            decimal amt;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                amt = new decimal(0);
                if (sno == itemIndex)
                {
                    amt = Convert.ToDecimal(dr["amount"]);
                    dr.Delete();
                    foundIndex = true;
                    this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"]) - amt;
                }
                // The deleted row itself is skipped, since its fields can no longer be written;
                // only the rows after it move down.
                if (foundIndex)
                    if (sno > itemIndex)
                    {
                        dr["slno"] = sno;
                    }
                sno = sno + 1;
            }
            // After the loop sno equals the old row count, so one less is the new last serial
            // number.
            this.ViewState["slno"] = sno = sno - 1;
            ds.Tables[0].AcceptChanges();
            //*********************  for calculate the sum of amount after deleting       
            for (rowCount = 0; rowCount < ds.Tables[0].Rows.Count; rowCount++)
            {
                test = test + Convert.ToInt64(Convert.ToDecimal(ds.Tables[0].Rows[rowCount]["Amount"].ToString()));
            }
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        protected void dgRefP2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        private void dgRefP2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int editItemIndex = e.Item.ItemIndex;
            // Stores the serial number (item index + 1) for UpdateRowInDataSet.
            this.ViewState["editingItem"] = editItemIndex + 1;
            btnAdd.Text = "Update";
            PopulateInputRow(editItemIndex);
        }
        private void dgRefP2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            DeleteRow(e.Item.ItemIndex);
        }
        private void btnDone_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Builds the 15-character code from the first four characters of the prefix and the 11
        /// typed characters, then runs the check-digit test; on failure lblHint shows the full
        /// code.
        /// </summary>
        private bool ValidateDPCode()
        {
            string x = Session["gDPCode_RR"].ToString().Substring(0, 4) + txtDPCode.Text;
            string DistCode = x.Substring(0, 4);
            string MandalCode = x.Substring(11, 3);
            bool isMatch;
            string Nature = "R";
            isMatch = doCheckDigit(x, Nature);
            if (!isMatch)
            {
                lblHint.Text = "Pl. verify your 15digit DP Code " + x;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Returns the receipts DataSet as XML for the hosting page, or null when no table exists;
        /// assigning to the property has no effect.
        /// </summary>
        public string DataSetXml
        {
            #region getter/setters
            set
            {
            }
            get
            {
                if (Session["Receipts"] != null)
                {
                    DataSet ds = (DataSet)Session["Receipts"];
                    return ds.GetXml().ToString();
                }
                else return null;
            }
            #endregion
        }


        /// <summary>
        /// Returns the ViewState total rounded to a whole number by Convert.ToInt64, or 0 before
        /// any row exists; the setter ignores its value.
        /// </summary>
        public long PayBreakupTotal
        {
            #region getter/setters
            set
            {
            }
            get
            {
                if (this.ViewState["amount"] != null)
                    return Convert.ToInt64(this.ViewState["amount"]);
                else return 0;
            }
            #endregion
        }

        /// <summary>
        /// Returns the last serial number, which equals the row count while numbering stays
        /// contiguous, or 0 when unset.
        /// </summary>
        public int RowsCount
        {
            #region getter/setters
            set
            {
            }
            get
            {
                if (this.ViewState["slno"] != null)
                    return Convert.ToInt32(this.ViewState["slno"]);
                else return 0;
            }
            #endregion
        }

        /// <summary>
        /// Resets the ViewState counters, not Session.
        /// </summary>
        public void InitSessionVars()
        {
            this.ViewState["slno"] = 0;
            this.ViewState["amount"] = 0;
        }

        /// <summary>
        /// Removing both counters and the table lets MakeNewTable build a new empty table and set
        /// the counters to 0, after which the empty grid is rebound.
        /// </summary>
        public void ClearSessionVars()
        {

            this.ViewState.Remove("slno");
            this.ViewState.Remove("amount");
            Session.Remove("Receipts");
            MakeNewTable();
            if (Session["Receipts"] != null)
            {
                DataSet ds = (DataSet)Session["Receipts"];
                dgRefP2.DataSource = ds.Tables[0].DefaultView;
                dgRefP2.DataBind();
            }
        }

        /// <summary>
        /// Loads a challan's rows from common.R2AMGet through AddRow2DataSet. Each reader row gives
        /// code, amount and remarks, and the amount passes through Int64, so fractions are rounded.
        /// If Session already holds a table, rows are appended to it while the counters restart
        /// from 0. The finally block closes the reader even when a row fails.
        /// </summary>
        public void PopulatAMRefundsReceipts(long ChallanNo)
        {
            MakeNewTable();
            InitSessionVars();
            SqlDataReader toread = common.R2AMGet(ChallanNo);
            DataTable dt = new DataTable();

            try
            {
                while (toread.Read())
                {
                    this.AddRow2DataSet(toread.GetString(0),
                        (Decimal)Convert.ToInt64(toread.GetValue(1)), toread.GetValue(2).ToString());
                }
            }
            finally
            {
                toread.Close();
            }
        }

        /// <summary>
        /// Does the same as PopulatAMRefundsReceipts, but reads its rows from common.R2Get.
        /// </summary>
        public void PopulatRefundsReceipts(long ChallanNo)
        {

            MakeNewTable();
            InitSessionVars();
            SqlDataReader toread = common.R2Get(ChallanNo);
            try
            {
                while (toread.Read())
                {
                    this.AddRow2DataSet(toread.GetString(0),
                        (Decimal)Convert.ToInt64(toread.GetValue(1)), toread.GetValue(2).ToString());
                }
            }
            finally
            {
                toread.Close();
            }
        }

        /// <summary>
        /// Returns true only for the uppercase letters A through J inclusive.
        /// </summary>
        private bool isCharInA2J(char digit)
        {
            if (digit >= 'A' && digit <= 'J')
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// The footer gets the label in the first cell and the test total in the fifth, so the grid
        /// needs at least five columns.
        /// </summary>
        private void dgRefP2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Footer)
            {

                e.Item.Cells[0].Text = "Total";
                e.Item.Cells[0].CssClass = "footertxtbold";
                e.Item.Cells[4].Text = Convert.ToString(test);
                e.Item.Cells[4].CssClass = "footertxtbold";
            }
        }

        /// <summary>
        /// Asks the business layer for the full prefixed code. A null or empty answer, or any
        /// exception, returns false with a message in lblHint.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string DPCode = null;
                string TotalDPCode = Session["gDPCode_RR"].ToString() + txtDPCode.Text;
                DPCode = counter.GetDPCodecheck(TotalDPCode);
                if (DPCode == null || DPCode == "")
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

        /// <summary>
        /// Returns the code without the prefix, as last set in the textbox.
        /// </summary>
        public string GetDPCode()
        {
            return txtDPCode.Text;
        }

        /// <summary>
        /// When rows exist, replaces the textbox with a dropdown of the dpcode column, headed by a
        /// placeholder whose value is "0". When there are no rows, the dropdown is emptied and
        /// visibility is left unchanged.
        /// </summary>
        public void BindRecDPCode(DataTable dt)
        {
            if (dt.Rows.Count > 0)
            {
                txtDPCode.Visible = false;
                drpDPCode.Visible = true;
                drpDPCode.DataSource = dt;
                drpDPCode.DataTextField = "dpcode";
                drpDPCode.DataValueField = "dpcode";
                drpDPCode.DataBind();
                drpDPCode.Items.Insert(0, new ListItem("--DP Code--", "0"));
            }
            else
            {
                drpDPCode.DataSource = null;
                drpDPCode.DataBind();
            }
        }

        protected void drpDPCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Copies the chosen code into the hidden textbox, which btnAdd_Click reads.
            txtDPCode.Text = drpDPCode.SelectedItem.Text;
        }
    }
}
