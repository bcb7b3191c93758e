/*
 * Lets a user build a list of pay breakup entries and shows them in a grid with a footer total.
 * Each entry has a 15-character code, an amount and an accounts part. The entries live in a
 * DataSet kept in Session["entries"], while the row count and amount total are kept in
 * ViewState["slno"] and ViewState["amount"] and exposed through RowsCount and PayBreakupTotal. A
 * full code is the first 11 characters of Session["gDPCode"] followed by the 4-character code
 * typed or picked from the description combo, and it is checked with CheckDigit before it is added
 * or updated. The Add button doubles as Update after a grid row's edit command.
 */
namespace bravoDor.WebUI.UserControls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Timers;
    using bravoDor;
    using bravoDor.SystemFrameworks;
    using bravoDor.BusinessRules;

    public partial class PayBreakup : System.Web.UI.UserControl
    {
        #region instance variables
        /// <summary>
        /// Business-rules object that supplies the description lists and the readers for saved
        /// breakups.
        /// </summary>
        CommonBZ common = new CommonBZ();
        protected System.Web.UI.WebControls.Label lblColHead1;
        protected System.Web.UI.WebControls.DropDownList cboDesc;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator revCode;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.DropDownList cboAccountPart;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.DataGrid dgRefP2;
        protected System.Web.UI.WebControls.Label lblHint;
        protected System.Data.DataView mDropDownView;
        protected Input Input1;
        protected System.Web.UI.WebControls.Button btnDone;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        private string mBillNature;
        /// <summary>
        /// Grid total built up while rows are bound; as an instance field it starts at 0 on each
        /// request and is written into the footer by dgRefP2_ItemDataBound.
        /// </summary>
        private double runningTotal = 0;



        #endregion

        #region helper routines

        /// <summary>
        /// Adds one bound row's amount text to runningTotal; a parse failure is rethrown as an
        /// ApplicationException with the same message.
        /// </summary>
        private void CalcTotal(string _amt)
        {
            try
            {
                this.runningTotal += double.Parse(_amt);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Event handlers


        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Only the first request chooses the description source: MHChange users get the
                // MHChange list, all others get the list for BillType plus the bill amount from
                // Session["gBillAmount"].
                if (!this.Page.IsPostBack)
                {
                    AppGlobal.USER_TYPE uT = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (uT == AppGlobal.USER_TYPE.MHChange)
                    {
                        BindPayBreakupsForMHChange();
                    }
                    else
                    {
                        this.BindPayBreakups();
                        this.mBillNature = Session["gbillnature"].ToString();
                        string _DOCode = this.txtCode.Text;
                        ListItem itm;
                        // Looks for a combo value equal to the four-character code that
                        // DisplayCode just wrote; SyncDOCodeAndDOCombo then reselects using its
                        // first three characters.
                        itm = this.cboDesc.Items.FindByValue(_DOCode);

                        cboDesc.SelectedIndex = this.cboDesc.Items.IndexOf(itm);
                        txtAmount.Text = Session["gBillAmount"].ToString();
                        this.SyncDOCodeAndDOCombo();
                    }
                    BindAccountsPart();
                    cboDesc.SelectedItem.Selected = false;

                }


            }
            catch (Exception ex)
            {
                // Any load failure is written straight into the response rather than shown in
                // lblHint.
                Response.Write(ex.Message);
            }
        }



        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgRefP2.EditCommand += new DataGridCommandEventHandler(this.dgRefP2_EditCommand);
            this.dgRefP2.DeleteCommand += new DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);
            this.dgRefP2.ItemDataBound += new DataGridItemEventHandler(this.dgRefP2_ItemDataBound);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Binds the combo for BillType, shows the first entry's padded code and creates the
        /// session table if none exists yet.
        /// </summary>
        public void BindPayBreakups()
        {
            this.cboDesc.DataSource = common.GetRefP2ByNature(this.BillType);
            this.cboDesc.DataValueField = "Code";
            this.cboDesc.DataTextField = "Subject";
            this.cboDesc.DataBind();
            this.DisplayCode();
            this.MakeNewTable();
        }

        public void BindPayBreakupsForMHChange()
        {
            this.cboDesc.DataSource = common.GetRefP2ByNatureForMHChange(Session["BillType"].ToString());
            this.cboDesc.DataValueField = "Code";
            this.cboDesc.DataTextField = "Subject";
            this.cboDesc.DataBind();
            this.DisplayCode();
            this.MakeNewTable();
        }

        private void BindAccountsPart()
        {
            // List indexes 0 and 1 are later stored as part 1 and part 2.
            ArrayList _a = new ArrayList(2);
            _a.Add("Part-I");
            _a.Add("Part-II");

            this.cboAccountPart.DataSource = _a;
            this.cboAccountPart.DataBind();
        }

        private void DisplayCode()
        {
            // Pads the selected value to four characters with zeros, so a value of 12 becomes
            // 1200.
            this.txtCode.Text = cboDesc.SelectedItem.Value.ToString().PadRight(4, '0');
        }

        /// <summary>
        /// Keeps txtCode and the combo in step: an empty code is filled from the selection,
        /// otherwise the first three characters pick the combo item. A code shorter than three
        /// characters makes Substring throw, so callers must supply at least three.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            this.lblHint.Text = null;
            if ((txtCode.Text.Length == 0) || (txtCode.Text == null))
            {
                txtCode.Text = cboDesc.SelectedItem.Value.PadRight(4, '0');
            }
            else
            {
                ListItem _itm = this.cboDesc.Items.FindByValue(txtCode.Text.ToUpper().Substring(0, 3));
                int _index = this.cboDesc.Items.IndexOf(_itm);
                if (_index >= 0)
                {
                    this.cboDesc.SelectedIndex = _index;
                }
                else
                {
                    // An unknown code clears both the selection and the text and leaves the reason
                    // in lblHint.
                    this.lblHint.Text = this.txtCode.Text + " is not valid."; ;
                    this.cboDesc.SelectedIndex = -1;
                    this.txtCode.Text = "";
                }
            }
            this.txtCode.Text = this.txtCode.Text.ToUpper();
        }

        protected void cboDesc_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Clearing the code first makes SyncDOCodeAndDOCombo refill it from the new
                // selection.
                this.txtCode.Text = null;
                this.SyncDOCodeAndDOCombo();
                string _fullDPCode = Session["gDPCode"].ToString();
                // The 11-character prefix plus the 4-character code forms the 15-character code
                // covered by the check digit.
                string _partialDPCode = _fullDPCode.Substring(0, 11);
                string _fdp = _partialDPCode + this.txtCode.Text;
                // When the check fails, the fourth character is replaced by the computed digit;
                // for example 1230 with a computed digit of 7 becomes 1237.
                if (!doCheckDigit(_fdp))
                {
                    string code3Digit = this.txtCode.Text.Substring(0, 3);
                    txtCode.Text = code3Digit + (this.ReturnCheckDigit(_fdp)).ToString();
                }
            }
            catch (Exception ex)
            {
                this.lblHint.Text = ex.Message;
            }
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                
                if (txtAmount.Text == "")
                {
                    this.lblHint.Text = "Amount should not be blank";
                    return;
                }
                this.lblHint.Text = null;
                // The button text is the mode flag: EditCommand sets it to Update and
                // UpdateRowInDataSet sets it back to Add.
                if (this.btnAdd.Text == "Add")
                {
                    string _fullDPCode = Session["gDPCode"].ToString();
                    string _partialDPCode = _fullDPCode.Substring(0, 11);
                    string _fdp = _partialDPCode + this.txtCode.Text;
                    // A wrong check digit is corrected in txtCode and the click ends without
                    // adding, so the user must click again to add the corrected code.
                    if (!doCheckDigit(_fdp))
                    {
                        string code3Digit = this.txtCode.Text.Substring(0, 3);
                        txtCode.Text = code3Digit + (this.ReturnCheckDigit(_fdp)).ToString();
                        return;
                    }
                    string bn = Session["gbillnature"].ToString();
                    // For bill nature O with DO type G, a code not starting with 04 only sets a
                    // hint and does not stop the add.
                    if (bn == "O" && DOType == "G")
                    {
                        if (this.txtCode.Text.Substring(0, 2) != "04")
                            this.lblHint.Text = "Detailed head not allowed." + this.txtCode.Text.Substring(0, 2);
                        else
                            this.lblHint.Text = "";
                    }

                    // Part is the list index plus one, so Part-I is stored as 1 and Part-II as 2.
                    this.AddRow2DataSet(_fdp, Convert.ToDecimal(this.txtAmount.Text), this.cboAccountPart.SelectedIndex + 1);
                    this.Bind2Grid();
                }
                else if (this.btnAdd.Text == "Update")
                {
                    string _fullDPCode = Session["gDPCode"].ToString();
                    string _partialDPCode = _fullDPCode.Substring(0, 11);
                    string _fdp = _partialDPCode + this.txtCode.Text;
                    if (!doCheckDigit(_fdp))
                    {
                        string code3Digit = this.txtCode.Text.Substring(0, 3);
                        txtCode.Text = code3Digit + (this.ReturnCheckDigit(_fdp)).ToString();
                        // In update mode the computed digit is also reported in lblHint before
                        // returning.
                        lblHint.Text = "Pl. verify 15digit DP Code, Check digit is :" + (this.ReturnCheckDigit(_fdp)).ToString();
                        return;
                    }
                    string bn = Session["gbillnature"].ToString();
                    if (bn == "O" && DOType == "G")
                    {
                        if(this.txtCode.Text.Substring(0, 2) != "04")
                            this.lblHint.Text ="Detailed head not allowed."+this.txtCode.Text.Substring(0, 2);
                        else
                            this.lblHint.Text = "";
                    }
                    
                    // An edited code that matches another row throws a ConstraintException, which
                    // the catch below shows in lblHint.
                    this.UpdateRowInDataSet();
                }
            }
            catch (Exception er)
            {
                lblHint.Text = er.Message;
            }
        }

        private void MakeNewTable()
        {
            // Creates the session table only once; an existing table and its counters are left
            // untouched.
            if (Session["entries"] != null)
                return;

            DataSet ds = new DataSet();
            DataTable tb = new DataTable("entries");
            this.InitSessionVars();

            // Define Columns
            DataColumn col = new DataColumn("SlNo", System.Type.GetType("System.Int32"));
            // SlNo and Code are unique, so adding a code already present, or editing a row to one,
            // raises a ConstraintException.
            col.Unique = true;
            tb.Columns.Add(col);

            col = new DataColumn("Code", System.Type.GetType("System.String"));
            col.Unique = true;
            tb.Columns.Add(col);

            col = new DataColumn("Desc", System.Type.GetType("System.String"));
            tb.Columns.Add(col);

            // Amount and Part are string columns; values are converted when stored and parsed back
            // with Convert.ToDecimal or Convert.ToInt32 when read.
            col = new DataColumn("Amount", System.Type.GetType("System.String"));
            tb.Columns.Add(col);

            col = new DataColumn("Part", System.Type.GetType("System.String"));
            tb.Columns.Add(col);

            DataRow row = tb.NewRow();
            ds.Tables.Add(tb);

            Session["entries"] = ds;
            // Both counters are reset to 0 once the new table is in the session.
            this.InitSessionVars();
        }

        /// <summary>
        /// Appends one row with the next serial number and advances the ViewState count and total;
        /// the Desc column is left unset.
        /// </summary>
        private void AddRow2DataSet(string code, decimal amount, int part)
        {
            string BillType = "";
            if (Session["gPaymentType"] != null)
                BillType = Session["gPaymentType"].ToString();
            this.lblHint.Text = "";
            if (Session["entries"] == null)
                this.MakeNewTable();

            DataSet ds = (DataSet)Session["entries"];
            DataTable tb = ds.Tables[0];

            try
            {
                decimal totalAmount = new decimal();
                // Total and serial are computed before the add but saved only after Rows.Add
                // succeeds, so a duplicate leaves them unchanged; with slno 2 and total 500,
                // adding 250 gives slno 3 and total 750.
                totalAmount = Convert.ToDecimal(ViewState["amount"]) + amount;
                int _slno = Convert.ToInt32(ViewState["slno"]) + 1;

                DataRow row = tb.NewRow();
                // Column lookup falls back to a case-insensitive match, so slno finds SlNo.
                row["slno"] = _slno;
                row["code"] = code;
                row["amount"] = amount;
                row["part"] = part;
                tb.Rows.Add(row);
                ViewState["slno"] = _slno;
                ViewState["amount"] = totalAmount;

                this.ClearInputRow();
                Session["entries"] = ds;
            }
            catch (ConstraintException ce)
            {
                this.lblHint.Text = "Duplicate code :" + this.txtCode.Text + "Err:" + ce.Message;
            }
        }

        /// <summary>
        /// Rewrites the row whose serial number EditCommand stored and adjusts the total by the gap
        /// between the old and new amounts.
        /// </summary>
        private void UpdateRowInDataSet()
        {
            DataSet ds = (DataSet)Session["entries"];
            int _editingItem = Convert.ToInt32(ViewState["editingItem"]);
            string _editingItemDescripton = _editingItem.ToString();
            decimal _oldamt = new decimal();

            DataRow[] _rows = ds.Tables[0].Select("slno='" + _editingItem + "'");
            ds.Tables[0].AcceptChanges();
            // _oldamt is the old amount minus the new one; with old 500, new 300 and total 1000,
            // the total becomes 1000 - 200 = 800.
            _oldamt = Convert.ToDecimal(_rows[0]["amount"]) - Convert.ToDecimal(this.txtAmount.Text);
            _rows[0]["code"] = (Session["gDPCode"].ToString()).Substring(0, 11) + this.txtCode.Text;
            _rows[0]["desc"] = this.cboDesc.SelectedItem.Text;
            _rows[0]["amount"] = this.txtAmount.Text;
            _rows[0]["part"] = this.cboAccountPart.SelectedIndex + 1;

            ds.Tables[0].AcceptChanges();
            this.btnAdd.Text = "Add";
            this.Bind2Grid();


            ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - _oldamt;
            this.ClearInputRow();
        }

        private void ClearInputRow()
        {
        }

        /// <summary>
        /// Loads a grid row into the input controls; it relies on SlNo equalling grid index plus
        /// one, which DeleteRow keeps by renumbering.
        /// </summary>
        private void PopulateInputRow(int editItemIndex)
        {
            DataSet ds = (DataSet)Session["entries"];

            int _editingItem = editItemIndex + 1;
            string _editingItemDescripton = _editingItem.ToString();

            DataRow[] _rows = ds.Tables[0].Select("slno='" + _editingItem + "'");
            object[] obj = _rows[0].ItemArray;
            // Characters 12 to 15 of the stored code are the editable four-character code.
            this.txtCode.Text = obj[1].ToString().Substring(11, 4);
            string DescriptionCode = obj[2].ToString();
            ListItem _itm = this.cboDesc.Items.FindByValue(this.txtCode.Text.Substring(0, 3));
            this.cboDesc.SelectedIndex = this.cboDesc.Items.IndexOf(_itm);
            this.txtAmount.Text = obj[3].ToString();
            // Stored part 1 or 2 maps back to list index 0 or 1.
            this.cboAccountPart.SelectedIndex = Convert.ToInt32(obj[4]) - 1;
        }

        /// <summary>
        /// Checks with mode R when Session["sBillTypecode"] is 160000 and mode P otherwise;
        /// ReturnCheckDigit uses the same rule to compute the digit.
        /// </summary>
        private bool doCheckDigit(string DPCode)
        {
            CheckDigit chk = new CheckDigit(); string billtype;
            billtype = Session["sBillTypecode"].ToString(); if (billtype == "160000")
                return chk.DoCheckDigit(DPCode, "R");
            else
                return chk.DoCheckDigit(DPCode, "P");
        }

        private int ReturnCheckDigit(string DPCode)
        {
            CheckDigit chk = new CheckDigit();
            string billtype; billtype = Session["sBillTypecode"].ToString(); if (billtype == "160000")
                return chk.ReturnCheckDigit(DPCode, "R");
            else
                return chk.ReturnCheckDigit(DPCode, "P");
        }

        /// <summary>
        /// Removes the row at a grid index and shifts later serial numbers down by one; with rows
        /// 1, 2 and 3, deleting index 1 renumbers the last row to 2 and sets the count to 2.
        /// </summary>
        private void DeleteRow(int itemIndex)
        {
            DataSet ds = ((System.Data.DataSet)Session["entries"]);
            DataRowCollection collection = ds.Tables[0].Rows;
            // Accepting changes first makes Delete only mark the row, so it stays in the
            // collection while the foreach runs.
            ds.Tables[0].AcceptChanges();

            int i = 0;
            bool found = false;
            decimal deletedTotal;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if ((i) == itemIndex)
                {
                    deletedTotal = Convert.ToDecimal(row["amount"]);
                    row.Delete();
                    found = true;
                    ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - deletedTotal;
                }
                // Later rows take their old index as serial, which is their old serial minus one.
                if (found && (i > itemIndex))
                    row["slno"] = i;
                i++;
            }
            // The loop counted the deleted row too, so one is taken off.
            i--;
            ViewState["slno"] = i;

            // The second AcceptChanges removes the marked row before rebinding.
            ds.Tables[0].AcceptChanges();
            this.Bind2Grid();
        }
        #endregion

        #region Event handlers

        private void dgRefP2_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                int _itemIndex = e.Item.ItemIndex;
                // Stores grid index plus one, matching the SlNo that UpdateRowInDataSet selects.
                ViewState["editingItem"] = _itemIndex + 1;
                this.btnAdd.Text = "Update";
                this.PopulateInputRow(_itemIndex);
            }
            catch (Exception ex)
            {
                this.lblHint.Text = ex.Message;
            }
        }

        private void dgRefP2_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                this.DeleteRow(e.Item.ItemIndex);
            }
            catch (Exception ex)
            {
                this.lblHint.Text = ex.Message;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the session table as XML, or null when no table exists; assigning has no effect.
        /// </summary>
        public string DataSetXml
        {
            get
            {
                if (Session["entries"] != null)
                {
                    DataSet ds = (DataSet)Session["entries"];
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
        /// Convert.ToInt64 rounds the decimal total to the nearest whole number, with halves going
        /// to the even neighbour, so 1250.5 gives 1250; assigning has no effect.
        /// </summary>
        public long PayBreakupTotal
        {
            get
            {
                if (ViewState["amount"] != null)
                    return Convert.ToInt64(ViewState["amount"]);
                else
                    return 0;
            }
            set
            {
            }
        }

        public int RowsCount
        {
            get
            {
                if (ViewState["slno"] != null)
                    return Convert.ToInt32(ViewState["slno"]);
                else
                    return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Both counters live in ViewState, so they travel with the page across postbacks while the
        /// rows stay in the session.
        /// </summary>
        public void InitSessionVars()
        {
            ViewState["slno"] = 0;
            ViewState["amount"] = 0;
        }

        /// <summary>
        /// Removes both counters and the session table, so the next MakeNewTable builds a fresh
        /// table.
        /// </summary>
        public void ClearSessionVars()
        {
            ViewState.Remove("slno");
            ViewState.Remove("amount");
            Session.Remove("entries");
        }

        public void ClearGrid()
        {
            this.dgRefP2.DataSource = null;
            this.dgRefP2.DataBind();
        }

        /// <summary>
        /// Reloads saved rows for a token; totals continue from an existing session table, which is kept,
        /// so codes already present raise duplicate-code hints.
        /// </summary>
        public void PopulatPayBreakups(long tokenNo)
        {
            this.MakeNewTable();
            this.InitSessionVars();
            DataTable _tb = ((DataSet)Session["entries"]).Tables[0];
            decimal _sum = 0;
            foreach (DataRow _r in _tb.Rows)
                _sum += Convert.ToDecimal(_r["amount"]);
            ViewState["slno"] = _tb.Rows.Count;
            ViewState["amount"] = _sum;
            // Each reader row gives code, amount and part; the amount passes through
            // Convert.ToInt64 first. The finally block closes the reader even when adding fails.
            SqlDataReader dr = common.P2Get(tokenNo);
            try
            {
                while (dr.Read())
                {
                    this.AddRow2DataSet(dr.GetString(0), (decimal)Convert.ToInt64(dr.GetValue(1)), Convert.ToInt32(dr.GetValue(2)));
                }
            }
            finally
            {
                dr.Close();
            }
            this.Bind2Grid();
        }

        /// <summary>
        /// Binds the combo for the given bill type and loads the rows for the token; unlike
        /// PopulatPayBreakups, the counters restart at 0 without counting rows already in an
        /// existing session table.
        /// </summary>
        public void PopulatPayBreakupsAM(long tokenNo,string BillType)
        {
            this.cboDesc.DataSource = common.GetRefP2ByNature(BillType);
            this.cboDesc.DataValueField = "Code";
            this.cboDesc.DataTextField = "Subject";
            this.cboDesc.DataBind();
            this.DisplayCode();
            
            this.MakeNewTable();
            this.InitSessionVars();
            SqlDataReader dr = common.P2AMGet(tokenNo);
            try
            {
                while (dr.Read())
                {
                    this.AddRow2DataSet(dr.GetString(0), (decimal)Convert.ToInt64(dr.GetValue(1)), Convert.ToInt32(dr.GetValue(2)));
                }
            }
            finally
            {
                dr.Close();
            }
            this.Bind2Grid();
        }
        #endregion

        #region Supporting routines

        #endregion

        #region Suspend for now

        protected void txtCode_TextChanged(object sender, System.EventArgs e)
        {
            this.lblHint.Text = "";
            // Exactly four characters are required before syncing, which also keeps the
            // three-character lookup in range.
            if (this.txtCode.Text.Length != 4)
            {
                this.lblHint.Text = "Enter Four digits";
                return;
            }

            this.SyncDOCodeAndDOCombo();
        }

        private void dgRefP2_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) ||
            (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // The sixth cell's text is added to runningTotal for each item and alternating
                // row; the footer then shows the sum as Gross Total.
                CalcTotal(e.Item.Cells[5].Text);
            }
            else if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[0].Text = "Gross Total";
                e.Item.Cells[0].CssClass = "footertxtbold";
                e.Item.Cells[5].Text = runningTotal.ToString();
                e.Item.Cells[5].CssClass = "footertxtbold";
            }
        }
        #endregion
        /// <summary>
        /// Must be set before BindPayBreakups, because the getter calls ToString on the stored
        /// value and fails when nothing is stored.
        /// </summary>
        public string BillType
        {
            get
            {
                return ViewState["billtype"].ToString();
            }
            set
            {
                ViewState["billtype"] = value;
            }
        }
        /// <summary>
        /// Reads Session["gDOType"], returning null when it is absent; the setter ignores its
        /// value.
        /// </summary>
        private string DOType
        {
            get
            {
                if (Session["gDOType"] != null)
                    return Session["gDOType"].ToString();
                else
                    return null;
            }
            set { }
        }
        private void Bind2Grid()
        {
            try
            {
                DataSet ds = ((System.Data.DataSet)Session["entries"]);
                // DefaultView hides rows marked deleted; binding raises ItemDataBound, which
                // rebuilds the footer total, and any failure goes to lblHint.
                this.dgRefP2.DataSource = ds.Tables[0].DefaultView;
                this.dgRefP2.DataBind();
            }
            catch (Exception er)
            {
                this.lblHint.Text = er.Message;
            }
        }
    }
}
