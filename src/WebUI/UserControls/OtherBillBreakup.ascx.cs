using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.UserControls
{
    /// <summary>
    /// Holds the code and amount breakdown for a pension bill in a DataSet kept in
    /// Session["PensionBreakup"]. The running total and the last serial number are kept in
    /// ViewState["amount"] and ViewState["slno"].
    /// </summary>
    public class OtherBillBreakup : System.Web.UI.UserControl
    {
        private CommonBZ common =new CommonBZ();
        private PensionInputBZ penInput = new PensionInputBZ();
        protected Label lblColHead1;
        protected TextBox txtDPCode;
        protected RequiredFieldValidator rfvCode;
        protected TextBox txtAmount;
        protected RequiredFieldValidator rfvAmount;
        protected RegularExpressionValidator revAmount;
        protected TextBox txtRemarks;
        protected Button btnAdd;
        protected DataGrid dgRefP2;
        protected Label lblBreakupTotal;
        protected Label lblHint;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
            this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);

        }


        protected void btnAdd_Click(object sender, EventArgs e)
        {
            if (!ValidateDPCode()) return;

            if (btnAdd.Text == "Add") // We are adding a new row
            {
                //Ref P2 is always pre-printed so the 4 digit part of mh code remains same and select [developmantal and nondevel..]becomes irrelevent while filling Ref P2

                /* read 4 digit part of mh code from gDPCode_CR, its the DP entered in the Main Page. */
                string temp_mhcode;
                // Session["gDPCode_CR"] must hold at least 4 characters. Its first four, the MH
                // code, are joined to the code the user entered to make the stored code.
                temp_mhcode = Session["gDPCode_CR"].ToString().Substring(0, 4); // extracting only the 4 digit mh code
                AddRow2DataSet(temp_mhcode, txtDPCode.Text, Convert.ToDecimal(txtAmount.Text), txtRemarks.Text);
            }
            else if (btnAdd.Text == "Update") // user wants to modify. We need to update a row in Dataset, find the right row, first store the amount of this row and get the difference 
            {
                /* Also we have to calculate the amount to be deducted from totals. The difference will work. */
                UpdateRowInDataSet();
            }
        }

        private void MakeNewTable()
        {
            // Check if the session already exists, if so leave alone.
            if (Session["PensionBreakup"] != null) return;

            // Session does not exist already. Create one.
            DataSet refP2DataSet = new DataSet();
            DataTable refP2Table = new DataTable();

            InitSessionVars();

            DataColumn aColumn = new DataColumn("SlNo", System.Type.GetType("System.Int32"));
            // SlNo and Code are both unique, so adding a row with a duplicate code raises
            // ConstraintException, which AddRow2DataSet reports as a duplicate.
            aColumn.Unique = true;
            refP2Table.Columns.Add(aColumn);
            aColumn = new DataColumn("Code", System.Type.GetType("System.String"));
            aColumn.Unique = true;
            refP2Table.Columns.Add(aColumn);
            // Amount is stored as a string, so every calculation converts it back to decimal.
            aColumn = new DataColumn("Amount", System.Type.GetType("System.String"));
            refP2Table.Columns.Add(aColumn);
            aColumn = new DataColumn("Remarks", System.Type.GetType("System.String"));
            refP2Table.Columns.Add(aColumn);
            refP2Table.NewRow();
            refP2DataSet.Tables.Add(refP2Table);

            Session["PensionBreakup"] = refP2DataSet;

        }

        private void AddRow2DataSet(string mhcode, string code, decimal amount, string remarks)
        {
            lblHint.Text = "";
            // Check if PensionBreakup Session variable already exists.
            // If not create a table structure.
            if (Session["PensionBreakup"] == null) MakeNewTable();

            DataSet refP2DataSet = (DataSet)Session["PensionBreakup"];
            DataTable refP2Table = refP2DataSet.Tables[0];

            try
            {
                /*
                 * Loading into memory first. If it throws an error don't want to save it in ViewState / Session.
                 */

                DataRow aRow;
                int m_slno;
                decimal m_amount;

                // The running total and serial number are worked out before the row is added, and
                // saved only after Rows.Add succeeds. A duplicate code therefore leaves both
                // unchanged. For example, with a total of 100 and an amount of 50, the total
                // becomes 150 only once the add works.
                m_amount = Convert.ToDecimal(this.ViewState["amount"]) + amount;
                m_slno = Convert.ToInt32(this.ViewState["slno"]) + 1;

                aRow = refP2Table.NewRow();
                aRow["slno"] = m_slno;
                aRow["code"] = mhcode + code; // 4digit mh code entered in the main page and the DPCode entered by the user in This page ONLY.
                //Ref P2 is always pre-printed so the 4 digit part of mh code remains same and select [developmantal and nondevel..]becomes irrelevent while filling Ref P2

                aRow["amount"] = amount;
                aRow["remarks"] = remarks;
                refP2Table.Rows.Add(aRow);
                ViewState["slno"] = m_slno;
                ViewState["amount"] = m_amount;

                ClearInputRow();
                lblBreakupTotal.Text = m_amount.ToString();
                Session["PensionBreakup"] = refP2DataSet;

            }
            catch (ConstraintException ex)
            {
                lblHint.Text = "Duplicate code :" + txtDPCode.Text + "Err:" + ex.Message;
            }

            // The grid is rebound even when the add failed, so the existing rows stay visible.
            dgRefP2.DataSource = refP2DataSet.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        private void UpdateRowInDataSet()
        {
            DataSet refP2DataSet = (DataSet)Session["PensionBreakup"];
            int m_slno = Convert.ToInt32(ViewState["editingItem"]);
            string SlNo = m_slno.ToString();
            decimal m_amountToDec = 0;

            // The serial number is matched against a string literal in the filter, and the
            // DataTable converts it for the comparison. When no row matches, foundRow[0] throws.
            DataRow[] foundRow = refP2DataSet.Tables[0].Select("slno='" + m_slno + "'");
            refP2DataSet.Tables[0].AcceptChanges();

            // The difference is old amount minus new amount, and the total is reduced by it. For
            // example, changing 50 to 80 gives -30, so a total of 150 becomes 180.
            m_amountToDec = Convert.ToDecimal( foundRow[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);

            foundRow[0]["amount"] = txtAmount.Text;
            foundRow[0]["remarks"] = txtRemarks.Text;
            refP2DataSet.Tables[0].AcceptChanges();
            btnAdd.Text = "Add";

            dgRefP2.DataSource = refP2DataSet.Tables[0].DefaultView;
            dgRefP2.DataBind();

            ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - m_amountToDec;
            lblBreakupTotal.Text = ViewState["amount"].ToString();
            ClearInputRow();
        }
        private void ClearInputRow()
        {

        }

        private void PopulateInputRow(int editItemIndex)
        {
            DataSet refP2DataSet = (DataSet)Session["PensionBreakup"];
            // The grid item index is 0-based and serial numbers start at 1, so this assumes the
            // grid rows are in serial order with no gaps, which DeleteRow maintains.
            int m_slno = editItemIndex + 1;
            string SlNo = m_slno.ToString();

            DataRow[] foundRow = refP2DataSet.Tables[0].Select("slno='" + m_slno + "'");

            object[] rowData = foundRow[0].ItemArray;

            // Shows the stored code without its 4-digit MH prefix, as new codes are entered.
            txtDPCode.Text = rowData[1].ToString().Substring(4);
            txtAmount.Text = rowData[2].ToString();
            txtRemarks.Text = rowData[3].ToString();
        }

        private bool doCheckDigit(string DPCode, string nature)
        {

            CheckDigit aCheckDigit = new CheckDigit();
            return aCheckDigit.DoCheckDigit(DPCode, nature);
        }

        private void DeleteRow(int itemIndex)
        {
            DataSet refP2DataSet = (DataSet)Session["PensionBreakup"];
            DataRowCollection theDataRow = refP2DataSet.Tables[0].Rows;

            // Delete the appropriate row and re-sort the Slno's

            /* This is a non-relational model. This section manually sequences the 
             * Slno* to get a nice display in the dataGrid.
             */
            refP2DataSet.Tables[0].AcceptChanges();

            int itemcnt = 0;
            bool deleteFlag = false;
            decimal m_amountToDec;

            // Deleted rows stay in the collection until AcceptChanges, so the loop goes over every
            // row. Each row after the deleted one is renumbered to its old position, which closes
            // the gap. For example, deleting index 1 of rows 1, 2, 3 leaves rows 1 and 2.
            foreach (DataRow dr in refP2DataSet.Tables[0].Rows)
            {
                if (itemcnt == itemIndex)
                {
                    m_amountToDec = Convert.ToDecimal(dr["amount"]);
                    dr.Delete();
                    deleteFlag = true;
                    ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - m_amountToDec;
                    lblBreakupTotal.Text = ViewState["amount"].ToString();
                }
                if (deleteFlag == true)
                {
                    if (itemcnt > itemIndex)
                    {
                        dr["slno"] = itemcnt;
                    }
                }
                itemcnt += 1;
            }
            // After the loop itemcnt equals the old row count, so it is reduced by one to give the
            // new last serial number.
            ViewState["slno"] = (itemcnt = itemcnt - 1); //Doing the subtraction inline.

            refP2DataSet.Tables[0].AcceptChanges();
            dgRefP2.DataSource = refP2DataSet.Tables[0].DefaultView;
            dgRefP2.DataBind();
        }

        private void dgRefP2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            int itemIndex;
            /* Save the item/row to be edited and populate the input rows.*/
            itemIndex = e.Item.ItemIndex;
            // Stored 1-based, so it matches the slno value used in UpdateRowInDataSet.
            ViewState["editingItem"] = itemIndex + 1;
            btnAdd.Text = "Update";
            PopulateInputRow(itemIndex);
        }

        private void dgRefP2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            /* Delete the row from DataSet and populate the grid */
            DeleteRow(e.Item.ItemIndex);
        }

        private bool ValidateDPCode()
        {
            string DPCode = Convert.ToString(Session["gDPCode_CR"]).Substring(0, 4) + txtDPCode.Text;
            int mhcode = Convert.ToInt32(DPCode.Substring(0, 4)); // extract MHcode from DPCode
            // Only MH code 2071 is checked against refpen, and that check is given the MH number
            // concatenated with the entered code.
            if (mhcode == 2071 && common.DoRefPenCheck(mhcode + txtDPCode.Text) == false)
            { // Validate against refpen if the bill is pension bill
                lblHint.Text = "Invalid code, check from refpen";
                return false;
            }
            if (!common.Check4DigitDPCode(mhcode.ToString(), "S"))
            {
                lblHint.Text = "4 digit MHCode in DP is invalid.";
                return false;
            }
            bool blnCheckDigit;
            //Do check digit
            string nature = "P";

            // The check-digit test runs on the full joined code, the session MH prefix plus the
            // entered code.
            blnCheckDigit = doCheckDigit(DPCode, nature);
            if (!blnCheckDigit)
            {
                lblHint.Text = "Pl. verify your 15digit DP Code" + DPCode;
                return false;

            }

            return true;
        }

        #region Get / Set Methods
        public String DataSetXml
        {

            get
            {
                if (Session["PensionBreakup"] != null)
                {
                    DataSet dsRefP2 = (DataSet)Session["PensionBreakup"];
                    return dsRefP2.GetXml().ToString();
                }
                else
                {
                    return null;
                }
            }
            set
            {

            }
        }

        public Int64 PensionBreakupTotal
        {
            get
            {
                if (ViewState["amount"] != null)
                {
                    // Convert.ToInt64 rounds, so a fractional total loses its fraction here.
                    return Convert.ToInt64(ViewState["amount"]);
                }
                else
                {
                    return 0;
                }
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
                {
                    // The last serial number given out, which DeleteRow keeps equal to the number
                    // of rows.
                    return Convert.ToInt32(ViewState["slno"]);
                }
                else
                {
                    return 0;
                }
            }
            set
            {

            }
        }
        #endregion Get / Set Methods

        public void InitSessionVars()
        {
            ViewState["slno"] = 0;
            ViewState["amount"] = 0;
        }

        public void ClearSessionVars()
        {
            ViewState.Remove("slno");
            ViewState.Remove("amount");
            Session.Remove("PensionBreakup");
        }

        public void PopulatePensionBreakup(long tokenNo)
        {
            // MakeNewTable leaves an existing session DataSet in place, so rows loaded here are
            // added to any rows already there, and codes that repeat are refused as duplicates.
            MakeNewTable();
            InitSessionVars();
            DataTable existingTable = ((DataSet)Session["PensionBreakup"]).Tables[0];
            decimal existingTotal = 0;
            foreach (DataRow dr in existingTable.Rows)
            {
                existingTotal += Convert.ToDecimal(dr["amount"]);
            }
            ViewState["slno"] = existingTable.Rows.Count;
            ViewState["amount"] = existingTotal;

            SqlDataReader oSqlDr = null;
            try
            {
                oSqlDr = penInput.PensionP2Get(tokenNo);
                while (oSqlDr.Read())
                {
                    //for pension bill normal/development does not apply.
                    this.AddRow2DataSet("", oSqlDr.GetString(0), (Decimal)Convert.ToInt64(oSqlDr.GetValue(1)), oSqlDr.GetValue(2).ToString());
                }
            }
            finally
            {
                if (oSqlDr != null) oSqlDr.Close();
            }

        }

        private bool isCharInA2J(char digit)
        {
            if (digit >= 'A' && digit <= 'J')
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        protected void txtDPCode_TextChanged(object sender, EventArgs e)
        {
            
            // Upper-cases the code so it is compared consistently with upper-case codes.
            txtDPCode .Text =  (txtDPCode.Text).ToUpper();
        }
    }
}
