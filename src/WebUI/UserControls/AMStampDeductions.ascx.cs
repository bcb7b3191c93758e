/*
 * Collects deduction rows (code and amount) in a DataSet kept in Session["PenDeduction"], with the
 * serial counter and running total in ViewState under "slno" and "amount". btnAdd_Click uppercases
 * the code, validates its check digit and then appends a row, or rewrites the amount of the row
 * picked by the grid's edit command. Deleting renumbers serials to match grid positions. The host
 * page reads DataSetXml, PayBreakupTotal and RowsCount, and PopulatStampDeductions preloads rows
 * from CommonBZ.R3Get.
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

    public partial class AMStampDeductions : UserControl
    {
        CommonBZ common = new CommonBZ();
        protected DataView mDropDownView;
        protected Input Input1;
        protected System.Web.UI.WebControls.Button btnDone;
        /// <summary>
        /// Display-only total filled while the grid binds; it is separate from the ViewState total
        /// the host page reads.
        /// </summary>
        double runningTotal;
        protected System.Web.UI.WebControls.Label lblColHead1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.RegularExpressionValidator revAmount;
        protected System.Web.UI.WebControls.DataGrid dgRefP2;
        protected System.Web.UI.WebControls.Label lblHint;

        /// <summary>
        /// Unparsable cell text leaves the total as it was and shows the parse error instead of
        /// throwing.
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

        }

        /// <summary>
        /// Any exception, such as a FormatException from the amount conversion, is rethrown as an
        /// ApplicationException carrying only the message, so it reaches the page unhandled.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                txtDPCode.Text = txtDPCode.Text.ToUpper(); //converting existing txt into upper case
                if (!ValidateDPCode())
                    return;
                if (btnAdd.Text == "Add")
                {
                    // Codes here are stored exactly as typed, with no session prefix added.
                    AddRow2DataSet(txtDPCode.Text, Convert.ToDecimal(txtAmount.Text));
                }
                else if (btnAdd.Text == "Update")
                {
                    UpdateRowInDataSet();

                }
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);

            }
        }

        /// <summary>
        /// Does nothing if the table exists. Otherwise it resets the counters and builds unique
        /// SlNo and Code columns, so a repeated code raises ConstraintException on add.
        /// </summary>
        private void MakeNewTable()
        {
            if (Session["PenDeduction"] != null) // Table exists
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

            dc = new DataColumn("Amount", Type.GetType("System.String"));
            dt.Columns.Add(dc);

            dt.NewRow();
            ds.Tables.Add(dt);

            Session["PenDeduction"] = ds;

        }

        /// <summary>
        /// Counters change only after Rows.Add succeeds, so a duplicate code leaves the serial and
        /// total unchanged; the grid is rebound either way.
        /// </summary>
        private void AddRow2DataSet(string code, decimal amount)
        {
            lblHint.Text = "";
            if (Session["PenDeduction"] == null)
                this.MakeNewTable();
            DataSet ds = (DataSet)Session["PenDeduction"];
            DataTable dt = ds.Tables[0];
            try
            {
                int slNo;

                decimal runningTotal = 0;

                runningTotal = Convert.ToDecimal(ViewState["amount"]) + amount;

                slNo = Convert.ToInt32(ViewState["slno"]) + 1;
                DataRow dr = dt.NewRow();
                dr["slno"] = slNo;
                dr["code"] = code;
               dr["amount"] = amount;

                dt.Rows.Add(dr);
                ViewState["slno"] = slNo;
                ViewState["amount"] = runningTotal;
                ClearInputRow();
                Session["PenDeduction"] = ds;
            }
            catch (ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(ex.Message);
            }
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();

        }

        /// <summary>
        /// Only Amount is rewritten; a code typed into the input box is not applied to the row. The
        /// total moves by old minus new, so 300 changed to 250 lowers it by 50.
        /// </summary>
        private void UpdateRowInDataSet()
        {
            DataSet ds = (DataSet)Session["PenDeduction"];

            int slNo = Convert.ToInt32(ViewState["editingItem"]);
            string dpCode = slNo.ToString();
             decimal deltaAmt = 0;

            // An empty match for the stored serial makes foundRows[0] throw
            // IndexOutOfRangeException.
            DataRow[] foundRows = ds.Tables[0].Select("slno='" + slNo + "'");
            ds.Tables[0].AcceptChanges();

            deltaAmt = (Convert.ToDecimal(foundRows[0]["amount"]) - Convert.ToDecimal(txtAmount.Text));
            foundRows[0]["amount"] = txtAmount.Text;
            ds.Tables[0].AcceptChanges();

            btnAdd.Text = "Add";
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
            ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - deltaAmt;
            this.ClearInputRow();
            return;

        }
        private void ClearInputRow()
        {}
        /// <summary>
        /// Grid index plus one is the serial; the full stored code is copied back because no prefix
        /// was added on save.
        /// </summary>
        private void PopulateInputRow(int editItemIndex)
        {
            DataSet ds = (DataSet)Session["PenDeduction"];
            int slNo = editItemIndex + 1;
            string dpCode = slNo.ToString();

            DataRow[] foundRows = ds.Tables[0].Select("slno='" + slNo + "'");

            object[] foundRowArr = foundRows[0].ItemArray;
            txtDPCode.Text = foundRowArr[1].ToString();
            txtAmount.Text = foundRowArr[2].ToString();

       }
        private bool doCheckDigit(string DPCode, string nature)
        {
            CheckDigit checkDigit = new CheckDigit();
            return checkDigit.DoCheckDigit(DPCode, nature);
        }

        /// <summary>
        /// AcceptChanges first makes rows Unchanged, so Delete only marks the row and the foreach
        /// keeps going. Later rows get their old position as the new serial, and the second
        /// AcceptChanges removes the marked row.
        /// </summary>
        private void DeleteRow(int itemIndex)
        {
            DataSet ds = (DataSet)Session["PenDeduction"];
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
                    if (cnt > itemIndex) dr["slno"] = cnt;
                }
                cnt += 1;
            }
            // Rows counted before the delete minus one gives the count left, which becomes the
            // next serial base.
            cnt = cnt - 1;
            ViewState["slno"] = cnt;
            ds.Tables[0].AcceptChanges();
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }
        protected void dgRefP2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the one-based serial of the clicked row, switches to update mode and loads the row
        /// into the inputs.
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
        /// Input shorter than 15 characters makes Substring throw, which btnAdd_Click turns into an
        /// ApplicationException. For longer input, only the first 15 characters are check-digited.
        /// </summary>
        private bool ValidateDPCode()
        {
            string serialNo = txtDPCode.Text.Substring(0, 15);
            string tmpCode = txtDPCode.Text.ToUpper();
            if (this.PayNature=="R")
            {
                if ((tmpCode != "203002202AA4107") || (tmpCode != "203002102AA4106") || (tmpCode != "203001102AB4105") || (tmpCode != "203002102AB4104"))
                {
                    lblHint.Text = "Only 203002202AA4104 to 203002102AB4107 are allowed.";
                    return false;
                }
            }

            bool retVal;
            string nature = null;
            // PayNature's getter returns null, so the "R" branches are skipped and nature resolves
            // to "P".
            if (this.PayNature == "R")
                nature = "R";
            else
                nature = "P";

            retVal = doCheckDigit(serialNo, nature);
            if (retVal == false)
            {
                lblHint.Text = "Pl. verify your 15digit DP Code" + HttpUtility.HtmlEncode(txtDPCode.Text);
                return false;
            }

            return true;
        }
        public string DataSetXml
        {
            get
            {
                if (Session["PenDeduction"] != null)
                {
                    DataSet ds = (DataSet)Session["PenDeduction"];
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
        /// The decimal total is rounded to a whole number by Convert.ToInt64, half to even: 80.5
        /// becomes 80.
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
        /// The last serial number, equal to the row count because deletes renumber.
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
        public void InitSessionVars()
        {
            ViewState["slno"] = 0;
            ViewState["amount"] = 0;
        }
        /// <summary>
        /// Removing the table lets MakeNewTable build an empty one and zero the counters before the
        /// grid is rebound.
        /// </summary>
        public void ClearSessionVars()
        {
            ViewState.Remove("slno");
            ViewState.Remove("amount");
            Session.Remove("PenDeduction");
            this.MakeNewTable();
            if (Session["PenDeduction"] != null)
            {
                dgRefP2.DataSource = ((DataSet)Session["PenDeduction"]).Tables[0].DefaultView;
                dgRefP2.DataBind();
            }
        }
        /// <summary>
        /// R3Get is called before the try, so if it throws there is no reader to close and the
        /// exception goes straight to the caller. Existing rows are kept while the counters
        /// restart, and amounts are rounded to whole numbers.
        /// </summary>
        public void PopulatStampDeductions(long tokenNo)
        {
            this.MakeNewTable();
            this.InitSessionVars();
            SqlDataReader sqlReader = null;
            sqlReader = common.R3Get(tokenNo);
            try
            {
                while (sqlReader.Read())
                {
                    AddRow2DataSet(sqlReader.GetString(0), (decimal)Convert.ToInt64(sqlReader.GetValue(1)));
                }
            }
            finally
            {
                if (sqlReader != null)
                    sqlReader.Close();
            }
        }
        private bool isCharInA2J(char digit)
        {
            if (digit >= 'A' && digit <= 'J')
                return true;
            return false;
        }

        /// <summary>
        /// Item rows add cell 4's text to the display total and the footer shows the sum; the index
        /// depends on the grid's column layout.
        /// </summary>
        private void dgRefP2_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                CalcTotal(e.Item.Cells[4].Text); 
            }
            else if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[0].Text = "Total";
                e.Item.Cells[0].CssClass = "footertxtbold";

                e.Item.Cells[4].Text = runningTotal.ToString();
                e.Item.Cells[4].CssClass = "footertxtbold";
            }
        }
        /// <summary>
        /// The setter keeps the value in ViewState["payNature1"], but the getter returns null
        /// whatever was set.
        /// </summary>
        public string PayNature
        {
            get
            {
                return null;
                    
            }
            set
            {
                ViewState["payNature1"] = value;
            }
        }
    }
}
