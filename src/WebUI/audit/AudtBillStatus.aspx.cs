/*
 * Shows bill progress for the office in Session["TOCode"] in one of two views: a list of bills for
 * one date with a count per status, or the full details of one bill found by token number. The
 * first load fills the date view for today and the token year list, then selects the session's
 * token year. BindDataGrid drives the date view and rebuilds the one-row summary table each time
 * it runs. PopulateForm4BillStatus fills the detail fields from the first row of the status query.
 * A token comes either from the grid's Details command, used as shown, or from GetFullTokenNo,
 * which builds it from the year list, a year part read from the database and the typed number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;

namespace bravoDor.WebUI.audit
{
    public class AudtBillStatus : System.Web.UI.Page
    {
        /// <summary>
        /// counter serves the status queries by date and by token and the cheque number query;
        /// common supplies the year part of a full token and the year list; bz reads the control
        /// record that names the current token year; ObjSec checks the date input.
        /// </summary>
        private bravoDor.BusinessRules.CounterBZ counter = new bravoDor.BusinessRules.CounterBZ();
        SystemFrameworks.Security ObjSec = new SystemFrameworks.Security();
        BusinessRules.CommonBZ common = new BusinessRules.CommonBZ();
        BusinessRules.MasterBZ bz = new BusinessRules.MasterBZ();
        /// <summary>
        /// Summary table for dgrdStatus, replaced by CreateStatusTable on every BindDataGrid call
        /// and holding one row of counts.
        /// </summary>
        protected DataTable _dtBillstatus;

        protected HtmlForm BillStatus;
        protected UserControls.TopHeader TopHeader1;
        protected Label frmtitle;
        protected RadioButtonList radbillStatusby;
        protected TextBox txtTransactionDate;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected Button btnSubmitbyDate;
        protected DropDownList CboTokenYear;
        protected TextBox txtQueryTokenNo;
        protected Button btnSubmitbyToken;
        protected Panel pnlBYDate;
        protected DataGrid dgrdStatus;
        protected DataGrid dgrdBillStatuslist;
        protected Panel pnlBYToken;
        protected Label Label1;
        protected TextBox txtTokenNo;
        protected Label lblDoCode;
        protected TextBox txtDoCode;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected Label lblBillAmount;
        protected TextBox txtBillAmount;
        protected Label lblBillPresDt;
        protected TextBox txtBillPresDt;
        protected Label lblBillType;
        protected TextBox txtBillType;
        protected Label lblBillReceived;
        protected TextBox txtBillReceived;
        protected Label lblAudit1;
        protected TextBox txtAudit1;
        protected Label lblAudit2;
        protected TextBox txtAudit2;
        protected Label lblAudit3;
        protected TextBox txtAudit3;
        protected Label lblChqPrintedBy;
        protected TextBox txtChqPrintedBy;
        protected Label lblChqDeliveredBy;
        protected TextBox txtChqDeliveredBy;
        protected Label lblChqDeliveredTo;
        protected TextBox txtChqDeliveredTo;
        protected Label lblChqDeliveredDt;
        protected TextBox txtChqDeliveredDt;
        protected Label lblNoOfCheque;
        protected TextBox txtNoOfCheque;
        protected Label lblChequeDt;
        protected TextBox txtChequeDt;
        protected Label lblReturnBy;
        protected TextBox txtReturnBy;
        protected Label lblReturnDt;
        protected TextBox txtReturnDt;
        protected Label lblBillStatus;
        protected TextBox txtBillStatus;
        protected Label lblchequeno;
        protected TextBox txtchequeno;
        protected Label lblNoOfChq;
        protected TextBox txtNoOfChq;
        protected Label lblecsdate;
        protected TextBox txtecs;
        protected Label Label2;
        protected TextBox txtecsst;
        protected Panel pnlAuditOverrule;
        protected Label lblAuditorremark;
        protected TextBox txtOverruleRemark;
        protected Label lblMessage;
        protected Button btnClear;
        protected Button btnBack;
        protected Button btnView;
        protected UserControls.ErrorLabel ErrorLabel1;
        protected UserControls.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The error label is hidden on every request, so a message shows only in the request
            // that set it.
            ErrorLabel1.Visible = (false);
            if (!Page.IsPostBack)
            {
                radbillStatusby.Attributes.Add("onclick", "enableQueryViews();");
                // Today's date in dd/MM/yyyy, the layout FormateGivenDate expects, so the first
                // BindDataGrid lists today's bills.
                txtTransactionDate.Text = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(System.DateTime.Now));
                BindDataGrid();
                // BindFinancialYear must run before GetFinyear, which looks up the session's token
                // year among the items bound here.
                BindFinancialYear();
                GetFinyear();
            }
        }

        /// <summary>
        /// Fills the detail fields from the first row BillStatusGet returns for the given token
        /// text. Columns are read by position, except ecs and ecsbatch, which are read by name, and
        /// a null column becomes empty text. When no row comes back, the fields keep what they
        /// showed before. Any failure, such as a GetString read of a non-string column, goes to
        /// ErrorLabel1, and fields filled before the failing read keep their new values.
        /// </summary>
        private void PopulateForm4BillStatus(string strTokenNo)
        {
            SqlDataReader dataReader = null;
            string strecsmode = "";
            try
            {
                dataReader = counter.BillStatusGet(strTokenNo);

                if (dataReader.Read() == true)
                {
                    txtDoCode.Text = dataReader.IsDBNull(1) ? "" : dataReader.GetValue(1).ToString();
                    txtDPCode.Text = dataReader.IsDBNull(2) ? "" : dataReader.GetString(2);
                    txtBillAmount.Text = dataReader.IsDBNull(3) ? "" : dataReader.GetValue(3).ToString();
                    txtBillPresDt.Text = dataReader.IsDBNull(4) ? "" : dataReader.GetValue(4).ToString();
                    txtBillStatus.Text = dataReader.IsDBNull(5) ? "" : dataReader.GetValue(5).ToString();
                    txtChqDeliveredTo.Text = dataReader.IsDBNull(6) ? "" : dataReader.GetString(6);
                    txtChqDeliveredDt.Text = dataReader.IsDBNull(7) ? "" : dataReader.GetValue(7).ToString();                    
                    txtBillType.Text = dataReader.IsDBNull(8) ? "" : dataReader.GetString(8);
                    txtBillReceived.Text = dataReader.IsDBNull(9) ? "" : dataReader.GetString(9);
                    txtAudit1.Text = dataReader.IsDBNull(10) ? "" : dataReader.GetString(10);
                    txtAudit2.Text = dataReader.IsDBNull(11) ? "" : dataReader.GetString(11);
                    txtAudit3.Text = dataReader.IsDBNull(12) ? "" : dataReader.GetString(12);
                    txtChqPrintedBy.Text = dataReader.IsDBNull(13) ? "" : dataReader.GetString(13);
                    txtChqDeliveredBy.Text = dataReader.IsDBNull(14) ? "" : dataReader.GetString(14);
                    txtNoOfCheque.Text = dataReader.IsDBNull(15) ? "" : dataReader.GetValue(15).ToString();
                    txtReturnBy.Text = dataReader.IsDBNull(16) ? "" : dataReader.GetString(16);
                    txtReturnDt.Text = dataReader.IsDBNull(17) ? "" : dataReader.GetString(17);                
                    txtChequeDt.Text = dataReader.IsDBNull(19) ? "" : dataReader.GetValue(19).ToString();
                    // Mode text from ecs: "0" gives Non ECS, "1" gives ECS Non Salary, and
                    // anything else, including a null (whose text is empty), gives ECS Salary.
                    if (dataReader["ecs"].ToString()== "0" )
                    {
                        strecsmode  = "Non ECS";
                    }
                  else if(dataReader["ecs"].ToString()== "1" )
                    {
                        strecsmode = "ECS Non Salary";
                    }
                    else
                    {
                        strecsmode = "ECS Salary";
                    }
                  txtecsst.Text =strecsmode.ToString();                  
                  txtecs.Text = dataReader["ecsbatch"].ToString().Length == 0 ? "" : dataReader["ecsbatch"].ToString();
                  // The panel is visible only when column 21 is non-null, so an empty but non-null
                  // value still shows the panel.
                  txtOverruleRemark.Text = dataReader.IsDBNull(21) ? "" : dataReader.GetValue(21).ToString();
                  pnlAuditOverrule.Visible = dataReader.IsDBNull(21) ? false : true;


                  SqlDataReader dataReader1 = null;
                 
                  // The cheque number comes from a separate query on the same token, and only its
                  // first row is used.
                  dataReader1 = counter.ChequenoGet(strTokenNo);
                  // Without a cheque row, txtchequeno is left empty.
                  txtchequeno.Text = "";
                  if (dataReader1.Read() == true)
                      txtchequeno.Text = dataReader1["chequeno"].ToString().Length == 0 ? "" : dataReader1["chequeno"].ToString();
                  dataReader1.Dispose();

                }
            
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Closes the main reader whether or not reading succeeded.
                if (dataReader != null) dataReader.Dispose();
            }
        }

        /// <summary>
        /// Only true changes anything: it makes the delivered-to and delivered-date boxes
        /// read-only; false leaves both as they are.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly == true)
            {
                txtChqDeliveredTo.ReadOnly = true;
                txtChqDeliveredDt.ReadOnly = true;
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent wires the list grid's command and paging handlers before base.OnInit
        /// runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdBillStatuslist.ItemCommand +=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdBillStatuslist_ItemCommand);
            this.dgrdBillStatuslist.PageIndexChanged+=new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdBillStatuslist_PageIndexChanged);        
        }
        #endregion


        protected void btnView_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows errMessage in a browser alert. Single quotes become double quotes so the text
        /// can't end the JavaScript string literal early. The script is registered under the key
        /// "change" for this page type, and ASP.NET emits only the first script registered with a
        /// given type and key in one request.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder errorscript = new StringBuilder();

            errorscript.Append("<script language='JavaScript'>\n");
            errorscript.Append("alert('");
            errorscript.Append(errMessage);
            errorscript.Append("');");
            errorscript.Append("\n </script>");

            ClientScript.RegisterStartupScript(this.GetType(), "change", errorscript.ToString());
        }

        protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // GetFullTokenNo reads txtQueryTokenNo and the year list, not this box, so text
                // typed here is replaced by the token built from those.
                txtTokenNo.Text = GetFullTokenNo().ToString();
                if (txtTokenNo.Text.Trim().Length > 0)
                {
                    PopulateForm4BillStatus(txtTokenNo.Text);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Builds the full token as the selected year text, then the year part that
        /// common.GetFullTokenNo returns for the session office (empty when there is no row or a
        /// null), then the typed number left-padded with zeros to seven digits. For example, year
        /// text "2023", year part "24" and typed "45" give "2023240000045", returned as
        /// 2023240000045. Leading zeros of the whole string are lost in the long. An empty query
        /// box still yields seven zeros. If the placeholder year is selected or the text isn't
        /// numeric, Convert.ToInt64 throws and the exception reaches the caller.
        /// </summary>
        private long GetFullTokenNo()
        {
            SqlDataReader dataReader = null;
            string FullToken = null;

			try
			{
				string fin_year = null;
				FullToken = txtQueryTokenNo.Text;

				dataReader = common.GetFullTokenNo(Session["TOCode"].ToString());

				if (dataReader.Read() == true)
				{
					fin_year = dataReader.IsDBNull(0) ? "" : dataReader.GetString(0);
				}

				FullToken = FullToken.PadLeft(7, '0');
				FullToken = CboTokenYear.SelectedItem.Text + fin_year +  FullToken;
				
				return Convert.ToInt64(FullToken);
			}
			catch (Exception exp)
			{
				throw exp;
			}
			finally
			{
				// The reader is closed whether the token was built or an exception left the
				// method.
				if (dataReader != null) dataReader.Dispose();
			}
        }
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            ClearFields();
        }

        /// <summary>
        /// Blanks the detail and query boxes; the overrule remark and its panel are not touched
        /// here.
        /// </summary>
        private void ClearFields()
        {
            txtDoCode.Text = "";
            txtTokenNo.Text = "";
            txtQueryTokenNo.Text = "";
            txtDPCode.Text = "";
            txtBillAmount.Text = "";
            txtBillPresDt.Text = "";
            txtBillStatus.Text = "";
            txtChqDeliveredTo.Text = "";
            txtChqDeliveredDt.Text = "";
            
            txtBillType.Text = "";
            txtBillReceived.Text = "";
            txtAudit1.Text = "";
            txtAudit2.Text = "";
            txtAudit3.Text = "";
            txtChqPrintedBy.Text = "";
            txtChqDeliveredBy.Text = "";
            txtNoOfCheque.Text = "";
            txtReturnBy.Text = "";
            txtReturnDt.Text = "";
            txtchequeno.Text = "";
            txtecs.Text = "";
            txtecsst.Text = "";
            txtChequeDt.Text = "";
        }

        protected void btnSubmitbyDate_Click(object sender, System.EventArgs e)
        {
            // The date text is checked before any query; a failed check shows "Enter valid Input"
            // and leaves the grid as it was.
            if(!ObjSec.PreventSqlInjection(txtTransactionDate.Text))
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

        protected void btnSubmitbyToken_Click(object sender, System.EventArgs e)
        {
            string strtokenno = "";

            try
            {
                // The full token is built before the query box is checked, so an unselected or
                // non-numeric year fails here even when no number was typed.
                strtokenno = GetFullTokenNo().ToString();
                txtTokenNo.Text = strtokenno;
                // The query box keeps the number as typed, so submitting again builds the same
                // full number.
                pnlBYToken.Visible = true;
                pnlBYDate.Visible = false;
                // With an empty query box the token panel is shown but no details are loaded.
                if (txtQueryTokenNo.Text.Trim().Length > 0)
                {
                    PopulateForm4BillStatus(strtokenno  );
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Turns dd/MM/yyyy into MM/dd/yyyy by moving substrings: "05/11/2024" becomes
        /// "11/05/2024". Blank input gives an empty string; non-blank input shorter than ten
        /// characters makes Substring throw.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6,4);
            }
            return "";
        }

        /// <summary>
        /// Loads the bills for the date box and session office into the list grid, switches to the
        /// date view and tallies a status summary over all returned rows, not just the page shown.
        /// Any failure is rethrown as an ApplicationException carrying only the message, which the
        /// callers show in ErrorLabel1.
        /// </summary>
        private void BindDataGrid()
        {
            try
            {
                DataTable dt = new DataTable();
                dt = counter.GetBillStatusByDate(FormateGivenDate(txtTransactionDate.Text), Session["TOCode"].ToString());
                pnlBYDate.Visible = true;
                pnlBYToken.Visible = false;
                dgrdBillStatuslist.DataSource = dt;
                dgrdBillStatuslist.DataBind();

                CreateStatusTable();
                int Received = 0;
                int PendingCPB = 0;
                int Pending = 0;
                int Delivered = 0;
                int Rejected = 0;
                int Returned = 0;
                int PendingCPO = 0;

                // Every returned row counts as received, whatever its status.
                Received = dt.Rows.Count;

                foreach (DataRow dr in dt.Rows)
                {
                    // Status ids map to counters: below 7 Pending, 7 PendingCPB, 8 PendingCPO, 9
                    // Delivered, 23 Returned, 20 to 22 Rejected; ids 10 to 19 and above 23 count
                    // only in Received. Example: statuses 3, 7, 9, 15 and 21 give Received 5 and
                    // one each in Pending, PendingCPB, Delivered and Rejected. A null status makes
                    // the conversion throw.
                    int iStatus = Convert.ToInt16(dr["BillStatusId"]);

                    if (iStatus < 7)
                        Pending++;
                    else if (iStatus == 7)
                        PendingCPB++;
                    else if (iStatus == 8)
                        PendingCPO++;
                    else if (iStatus == 9)
                        Delivered++;
                    else if (iStatus == 23)
                        Returned++;
                    else if (iStatus >= 20 && iStatus <= 22)
                        Rejected++;
                }

                // Values go in by column position from CreateStatusTable: PendingCPB fills "Passed
                // Bills", PendingCPO "Cheque Printing", Delivered "Cheque Delivery" and Pending
                // "Pending Bills", so reordering the columns there changes what each heading
                // shows.
                DataRow drStatusRow = _dtBillstatus.NewRow();
                 drStatusRow[0] = Received;
                 drStatusRow[1] = PendingCPB;
                 drStatusRow[2] = PendingCPO;
                 drStatusRow[3] = Delivered;
                 drStatusRow[4] = Pending;
                 drStatusRow[5] = Rejected;
                 drStatusRow[6] = Returned;
                _dtBillstatus.Rows.Add(drStatusRow);
                _dtBillstatus.AcceptChanges();
                dgrdStatus.DataSource = _dtBillstatus;
                dgrdStatus.DataBind();
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>
        /// Replaces _dtBillstatus with an empty table of seven untyped columns whose names serve as
        /// the summary headings; BindDataGrid fills them by position.
        /// </summary>
        private void CreateStatusTable()
        {
            try
            {
                _dtBillstatus = new DataTable();
                _dtBillstatus.TableName = "BillStatus";

                DataColumn dcBillStatus = new DataColumn("Receieved Bills");
                _dtBillstatus.Columns.Add(dcBillStatus);

                dcBillStatus = new DataColumn("Passed Bills");
                _dtBillstatus.Columns.Add(dcBillStatus);

                dcBillStatus = new DataColumn("Cheque Printing");
                _dtBillstatus.Columns.Add(dcBillStatus);

                dcBillStatus = new DataColumn("Cheque Delivery");
                _dtBillstatus.Columns.Add(dcBillStatus);


                dcBillStatus = new DataColumn("Pending Bills");
                _dtBillstatus.Columns.Add(dcBillStatus);

                dcBillStatus = new DataColumn("Bills Rejected By Auditors");
                _dtBillstatus.Columns.Add(dcBillStatus);

                dcBillStatus = new DataColumn("Bills Return");
                _dtBillstatus.Columns.Add(dcBillStatus);
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }

        }

        private void dgrdBillStatuslist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                // Only the Details command acts; any other command is ignored.
                if (e.CommandName == "Details")
                {
                    string strToken = "";

                    // The row's dgTokenno label already holds a full token, so it is used directly
                    // without GetFullTokenNo.
                    strToken = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dgTokenno")).Text;

                    txtTokenNo.Text = strToken;

                    PopulateForm4BillStatus(strToken);
                    pnlBYToken.Visible = true;
                    pnlBYDate.Visible = false;
                    // In the detail view reached from the grid, Back replaces Clear.
                    btnClear.Visible = false;
                    btnBack.Visible = true;
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.ErrorText = exp.Message;
                ErrorLabel1.Visible = true;
            }
        }

        /// <summary>
        /// Returns to the date view without rebinding and resets the radio list so the item with
        /// value "0" is selected.
        /// </summary>
        protected void btnBack_Click(object sender, System.EventArgs e)
        {
            pnlBYDate.Visible = true;
            pnlBYToken.Visible = false;

            radbillStatusby.SelectedItem.Selected = false;
            radbillStatusby.Items.FindByValue("0").Selected = true;

        }

        private void dgrdBillStatuslist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding; BindDataGrid then queries again and
            // rebuilds the summary.
            dgrdBillStatuslist.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid();
        }

        protected void CboTokenYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Selects in the year list the tokenyear from the control record for the session office.
        /// An empty tokenyear matches the placeholder item, whose value is empty; a year missing
        /// from the list leaves the selection as it is and writes "Financial Year not Found".
        /// Without a control row nothing changes.
        /// </summary>
        private void GetFinyear()
        {
            SqlDataReader dataReader = bz.ControlMasGet(Session["TOCode"].ToString());


            if (dataReader.Read() == true)
            {
                string fin_year = dataReader["tokenyear"].ToString().Length > 0 ? dataReader["tokenyear"].ToString() : "";
                ListItem listItem = CboTokenYear.Items.FindByValue(fin_year.ToString());
                int idx = CboTokenYear.Items.IndexOf(listItem);

                if (idx >= 0)
                {
                    CboTokenYear.SelectedIndex = idx;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }
            }
            dataReader.Dispose();
        }

        /// <summary>
        /// Binds the year list with Fin_year as both text and value, then puts the "--Tokenyear--"
        /// item with an empty value at the top. The insert comes after DataBind, which rebuilds the
        /// item list from the reader, and the reader is closed once DataBind has read it.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem lst;
            lst = new ListItem("--Tokenyear--", "");
            SqlDataReader dataReader = common.GetAllYear();
            CboTokenYear.DataSource = dataReader;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            dataReader.Dispose();
            CboTokenYear.Items.Insert(0, lst);
        }

    }
}
