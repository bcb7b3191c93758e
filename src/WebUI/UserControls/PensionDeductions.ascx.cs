/*
 * Keeps an editable list of pension deductions in a DataSet stored in session under
 * "Pensdeductions" and shows it in the dgRefP2 grid. A deduction is picked from cboDesc, whose
 * values are DP codes, and cboRSANo maps the same DP codes to RSA numbers. A lookup turns the SA
 * number, typed or set for some deductions, into a service code. Add, Update and Delete edit rows
 * in the session table, while ViewState "slno" and "amount" track the last serial number and the
 * running total. The host page can reload saved rows with PopulatPensionDeductions and read back
 * the XML, the total and the row count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

namespace bravoDor.WebUI.UserControls
{
    public class PensionDeductions : System.Web.UI.UserControl
    {

        #region Web Form Controls

        protected System.Web.UI.WebControls.Label lblColHead1;
        protected System.Web.UI.WebControls.DropDownList cboRSANo;
        protected System.Web.UI.WebControls.Label lblDeductionDPCode;
        protected System.Web.UI.WebControls.DropDownList cboDesc;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.TextBox txtSANo;
        protected System.Web.UI.WebControls.TextBox txtServiceCode;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.DataGrid dgRefP2;
        protected System.Web.UI.WebControls.Label lblBreakupTotal;
        protected System.Web.UI.WebControls.Label lblHint;

        /// <summary>
        /// Source of the deduction and RSA lists and of the SA-number-to-service-code lookup.
        /// </summary>
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Supplies the stored deduction rows that PopulatPensionDeductions reads.
        /// </summary>
        PensionInputBZ penInput = new PensionInputBZ();
        #endregion


      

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
            this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
            this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);
            this.dgRefP2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRefP2_ItemDataBound);
        }
        #endregion

        #region Page Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The lists and the session table are set up only on the first request, not on
            // postbacks.
            if (!Page.IsPostBack)
            {
                BindPayDeductions();
                BindRSANo();
            }
        }

        #endregion

        #region internal members

        /// <summary>
        /// Sum of the amount cells built up during one grid binding and cleared at the footer.
        /// </summary>
        private  double runningTotal;
        

        /// <summary>
        /// After cboDesc is filled, DisplayCode sets the code label for the item selected first. A
        /// failure there is shown as the hint but does not stop the session table from being
        /// created.
        /// </summary>
        private void BindPayDeductions()
        {
            cboDesc.DataSource = common.GetAllRefP3();
            cboDesc.DataValueField = "DPCode";
            cboDesc.DataTextField = "Subject";
            cboDesc.DataBind();

            try
            {
                DisplayCode();
            }
            catch (Exception eX)
            { lblHint.Text = eX.Message; }
            MakeNewTable();
        }
        /// <summary>
        /// Each item pairs a DP code (value) with its RSA number (text); AddRow2DataSet and
        /// UpdateRowInDataSet look these up by code.
        /// </summary>
        private void BindRSANo()
        {
            cboRSANo.DataSource = common.GetRefP3AllRSANo();
                            
            cboRSANo.DataValueField = "DPCode";
            cboRSANo.DataTextField ="RSANo";
            cboRSANo.DataBind();
        }

        private void Bind2Grid()
        {
            //grid gets data from session
           
            try
            {
                DataSet _entries = (DataSet) Session["Pensdeductions"];				
                dgRefP2.DataSource = _entries.Tables[0].DefaultView;
                dgRefP2.DataBind();
			
            }
            catch(Exception eX)
            { lblHint.Text = eX.Message; }
        }
        
        /// <summary>
        /// The selected text is split on '-' and its second part compared in upper case. For "PEN
        /// SF" or "PEN HF", the SA number is set to 23 and its service code looked up; when none is
        /// found, the SA number is cleared and a hint shown. Text without a '-' makes s[1] throw,
        /// and both callers catch that.
        /// </summary>
        private void DisplayCode()
        {
            txtSANo.Text="";

            lblDeductionDPCode.Text = cboDesc.SelectedItem.Value.ToString(); 
            string[] s = cboDesc.SelectedItem.Text.Split('-');

            if (s[1].ToUpper().ToString() == "PEN SF" || s[1].ToUpper().ToString() == "PEN HF")
            {
                txtSANo.Text = "23";
                string ServiceCode = common.GetDPCode4SANo(txtSANo.Text);
                if (ServiceCode == null || ServiceCode == "" || txtSANo.Text.ToString().Length == 0)
                {
                    lblHint.Text = "Pl. Check SA No " + HttpUtility.HtmlEncode(txtSANo.Text);
                    txtSANo.Text = "";
                    return;
                }
                else
                    txtServiceCode.Text = ServiceCode;
            }

            

        }

        /// <summary>
        /// Refreshes the code label, and for the two pension fund deductions also the SA number,
        /// whenever the selected deduction changes.
        /// </summary>
        protected void cboDesc_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DisplayCode();
            }
            catch (Exception Ex)
            {

                lblHint.Text  = Convert.ToString(Ex.Message);
            
            }
        }
        /// <summary>
        /// An empty SA number or "0" blocks both add and update. Add passes an empty RSA number so
        /// that AddRow2DataSet fills it from cboRSANo.
        /// </summary>
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                
                if (txtSANo.Text != "0" && txtSANo.Text !="")
                {

                    if (btnAdd.Text == "Add")
                        AddRow2DataSet(lblDeductionDPCode.Text, Convert.ToDecimal(txtAmount.Text), "", txtSANo.Text, txtServiceCode.Text);
                    
                    else if (btnAdd.Text == "Update")
                    { UpdateRowInDataSet(); }
                    txtAmount.Text = "0";
                }
                else
                { lblHint.Text = "Pl. Check SA No "; }
                

            }
            catch (Exception eX)
            { lblHint.Text = eX.Message; }
        }
        /// <summary>
        /// Creates the session table only when none exists. The column order SlNo, Code, Desc,
        /// RSANo, Amount, SANo, ServiceCode fixes the ItemArray indexes used in PopulateInputRow.
        /// SlNo and Code are unique, so a repeated deduction code raises ConstraintException.
        /// </summary>
        private void MakeNewTable()
        {
            //grid gets data from session, then create new table, set in session for 1st use
            if (Session["Pensdeductions"] != null)
                return;

            DataSet _entries = new DataSet();
            DataTable table = new DataTable("entries");

            InitSessionVars(); // init view state both for slno and amount

            DataColumn pk = new DataColumn("SlNo", System.Type.GetType("System.Int32"));
            pk.Unique = true;
            table.Columns.Add(pk);

            pk = new DataColumn("Code", System.Type.GetType("System.String"));
            pk.Unique = true;
            table.Columns.Add(pk);

            DataColumn dc1 = new DataColumn("Desc", System.Type.GetType("System.String"));
            table.Columns.Add(dc1);

            DataColumn dc = new DataColumn("RSANo", System.Type.GetType("System.String"));
            table.Columns.Add(dc);


            dc = new DataColumn("Amount", System.Type.GetType("System.String"));
            table.Columns.Add(dc);

            dc = new DataColumn("SANo", System.Type.GetType("System.String"));
            table.Columns.Add(dc);

            dc = new DataColumn("ServiceCode", System.Type.GetType("System.String"));
            table.Columns.Add(dc);


            DataRow dr = table.NewRow();

            _entries.Tables.Add(table);
            Session["Pensdeductions"] = _entries;
        }

        /// <summary>
        /// The new row takes SlNo one past ViewState "slno", and the total grows by the amount:
        /// slno 4 and total 900 plus 100 give SlNo 5 and total 1000. Selecting the code in cboDesc
        /// supplies the description text and leaves that deduction selected. The counters change
        /// only after Rows.Add succeeds, so a duplicate code leaves them as they were.
        /// </summary>
        private void AddRow2DataSet(string code, decimal amount, string RSAno, string SANo, string serviceCode)
        {
            lblHint.Text = "";
            if (Session["Pensdeductions"] == null)
                MakeNewTable();

            DataSet _entries = (DataSet)Session["Pensdeductions"];
            DataTable _entry = _entries.Tables[0];
         
            try
            {

                decimal runningTotal;
                //grab the slno from the viewstate
                int slno;
                runningTotal = Convert.ToDecimal(this.ViewState["amount"]) + amount;
                slno = Convert.ToInt32(this.ViewState["slno"]) + 1;

                DataRow _newRow = _entry.NewRow();
                _newRow["slno"] = slno;
                _newRow["code"] = code;
                ListItem r = cboDesc.Items.FindByValue(code);
                cboDesc.SelectedIndex = cboDesc.Items.IndexOf(r);
                _newRow["desc"] = cboDesc.SelectedItem.Text;

                // With no RSA number passed, it is taken from the cboRSANo item whose value is the
                // code; when no item matches, the column is left unset.
                if (RSAno == null || RSAno == "")
                {
                    if (cboDesc.Items.Count > 0)
                    {
                        ListItem s = cboRSANo.Items.FindByValue(code);
                        if (s != null)
                            _newRow["RSANo"] = s.Text; // change on 03/10/07 for RC count check
                    }
                    else
                        _newRow["RSANo"] = RSAno;
                }
                else
                    _newRow["RSANo"] = RSAno;

                // The decimal amount goes into a string column and is stored as text.
                _newRow["amount"] = amount;
                _newRow["sano"] = SANo;
                _newRow["servicecode"] = serviceCode;
                _entry.Rows.Add(_newRow);

                //set back the nextpayno into viewstate
                this.ViewState["slno"] = slno;
                this.ViewState["amount"] = runningTotal;

                ClearInputRow();
                Session["Pensdeductions"] = _entries;

            }
            catch (System.Data.ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + HttpUtility.HtmlEncode(lblDeductionDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(ex.Message);
            }



            //note: the dataset with the data-bindings!
            dgRefP2.DataSource = _entries.Tables[0].DefaultView;
            dgRefP2.DataBind();

        }

        /// <summary>
        /// Rewrites the row whose SlNo is ViewState "editingItem" with the current inputs and takes
        /// old minus new amount off the total. For example, old 250 and new 200 give 50, so a total
        /// of 1000 becomes 950. The RSA number changes only when cboRSANo has an item for the
        /// selected DP code; otherwise the old one stays.
        /// </summary>
        private void UpdateRowInDataSet()
        {
            DataSet _entries = (DataSet)Session["Pensdeductions"];

            int slno = Convert.ToInt32(this.ViewState["editingItem"]);
            string slno1 = slno.ToString();
            decimal Amountdiff = new decimal(0);

            // Find all Child Rows 
            DataRow[] _selectedRows = _entries.Tables[0].Select("slno='" + slno + "'");

            _entries.Tables[0].AcceptChanges();
            Amountdiff = Convert.ToDecimal(_selectedRows[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);
            _selectedRows[0]["Code"] = lblDeductionDPCode.Text;
            _selectedRows[0]["desc"] = cboDesc.SelectedItem.Text;

            ListItem NewRSA = cboRSANo.Items.FindByValue(cboDesc.SelectedItem.Value);
            if (NewRSA != null)
                _selectedRows[0]["RSANo"] = NewRSA.Text; // change on 03/10/07 for RC count check

            _selectedRows[0]["amount"] = txtAmount.Text;
            _selectedRows[0]["sano"] = txtSANo.Text;
            _selectedRows[0]["servicecode"] = txtServiceCode.Text;
            _entries.Tables[0].AcceptChanges();

            // reset Add/ btn
            btnAdd.Text = "Add";

            // rebind grids
            dgRefP2.DataSource = _entries.Tables[0].DefaultView;
            dgRefP2.DataBind();

            this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"]) - Amountdiff;

            ClearInputRow();

        }
        /// <summary>
        /// Resets the amount to 0 and empties the SA number and service code after an add or
        /// update.
        /// </summary>
        private void ClearInputRow()
        {
            txtAmount.Text = "0";
            txtSANo.Text = "";
            txtServiceCode.Text = "";
        }

        /// <summary>
        /// Item index i maps to SlNo i + 1 while serials stay contiguous. ItemArray positions
        /// follow the column order set in MakeNewTable: 1 is Code, 4 Amount, 5 SANo and 6
        /// ServiceCode. The description is not read back; reselecting the matching cboDesc item
        /// supplies it.
        /// </summary>
        private void PopulateInputRow(int editItemIndex)
        {
            DataSet _entries = (DataSet)Session["Pensdeductions"];
            int slno = editItemIndex + 1;
            string slno1 = slno.ToString();

            // Find all Child Rows 
            DataRow[] _selectedRows = _entries.Tables[0].Select("slno='" + slno + "'");

            object[] values = _selectedRows[0].ItemArray;

            lblDeductionDPCode.Text = values[1].ToString();
            ListItem li = cboDesc.Items.FindByValue(lblDeductionDPCode.Text);
            cboDesc.SelectedIndex = cboDesc.Items.IndexOf(li);
            
            txtAmount.Text = values[4].ToString();
            txtSANo.Text = values[5].ToString();
            txtServiceCode.Text = values[6].ToString();
        
        }

        /// <summary>
        /// AcceptChanges first makes every row unchanged, so Delete marks the row rather than
        /// removing it mid-enumeration. The row at position itemIndex is deleted and its amount
        /// subtracted, and each later row gets SlNo equal to its position. Deleting position 0 from
        /// rows SlNo 1 and 2 leaves one row with SlNo 1 and ViewState "slno" at 1.
        /// </summary>
        private void DeleteRow(int itemIndex)
        {
            DataSet _entries = (DataSet)Session["Pensdeductions"];
            DataRowCollection _dtRow = _entries.Tables[0].Rows;
            _entries.Tables[0].AcceptChanges();

            int slno = 0;
            bool deleted = false;
            decimal Amountdiff;
            foreach (DataRow _delrow in _entries.Tables[0].Rows)
            {
                if (slno == itemIndex)
                {
                    Amountdiff = Convert.ToDecimal(_delrow["amount"]);
                    _delrow.Delete();
                    deleted = true;

                    this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"]) - Amountdiff;
                }
                if ((deleted) && (slno > itemIndex))
                {
                    _delrow["slno"] = slno;
                }
                slno++;
            }

            // set the viewstate
            this.ViewState["slno"] = slno = slno - 1;
            _entries.Tables[0].AcceptChanges();

            dgRefP2.DataSource = _entries.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        #endregion

        #region Event Handlers
        protected void dgRefP2_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        private void dgRefP2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int editItemIndex = e.Item.ItemIndex;

            // The edited row's SlNo, one more than the zero-based grid index, is kept for the
            // Update click.
            this.ViewState["editingItem"] = (editItemIndex + 1);
            btnAdd.Text = "Update";

            PopulateInputRow(editItemIndex);
        }
        private void dgRefP2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        { DeleteRow(e.Item.ItemIndex); }

        #endregion
        #region Custom Properties

        /// <summary>
        /// XML of the whole session DataSet, or null before any table exists; the setter does
        /// nothing.
        /// </summary>
        public string DataSetXml
        {
            get
            {
                if (Session["Pensdeductions"] != null)
                {
                    DataSet _entries = (DataSet)Session["Pensdeductions"];
                    return _entries.GetXml().ToString();
                }
                else
                    return null;
            }
            set { }
        }
        /// <summary>
        /// ViewState holds the running total as a decimal; Convert.ToInt64 rounds it to a whole
        /// number.
        /// </summary>
        public long PensionDeductionTotal
        {
            get
            {
                if (this.ViewState["amount"] != null)
                    return Convert.ToInt64(this.ViewState["amount"]);
                else
                    return 0;
            }
            set { }
        }

        /// <summary>
        /// Last serial number handed out, equal to the row count while serials stay contiguous from
        /// 1.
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
            set { }
        }

        #endregion

        #region Member Functions - Session & Table Management

        /// <summary>
        /// Both counters live in this control's ViewState and follow it across postbacks, while the
        /// rows themselves live in session.
        /// </summary>
        public void InitSessionVars()
        {
            // item identifier in the current row
            this.ViewState["slno"] = 0;
            this.ViewState["amount"] = 0;
        }

        /// <summary>
        /// Drops the counters and the session table, so the next MakeNewTable starts with an empty
        /// table.
        /// </summary>
        public void ClearSessionVars()
        {
            // no more need for the item identifier in the current row

            this.ViewState.Remove("slno");
            this.ViewState.Remove("amount");

            Session.Remove("Pensdeductions");
        }
        /// <summary>
        /// Refills both lists, then adds each stored row through AddRow2DataSet, which also looks
        /// up the description in cboDesc. MakeNewTable keeps any table already in session, while
        /// InitSessionVars restarts the serial and the total at zero. Reader columns are read as 0
        /// code, 1 amount, 2 RSA number, 3 SA number and 4 service code.
        /// </summary>
        public void PopulatPensionDeductions(long tokenNo)
        {
            BindPayDeductions();
            BindRSANo();


            //load from DB to Session->Bind2grid
            MakeNewTable();
            InitSessionVars();

            using (SqlDataReader _dr = penInput.PensionP3Get(tokenNo))
            {
                while (_dr.Read())
                    AddRow2DataSet(_dr.GetString(0), System.Convert.ToInt64(_dr.GetValue(1)), _dr.GetString(2), _dr.GetString(3), _dr.GetString(4));
            }
            Bind2Grid();
        }             

        #endregion

      

        /// <summary>
        /// Looks up the service code for the typed SA number. An unknown or empty number clears the
        /// SA box and shows a hint, and btnAdd_Click then refuses the entry.
        /// </summary>
        protected void txtSANo_TextChanged(object sender, System.EventArgs e)
        {

            try
            {
                string ServiceCode = common.GetDPCode4SANo(txtSANo.Text);
                if (ServiceCode == null || ServiceCode == "" || txtSANo.Text.ToString().Length == 0)
                {
                    lblHint.Text = "Pl. Check SA No " + HttpUtility.HtmlEncode(txtSANo.Text);
                    txtSANo.Text = "";
                }
                else
                {
                    txtServiceCode.Text = ServiceCode;
                }

            }
            catch (Exception Ex)
            {
                lblHint.Text = Convert.ToString(Ex.Message);

            }
        }
        /// <summary>
        /// Each data item adds its seventh cell to runningTotal. The footer shows the sum and then
        /// resets it, so a later binding in the same request starts from zero.
        /// </summary>
        private void dgRefP2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                CalcTotal(e.Item.Cells[6].Text);
            }
            if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[0].Text = "Total";
                e.Item.Cells[0].CssClass = "footertxtbold";
                e.Item.Cells[6].Text = runningTotal.ToString();
                e.Item.Cells[6].CssClass = "footertxtbold";
                runningTotal = 0;
            }
        }
        
        /// <summary>
        /// A cell that is not a number is skipped, and the parse error text is written to the
        /// response.
        /// </summary>
        private void CalcTotal(string _amt)
        {
            try
            {
                runningTotal += double.Parse(_amt);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
