/*
 * Shows bill status in two views. On first load it lists the bills for today's date and the
 * session's TOCode in a paged grid, with a one-row summary that counts them by status group. It
 * also fills the token-year list and selects the year from the control table. A user opens one
 * bill by clicking Details in the grid, or by typing a short token number that GetFullTokenNo
 * widens with the selected year and a type code. PopulateForm4BillStatus then fills the detail
 * boxes from two queries. The by-date and by-token panels are toggled so only one shows, and every
 * query needs Session["TOCode"] to be set.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Text;
using System.Data.SqlClient;
namespace bravoDor.WebUI.Counter
{
    public partial class BillStatus : System.Web.UI.Page
    {
        #region declaration
        private CounterBZ counter = new CounterBZ();
        private CommonBZ common = new CommonBZ();
        Security sec = new Security(); 
        MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Rebuilt by CreateStatusTable on every BindDataGrid call and given exactly one summary
        /// row, then bound to dgrdStatus.
        /// </summary>
        protected DataTable _dtBillstatus;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of each request, so an error shows only on the request that set
            // it.
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                radbillStatusby.Attributes.Add("onclick", "enableQueryViews();");
                // The date box must be filled before BindDataGrid, which converts this dd/MM/yyyy
                // text for the by-date query.
                txtTransactionDate.Text = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(System.DateTime.Now));
                BindDataGrid(); 
                // Order matters: GetFinyear searches the items that BindFinancialYear has just
                // bound.
                BindFinancialYear();
                GetFinyear();
            }
        }

        #region private methods
        /// <summary>
        /// Fills the detail boxes from the first row for the token, reading columns by ordinal. If
        /// no row comes back, the boxes keep their earlier values. Errors are shown in ErrorLabel1
        /// rather than thrown.
        /// </summary>
        private void PopulateForm4BillStatus(string strTokenNo)
        {
            SqlDataReader _objDataReader = null;
            string bill_type = "";
            try{
                _objDataReader = counter.BillStatusGet(strTokenNo);
                if (_objDataReader.Read())
                {
                    txtDoCode.Text = _objDataReader.IsDBNull(1) ? "" : _objDataReader.GetValue(1).ToString();
                    txtDPCode.Text = _objDataReader.IsDBNull(2) ? "" : _objDataReader.GetString(2);
                    txtBillAmount.Text = _objDataReader.IsDBNull(3) ? "" : _objDataReader.GetValue(3).ToString(); 
                    txtBillPresDt.Text = _objDataReader.IsDBNull(4) ? "" : _objDataReader.GetValue(4).ToString();
                    txtBillStatus.Text = _objDataReader.IsDBNull(5) ? "" : _objDataReader.GetValue(5).ToString();
                    txtChqDeliveredTo.Text = _objDataReader.IsDBNull(6) ? "" : _objDataReader.GetString(6);
                    txtChqDeliveredDt.Text = _objDataReader.IsDBNull(7) ? "" : _objDataReader.GetValue(7).ToString();                                      
                    txtBillType.Text = _objDataReader.IsDBNull(8) ? "" : _objDataReader.GetString(8);
                    txtBillReceived.Text = _objDataReader.IsDBNull(9) ? "" : _objDataReader.GetString(9);
                    txtAudit1.Text = _objDataReader.IsDBNull(10) ? "" : _objDataReader.GetString(10);
                    txtAudit2.Text = _objDataReader.IsDBNull(11) ? "" : _objDataReader.GetString(11);
                    txtAudit3.Text = _objDataReader.IsDBNull(12) ? "" : _objDataReader.GetString(12);
                    txtChqPrintedBy.Text = _objDataReader.IsDBNull(13) ? "" : _objDataReader.GetString(13);
                    txtChqDeliveredBy.Text = _objDataReader.IsDBNull(14) ? "" : _objDataReader.GetString(14);
                    txtNoOfCheque.Text = _objDataReader.IsDBNull(15) ? "" : _objDataReader.GetValue(15).ToString();
                    txtReturnBy.Text = _objDataReader.IsDBNull(16) ? "" : _objDataReader.GetString(16);
                    txtReturnDt.Text = _objDataReader.IsDBNull(17) ? "" : _objDataReader.GetString(17);
                    txtChequeDt.Text = _objDataReader.IsDBNull(19) ? "" : _objDataReader.GetValue(19).ToString();
                    // A DBNull ecs value turns into an empty string here, so it falls through to
                    // the last branch below.
                    String indicator = _objDataReader["ecs"].ToString().Length == 0 ? "" : _objDataReader["ecs"].ToString();
                    // Only "0" and "1" have their own labels; any other value, empty included, is
                    // shown as ECS Salary.
                    if (indicator == "0")
                    {
                        bill_type = "Non ECS";
                    }else if (indicator == "1")
                    {
                        bill_type = "ECS Non Salary";
                    }
                    else
                    {
                        bill_type = "ECS Salary";
                    }
                    txtecsst.Text = bill_type.ToString();
                    txtecs.Text = _objDataReader["ecsbatch"].ToString().Length == 0 ?"": _objDataReader["ecsbatch"].ToString();
                    txtOverruleRemark.Text = _objDataReader.IsDBNull(21) ? "" : _objDataReader.GetValue(21).ToString();
                    // The overrule panel shows only when column 21 holds a value, matching the
                    // remark box above.
                    pnlAuditOverrule.Visible = _objDataReader.IsDBNull(21) ? false : true;

                    SqlDataReader _objDataReader1 = null;                 
                    // The cheque number comes from a second query on the same token, or stays empty;
                    // this reader is disposed here, as the finally block covers only the first reader.
                    txtchequeno.Text = "";
                    _objDataReader1 = counter.ChequenoGet(strTokenNo);
                    if (_objDataReader1.Read())
                    {                      
                        txtchequeno.Text = _objDataReader1["chequeno"].ToString().Length == 0 ? "": _objDataReader1["chequeno"].ToString();                                              
                    }
                    _objDataReader1.Dispose();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (_objDataReader != null)
                    _objDataReader.Dispose();
            }
        }

        /// <summary>
        /// Only a true argument changes anything; false leaves the current ReadOnly settings as
        /// they are.
        /// </summary>
        private void MakeControlsReadOnly(Boolean readOnly)
        {
            if (readOnly)
            {
                txtChqDeliveredTo.ReadOnly = true; 
                txtChqDeliveredDt.ReadOnly = true; 
            }
        }
        #endregion

        #region override methods
        /// <summary>
        /// InitializeComponent wires the grid's ItemCommand and PageIndexChanged handlers before
        /// base.OnInit, so they are in place for the postback.
        /// </summary>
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
            this.dgrdBillStatuslist.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdBillStatuslist_ItemCommand);
            this.dgrdBillStatuslist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdBillStatuslist_PageIndexChanged);

        }
        #endregion

        protected void btnView_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Method used to display JavaScript alert.
        /// </summary>
        private void ErrorAlert(String errMessage)
        {
            // Single quotes are swapped for double quotes so the message cannot end the JavaScript
            // string literal built below.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder popupScript = new StringBuilder();
            popupScript.Append("<script language='JavaScript'>\n");
            popupScript.Append("alert('");
            popupScript.Append(errMessage);
            popupScript.Append("');");
            popupScript.Append("\n </script>");

            // The fixed key "change" lets only one such alert register per request; a second call
            // with the same type and key is ignored.
            ClientScript.RegisterStartupScript(GetType(), "change", popupScript.ToString());
        }

        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            // Only shows the error label when the check returns false; nothing else in this
            // handler acts on the input.
            if (sec.PreventSqlInjection(txtTokenNo.Text + txtTransactionDate.Text + txtOverruleRemark.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
	     
        }

        /// <summary>
        /// Builds the full token as year text + type code + number padded to seven digits. For
        /// example, typing 45 gives 0000045, preceded by the selected year's text and the code read
        /// for the TOCode. Padding never shortens longer input. If the reader returns no row, ttype
        /// stays null and adds nothing to the concatenation. If the placeholder year is selected,
        /// the result is not numeric, so Convert.ToInt64 throws and the caller shows the message.
        /// </summary>
        private Int64 GetFullTokenNo()
        {
            SqlDataReader _objDataReader = null;
            String token = null;
            try
            {
                String ttype = null;
                token = txtQueryTokenNo.Text;

                _objDataReader = common.GetFullTokenNo(Session["TOCode"].ToString());
                if (_objDataReader.Read())
                {
                    ttype = _objDataReader.IsDBNull(0) ? "" : _objDataReader.GetString(0);
                }
                token = token.PadLeft(7, '0');

                token = CboTokenYear.SelectedItem.Text + ttype + token;
                if (_objDataReader != null)
                    _objDataReader.Dispose();
                return Convert.ToInt64(token);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_objDataReader != null)
                    _objDataReader.Dispose();
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearFields();
        }

        /// <summary>
        /// Resets the token boxes and every detail box filled by PopulateForm4BillStatus, including
        /// the cheque number and ECS fields.
        /// </summary>
        private void ClearFields()
        {
            txtDoCode.Text = "";
            txtTokenNo.Text = ""; txtQueryTokenNo.Text = "";
            txtDPCode.Text = ""; txtBillAmount.Text = "";txtBillPresDt.Text = "";
            txtBillStatus.Text = ""; txtChqDeliveredTo.Text = ""; txtChqDeliveredDt.Text = "";

            txtBillType.Text = ""; txtBillReceived.Text = "";txtAudit1.Text = "";
            txtAudit2.Text = ""; txtAudit3.Text = ""; txtChqPrintedBy.Text = "";

            txtChqDeliveredBy.Text = ""; txtNoOfCheque.Text = ""; txtReturnBy.Text = ""; 
            txtReturnDt.Text = ""; txtchequeno.Text = "";  txtecs.Text = "";txtecsst.Text = ""; txtChequeDt.Text = "";            
        }        

        protected void btnSubmitbyDate_Click(object sender, EventArgs e)
        {
            // Returns before querying when the check fails, unlike the TextChanged handler, which
            // only shows the message.
            if (sec.PreventSqlInjection(txtTokenNo.Text + txtTransactionDate.Text + txtOverruleRemark.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                BindDataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        protected void btnSubmitbyToken_Click(object sender, EventArgs e)
        {
            string _strTokenNo = "";
            try{
                // The full token is shown in the token box; the query box keeps the number as
                // typed, so submitting again builds the same full number.
                _strTokenNo = GetFullTokenNo().ToString();                
                txtTokenNo.Text = _strTokenNo;
                pnlBYToken.Visible = true;
                pnlBYDate.Visible = false;

                // GetFullTokenNo has already run, so a blank query box still yields a number made
                // of the year, the type code and seven zeros, but no lookup is made for it.
                if (txtQueryTokenNo.Text.Trim().Length > 0)
                {
                    PopulateForm4BillStatus(_strTokenNo);                   
                }               
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Swaps the day and month of dd/MM/yyyy text, so ab/cd/efgh becomes cd/ab/efgh. Blank
        /// input gives an empty string. Non-blank input shorter than ten characters makes Substring
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        /// <summary>
        /// Runs the by-date query, binds the list grid and then builds the summary grid from the
        /// same rows. Any failure is rethrown as an ApplicationException that keeps only the
        /// message, which the calling handlers show in ErrorLabel1.
        /// </summary>
        private void BindDataGrid()
        {
            try
            {
                // Get Countperbillstatus
                DataTable _dt = counter.GetBillStatusByDate(FormateGivenDate(txtTransactionDate.Text), Session["TOCode"].ToString());
                pnlBYDate.Visible = true;
                pnlBYToken.Visible = false;
                dgrdBillStatuslist.DataSource = _dt;
                dgrdBillStatuslist.DataBind();

                // Must come before the summary row is built, since _dtBillstatus is created here
                // and a fresh table keeps the summary to one row.
                CreateStatusTable();

                int intTotalcount = 0;
                int intTotalpassed = 0;
                int intTotalReturned = 0;
                int intTotalchqprinted = 0;
                int intTotalpending = 0;
                int intTotalReceived = 0;
                int intTotalRejected = 0;
                int intTotalPassed2 = 0; //for counting totPassed bills highlighted at Statutory checker
                intTotalcount = _dt.Rows.Count;
                int _intBillStatusId;

                foreach (DataRow row in _dt.Rows)
                {
                    _intBillStatusId = Convert.ToInt16(row["BillStatusId"]);

                    // The chain puts each bill in at most one bucket: ids below 7 are Received, 7,
                    // 8, 9 and 23 have their own counts, and 20 to 22 go to Passed2. Ids 10 to 19
                    // and above 23 count only toward the total.
                    if (_intBillStatusId < 7)
                        intTotalReceived += 1;
                    else if (_intBillStatusId == 7)
                        intTotalpassed += 1;
                    else if (_intBillStatusId == 8)
                        intTotalchqprinted += 1;
                    else if (_intBillStatusId == 9)
                        intTotalReturned += 1;

                    else if (_intBillStatusId == 23)
                        intTotalRejected += 1;

                    //for counting totPassed bills highlighted at Statutory checker
                    else if (_intBillStatusId >= 20 && _intBillStatusId <= 22)
                        intTotalPassed2 += 1;
                }
                // Values go into the columns by position, so the order of these assignments
                // follows the column order in CreateStatusTable.
                DataRow Row = _dtBillstatus.NewRow();
                Row[0] = intTotalcount;
                Row[1] = intTotalpassed;
                Row[2] = intTotalchqprinted;
                Row[3] = intTotalReturned;
                Row[4] = intTotalReceived;
                Row[5] = intTotalPassed2;
                Row[6] = intTotalRejected;
                _dtBillstatus.Rows.Add(Row);
                _dtBillstatus.AcceptChanges();
                dgrdStatus.DataSource = _dtBillstatus;
                dgrdStatus.DataBind();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Creates seven untyped columns in a fixed order, and BindDataGrid fills them by index.
        /// </summary>
        private void CreateStatusTable()
        {
            try
            {
                _dtBillstatus = new DataTable();
                _dtBillstatus.TableName = "BillStatus";
                System.Data.DataColumn dc = new DataColumn("Receieved Bills");
                _dtBillstatus.Columns.Add(dc);
                dc = new DataColumn("Passed Bills");
                _dtBillstatus.Columns.Add(dc);
                dc = new DataColumn("Cheque Printing");
                _dtBillstatus.Columns.Add(dc);
                dc = new DataColumn("Cheque Delivery");
                _dtBillstatus.Columns.Add(dc);
                dc = new DataColumn("Pending Bills");
                _dtBillstatus.Columns.Add(dc);
                dc = new DataColumn("Bills Rejected By Auditors");
                _dtBillstatus.Columns.Add(dc);
                dc = new DataColumn("Bills Return");
                _dtBillstatus.Columns.Add(dc);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void dgrdBillStatuslist_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Only the Details command is handled. It reads the token from the row's dgTokenno
                // label, fills the detail view and shows Back in place of Clear.
                if (e.CommandName == "Details")
                {
                    string indicator = "";
                    indicator = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dgTokenno")).Text;
                    txtTokenNo.Text = indicator;
                    PopulateForm4BillStatus(indicator);
                    pnlBYToken.Visible = true;
                    pnlBYDate.Visible = false;
                    btnClear.Visible = false;
                    btnBack.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
                ErrorLabel1.Visible = true;
            }
        }
        /// <summary>
        /// Returns to the by-date panel without rebinding the grid. It needs one radio item to be
        /// selected and one with value "0" to exist, or the member access throws.
        /// </summary>
        protected void btnBack_Click(object sender, System.EventArgs e)
        {
            pnlBYDate.Visible = true;
            pnlBYToken.Visible = false;
            radbillStatusby.SelectedItem.Selected = false;
            radbillStatusby.Items.FindByValue("0").Selected = true;
        }
        /// <summary>
        /// Paging reruns the by-date query and also rebuilds the summary row.
        /// </summary>
        private void dgrdBillStatuslist_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            //Set the current page index as the user clicks on the page numbers
            //at the bottom of the datagrid
            dgrdBillStatuslist.CurrentPageIndex = e.NewPageIndex;

            //Rebind the data to the datagrid - along with the new current page index
            BindDataGrid();
        }

        protected void CboTokenYear_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selects the token-year item whose value matches the control table's tokenyear. If there
        /// is no match, it sets a message and leaves the selection unchanged, and with no row at
        /// all it changes nothing. The reader is disposed on both paths.
        /// </summary>
        private void GetFinyear()
        {
            SqlDataReader _objDataReader;
            _objDataReader = bz.ControlMasGet(Session["TOCode"].ToString());
            if (_objDataReader.Read())
            {
                string fromdate = _objDataReader["tokenyear"].ToString().Length > 0 ? _objDataReader["tokenyear"].ToString() : "";


                ListItem li1 = CboTokenYear.Items.FindByValue(fromdate.ToString());
                int i1 = CboTokenYear.Items.IndexOf(li1);
                if (i1 >= 0)
                {
                    CboTokenYear.SelectedIndex = i1;
                }
                else
                {
                    this.lblMessage.Text = "Financial Year not Found";
                    _objDataReader.Dispose();
                    return;
                }


            }
            _objDataReader.Dispose();

        }
        private void BindFinancialYear()
        {
            // The placeholder has an empty value and is inserted after DataBind, because binding
            // would otherwise replace it. It ends up at index 0, ahead of the years.
            ListItem li = new ListItem("--Tokenyear--", "");
            SqlDataReader objFinyear;
            objFinyear = common.GetAllYear();

            CboTokenYear.DataSource = objFinyear;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            objFinyear.Dispose();
            CboTokenYear.Items.Insert(0, li);
        }

        protected void btnTokenDetailsClear_Click(object sender, EventArgs e)
        {
            ClearFields();
        }
    }
}
