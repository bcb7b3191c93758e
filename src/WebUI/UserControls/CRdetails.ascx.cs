/*
 * Keeps an editable list of code, amount and remarks rows for a challan. The rows live in a
 * DataSet in Session["ChallanCR"], and the running serial number and total live in
 * ViewState["slno"] and ViewState["amount"]. btnAdd_Click checks the code with ValidateDPCode,
 * then adds a row through AddRow2DataSet, or rewrites the chosen row through UpdateRowInDataSet
 * once dgRefP2_EditCommand has switched the button to "Update". DeleteRow renumbers the later rows
 * so each slno stays equal to its grid index plus one, which PopulateInputRow and
 * UpdateRowInDataSet depend on. PopulateCRChallan and PopulateAMCRChallan rebuild the list from
 * stored rows, and DataSetXml, PayBreakupTotal and RowsCount give the result to the host page.
 */
namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
	

	/// <summary>
	///		Summary description for CRdetails.
	/// </summary>
	public class CRDetails : System.Web.UI.UserControl
    {
        protected Input Input1;
        protected System.Web.UI.WebControls.Button btnDone;
        protected ErrorLabel ErrorLabel1;
        protected System.Web.UI.WebControls.Label lblColHead1;
        protected System.Web.UI.WebControls.Label Label1;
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
        protected System.Web.UI.WebControls.Label lblBreakupTotal;
        protected System.Web.UI.WebControls.Label lblHint;
        protected System.Web.UI.WebControls.Label lblMessage;

        #region OVERIDE METHODS

        /// <summary>
        /// The error label is hidden at the start of every request; of the handlers here, only
        /// CheckDPCode makes it visible again.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
        }

        /// <summary>
        /// InitializeComponent attaches the grid's Edit and Delete handlers before base.OnInit
        /// runs, so they are in place when postback events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Returns only the typed text, without the four-character prefix that AddRow2DataSet and
        /// ValidateDPCode put in front of it.
        /// </summary>
        public string DPCode()
        {
            return this.txtDPCode.Text;
        }
        #endregion

        #region "Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
            this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);

        }
        #endregion

        /// <summary>
        /// Business objects created once per control instance: common serves the code checks and
        /// the challan readers, and counter serves the lookup in CheckDPCode.
        /// </summary>
        private CommonBZ common = new CommonBZ();
        private CounterBZ counter = new CounterBZ();
        #region BUTTON EVENTS

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the exact text "0" is caught here; other ways of writing zero, such as
                // "0.00", go on to be converted.
                if (txtAmount.Text == "0")
                {
                    lblMessage.Text = @"Amount should not be 0";
                    return;
                }

                string DPMajHead = "";
                // The prefix is the text of a TextBox with ID txtDPCode found on the containing
                // page, not this control's own box; if that control is missing or of another type,
                // this line throws into the catch below.
                DPMajHead = ((TextBox)this.Page.FindControl("txtDPCode")).Text;

                // ValidateDPCode writes its own reason to lblHint, so the click just stops when it
                // fails.
                if (!ValidateDPCode())
                {
                    return;
                }

                lblMessage.Text = "";
                lblHint.Text = "";
                // The button text is the mode flag: dgRefP2_EditCommand sets "Update" and
                // UpdateRowInDataSet sets it back to "Add".
                if (btnAdd.Text == "Add")
                    AddRow2DataSet(DPMajHead + txtDPCode.Text, Convert.ToDecimal(txtAmount.Text), txtRemarks.Text);


                else if (btnAdd.Text == "Update")
                    UpdateRowInDataSet();
            }
            catch (Exception ex)
            {
                // Any failure lands here as text on ErrorLabel1, including a bad amount format or
                // a code too short for ValidateDPCode's Substring calls.
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion

        #region "DataSet handling"

        /// <summary>
        /// Builds the session table only once: while Session["ChallanCR"] exists the call does
        /// nothing, and the ViewState counters are reset only when a new table is built.
        /// </summary>
        private void MakeNewTable()
        {
            if (Session["ChallanCR"] != null)
                return;

            //**** A Session level DataSet
            DataSet ds = new DataSet();

            //**** Header table
            DataTable td = new DataTable();

            //Initialize session level variables, to be used by controller
            InitSessionVars();

            //create column entries


            DataColumn column = new DataColumn("SlNo", System.Type.GetType("System.Int32"));
            // Serial numbers must be unique, and DeleteRow keeps them numbered without gaps from
            // 1.
            column.Unique = true;
            td.Columns.Add(column);


            column = new DataColumn("Code", System.Type.GetType("System.String"));
            // Because Code is unique, adding a repeated code throws ConstraintException, which
            // AddRow2DataSet turns into a hint.
            column.Unique = true;
            td.Columns.Add(column);


            // Amount is a string column, so decimals assigned to it are stored as text and read
            // back with Convert.ToDecimal.
            column = new DataColumn("Amount", System.Type.GetType("System.String"));
            td.Columns.Add(column);

            column = new DataColumn("Remarks", System.Type.GetType("System.String"));
            td.Columns.Add(column);

            td.NewRow();
            ds.Tables.Add(td);


            Session["ChallanCR"] = ds;
        }

        /// <summary>
        /// The new slno and total are worked out from ViewState first, and written back only after
        /// dt.Rows.Add succeeds, so a duplicate code leaves both unchanged. Example: with slno 2
        /// and amount 150 in ViewState, adding 50 gives a row with slno 3 and a total of 200.
        /// </summary>
        private void AddRow2DataSet(string code, decimal amount, string remarks)
        {
            lblHint.Text = "";
            if (Session["ChallanCR"] == null)
                MakeNewTable();

            DataSet ds = (DataSet)Session["ChallanCR"];
            DataTable dt = ds.Tables[0];

            try
            {
                DataRow workRow;
                int slno;
                decimal total = 0;
                total = Convert.ToDecimal(this.ViewState["amount"]) + amount;
                slno = Convert.ToInt32(this.ViewState["slno"]) + 1;


                workRow = dt.NewRow();
                // The lower-case names reach the SlNo, Code, Amount and Remarks columns because
                // DataTable column lookup falls back to a case-insensitive match.
                workRow["slno"] = slno;
                workRow["code"] = code;
                workRow["amount"] = amount;
                workRow["remarks"] = remarks;
                dt.Rows.Add(workRow);

                this.ViewState["slno"] = slno;
                this.ViewState["amount"] = total;
                
                lblBreakupTotal.Text = total.ToString();


                Session["ChallanCR"] = ds;
                // After a successful add, the inputs show the full stored code (prefix included)
                // and the converted amount.
                txtDPCode.Text = code;
                txtAmount.Text = Convert.ToString(amount);
            }
            catch (System.Data.ConstraintException ex)
            {
                // The row was not added; the hint shows the encoded input and the constraint
                // message.
                lblHint.Text = "Duplicate code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(ex.Message);
            }
            // The grid is rebound whether or not the add succeeded.
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        /// <summary>
        /// ViewState["editingItem"] holds the row's slno (grid index plus one). The total changes
        /// by the difference between old and new amounts. Example: total 200, old amount 50, new
        /// amount 80 gives oldamt -30, so the total becomes 230.
        /// </summary>
        private void UpdateRowInDataSet()
        {
            string DPMajHead = "";
            DPMajHead = ((TextBox)this.Page.FindControl("txtDPCode")).Text;
            DataSet ds = (DataSet)Session["ChallanCR"];

            int index = Convert.ToInt32(this.ViewState["editingItem"]);
            string strindex = index.ToString();

            decimal oldamt = new decimal(0);
            // Filtering the Int32 column with a quoted number works because the filter converts
            // the literal to the column type; if no row matches, rows[0] throws.
            DataRow[] rows = ds.Tables[0].Select("slno='" + index + "'");
            ds.Tables[0].AcceptChanges();
            // Giving this row a code that another row already has breaks the unique constraint and
            // throws, and btnAdd_Click catches it.
            rows[0]["code"] = DPMajHead + txtDPCode.Text;

            oldamt = Convert.ToDecimal(rows[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);
            rows[0]["amount"] = txtAmount.Text;
            rows[0]["remarks"] = txtRemarks.Text;

            ds.Tables[0].AcceptChanges();
            btnAdd.Text = "Add";
            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();
            this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"]) - oldamt;
            lblBreakupTotal.Text = this.ViewState["amount"].ToString();
        }

        private void ClearInputRow()
        {
            txtAmount.Text = "";
            txtDPCode.Text = "";
            txtRemarks.Text = "";
        }

        /// <summary>
        /// Loads the inputs from the row whose slno is the grid index plus one, relying on the
        /// column order SlNo, Code, Amount, Remarks set in MakeNewTable.
        /// </summary>
        private void PopulateInputRow(int editItemIndex)
        {
            DataSet ds = (DataSet)Session["ChallanCR"];

            int index = editItemIndex + 1;
            string strindex = index.ToString();

            DataRow[] rows = ds.Tables[0].Select("slno='" + index + "'");

            Object[] cells = rows[0].ItemArray;
            // Drops the first four characters of the stored code so the box holds only the typed
            // part; a code shorter than four characters makes Substring throw.
            txtDPCode.Text = cells[1].ToString().Substring(4);

            txtAmount.Text = cells[2].ToString();
            txtRemarks.Text = cells[3].ToString();


        }
        
        /// <summary>
        /// Both helpers create a new CheckDigit for each call and pass the code and nature straight
        /// through.
        /// </summary>
        private bool doCheckDigit(string DPCode, string nature)
        {
            CheckDigit objCheck = new CheckDigit();
            return objCheck.DoCheckDigit(DPCode, nature);
        }
        private int ReturnCheckDigit(string DPCode, string nature)
        {
            CheckDigit objCheck = new CheckDigit();
            return objCheck.ReturnCheckDigit(DPCode, nature);
        }
        /// <summary>
        /// Example: with rows slno 1, 2, 3 and itemIndex 1, the second row is deleted, its amount
        /// leaves the total, and the third row becomes slno 2.
        /// </summary>
        private void DeleteRow(int itemIndex)
        {
            DataSet ds = (DataSet)Session["ChallanCR"];
            DataRowCollection rows = ds.Tables[0].Rows;

            // Committing first leaves every row Unchanged, so Delete below only marks its row and
            // the foreach over Rows can keep going.
            ds.Tables[0].AcceptChanges();

            int cnt = 0;
            bool deleted = false;
            decimal deletedAmt;


            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (cnt == itemIndex)
                {
                    deletedAmt = Convert.ToDecimal(dr["amount"]);
                    dr.Delete();
                    deleted = true;
                    
                    //deduct deleted amount from total
                    this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"]) - deletedAmt;

                    lblBreakupTotal.Text = this.ViewState["amount"].ToString();

                }

                //update slno following the one being deleted
                if (deleted && (cnt > itemIndex))
                {
                    // cnt is the row's zero-based position, which becomes its one-based position
                    // once the earlier row is gone.
                    dr["slno"] = cnt;
                }
                cnt++;
            }

            //reset row count
            this.ViewState["slno"] = cnt = cnt - 1;

            // The loop also counted the deleted row, hence the minus one above; this commit then
            // takes that row out of the table before the grid is rebound.
            ds.Tables[0].AcceptChanges();

            dgRefP2.DataSource = ds.Tables[0].DefaultView;
            dgRefP2.DataBind();

        }
        #endregion

        #region DATAGRID EVENTS

        protected void dgRefP2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Saves the chosen row's slno, puts btnAdd into update mode and loads the row into the
        /// inputs.
        /// </summary>
        private void dgRefP2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            int index = e.Item.ItemIndex;
            this.ViewState["editingItem"] = index + 1;

            btnAdd.Text = "Update";

            PopulateInputRow(index);
        }

        private void dgRefP2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            DeleteRow(e.Item.ItemIndex);

        }

        
        #endregion

        private void btnDone_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Checks the code built from the first four characters of Session["gDPCode_CR"] and the
        /// typed text, stopping at the first failure with a hint. Example: prefix "8443" and typed
        /// "0012345772X" give "84430012345772X", whose characters 11 to 13 are "772".
        /// </summary>
        private bool ValidateDPCode()
        {

            //WHEN NATURE IS A PAYBREAKUP...CHECK THE VALIDITY OF THE DP CODES
            string DPCode = Session["gDPCode_CR"].ToString().Substring(0, 4) + txtDPCode.Text;
            // The first four characters must be digits, or Convert.ToInt32 throws out to
            // btnAdd_Click.
            int iDPPart1 = Convert.ToInt32(DPCode.Substring(0, 4));
            string detailHead = DPCode.Substring(11, 3);
            if (detailHead != "492" && detailHead != "772" && detailHead != "773")
            {
                lblHint.Text = "Valid Detailed & Subdetailed Head 492 FA(-)/772 Pay/773 Other CR ";
                return false;
            }
            // The round trip through int drops leading zeros, so a prefix "0012" is checked as
            // "12".
            if (!common.Check4DigitDPCode(iDPPart1.ToString(), "C"))
            {
                lblHint.Text = "4 digit MHCode in DP is invalid.";
                return false;
            }

            bool blnCheck;
            string strCheckNature = "P";
            blnCheck = this.doCheckDigit(DPCode, strCheckNature);
            if (!blnCheck)
            {
                // The hint shows the check digit that ReturnCheckDigit computes, plus the encoded
                // full code.
                lblHint.Text = "Check Digit is :" + ReturnCheckDigit(DPCode, strCheckNature) + " Pl. verify 15digit DP Code" + HttpUtility.HtmlEncode(DPCode);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs when the text changes. An empty or null lookup result writes a message and returns
        /// false, a found one clears the message and returns true, and any exception shows
        /// ErrorLabel1 and returns false.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                //VALIDATE TREASURY
                string TOCode = null;

                string DPCode = Session["gDPCode_CR"].ToString().Substring(0, 4) + txtDPCode.Text;

                TOCode = counter.GetDPCode(DPCode);
                if (TOCode == null || TOCode == "")
                {
                    lblMessage.Text = @"[DP Code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "] - Description is not available in BudSub Table";
                    return false;
                }
                if (TOCode != null)
                {
                    lblMessage.Text = "";
                    return true;
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            return false;
        }
        
        #region "Properties"

        /// <summary>
        /// Gives the session DataSet as XML from GetXml, or null while no table exists.
        /// </summary>
        public string DataSetXml
        {
            get
            {
                if (Session["ChallanCR"] != null)
                {
                    DataSet ds = (DataSet)Session["ChallanCR"];
                    return ds.GetXml().ToString();
                }
                return null;

            }

            set
            {
            }
        }

        /// <summary>
        /// Convert.ToInt64 rounds a fractional total to the nearest whole number, with halves going
        /// to the even side, so 150.5 reads as 150 and 151.5 as 152.
        /// </summary>
        public long PayBreakupTotal
        {
            get
            {
                if (this.ViewState["amount"] != null)
                    return Convert.ToInt64(this.ViewState["amount"]);
                else
                    return 0;
            }
            set
            { }
        }
        /// <summary>
        /// The last slno issued equals the row count, because DeleteRow keeps the numbers without
        /// gaps.
        /// </summary>
        public int RowsCount
        {
            get
            {
                if (this.ViewState["slno"] != null)
                    return Convert.ToInt32(this.ViewState["slno"]);
                else
                    return 0;
            }
            set
            {
            }
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Sets the ViewState counters to zero and leaves the session table as it is.
        /// </summary>
        public void InitSessionVars()
        {

            this.ViewState["slno"] = 0;
            this.ViewState["amount"] = 0;

        }

        /// <summary>
        /// After this, the next MakeNewTable builds a fresh table.
        /// </summary>
        public void ClearSessionVars()
        {
            this.ViewState.Remove("slno");
            this.ViewState.Remove("amount");
            Session.Remove("payCR_OR");
            Session.Remove("ChallanCR");

            lblBreakupTotal.Text = "";

        }

        /// <summary>
        /// MakeNewTable already zeroes the counters on the cleared session, so the following
        /// InitSessionVars leaves the same state.
        /// </summary>
        public void PopulateAMCRChallan(long ChallanNo)
        {
            // Any existing session table is cleared first, so only the rows loaded here remain.
            ClearSessionVars();
            MakeNewTable();
            InitSessionVars();
            using (SqlDataReader sr = common.R4AMGet(ChallanNo))
            {
                while (sr.Read())
                {
                    // The amount goes through Convert.ToInt64, so a fractional value is rounded; a
                    // null remarks column becomes "". Each row rebinds the grid and leaves the
                    // last row's values in the inputs.
                    AddRow2DataSet(sr.GetString(0), (decimal)Convert.ToInt64(sr.GetValue(1)),
                                   (((sr.IsDBNull(2)) ? "" : sr.GetValue(2)).ToString()));
                }
            }
        }

        /// <summary>
        /// Same steps as PopulateAMCRChallan, reading from common.R4Get.
        /// </summary>
        public void PopulateCRChallan(long ChallanNo)
        {
            ClearSessionVars();
            MakeNewTable();
            InitSessionVars();
            using (SqlDataReader sr = common.R4Get(ChallanNo))
            {
                while (sr.Read())
                {
                    AddRow2DataSet(sr.GetString(0), (decimal)Convert.ToInt64(sr.GetValue(1)),
                                   (((sr.IsDBNull(2)) ? "" : sr.GetValue(2)).ToString()));
                }
            }
        }

        #endregion

        /// <summary>
        /// True only for the uppercase letters A to J; lowercase letters give false.
        /// </summary>
        private bool isCharInA2J(char digit)
        {
            if (digit >= 'A' && digit <= 'J')
                return true;
            else
                return false;
        }

        /// <summary>
        /// The upper-cased text is what both the lookup and later validation see; CheckDPCode's
        /// return value is ignored, so lblMessage is the only feedback.
        /// </summary>
        protected void txtDPCode_TextChanged(object sender, EventArgs e)
        {
            txtDPCode.Text = txtDPCode.Text.ToUpper();
            CheckDPCode();
        }
}
}
