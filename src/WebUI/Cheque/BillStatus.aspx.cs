/*
 * Shows where bills stand for the office whose code is in Session["TOCode"], in one of two panels.
 * The date panel lists the bills counter.GetBillStatusByDate returns for the entered day, with a
 * one-row table of counts by status id built in BindDataGrid. The token panel shows one bill:
 * GetFullTokenNo builds a numeric token from the selected year, an office prefix and the typed
 * number, and PopulateForm4BillStatus fills the text boxes from counter.BillStatusGet and
 * counter.ChequenoGet. The token button, the token text box or a "Details" row command switch to
 * it, and btnBack switches back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Cheque
{
	public class  BillStatus : System.Web.UI.Page
	{
		private CounterBZ counter = new CounterBZ();
		private Security ObjSec=new Security();
		/// <summary>
		/// Rebuilt by CreateStatusTable on every BindDataGrid call, holding only the single summary
		/// row bound to dgrdStatus; it is not kept between requests.
		/// </summary>
		protected System.Data.DataTable _dtBillstatus;
        CommonBZ common=new CommonBZ();

		private MasterBZ bz = new MasterBZ();

		protected bravoDor.WebUI.UserControls.ChequeMenus ChequeMenus1;
		protected System.Web.UI.WebControls.Label frmtitle;
		protected System.Web.UI.WebControls.RadioButtonList radbillStatusby;
		protected System.Web.UI.WebControls.TextBox txtTransactionDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
		protected System.Web.UI.WebControls.Button btnSubmitbyDate;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.TextBox txtQueryTokenNo;
		protected System.Web.UI.WebControls.Button btnSubmitbyToken;
		protected System.Web.UI.WebControls.Panel pnlBYDate;
		protected System.Web.UI.WebControls.DataGrid dgrdStatus;
		protected System.Web.UI.WebControls.DataGrid dgrdBillStatuslist;
		protected System.Web.UI.WebControls.Panel pnlBYToken;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.Label lblDoCode;
		protected System.Web.UI.WebControls.TextBox txtDoCode;
		protected System.Web.UI.WebControls.Label lblDPCode;
		protected System.Web.UI.WebControls.TextBox txtDPCode;
		protected System.Web.UI.WebControls.Label lblBillAmount;
		protected System.Web.UI.WebControls.TextBox txtBillAmount;
		protected System.Web.UI.WebControls.Label lblBillPresDt;
		protected System.Web.UI.WebControls.TextBox txtBillPresDt;
		protected System.Web.UI.WebControls.Label lblBillType;
		protected System.Web.UI.WebControls.TextBox txtBillType;
		protected System.Web.UI.WebControls.Label lblBillReceived;
		protected System.Web.UI.WebControls.TextBox txtBillReceived;
		protected System.Web.UI.WebControls.Label lblAudit1;
		protected System.Web.UI.WebControls.TextBox txtAudit1;
		protected System.Web.UI.WebControls.Label lblAudit2;
		protected System.Web.UI.WebControls.TextBox txtAudit2;
		protected System.Web.UI.WebControls.Label lblAudit3;
		protected System.Web.UI.WebControls.TextBox txtAudit3;
		protected System.Web.UI.WebControls.Label lblChqPrintedBy;
		protected System.Web.UI.WebControls.TextBox txtChqPrintedBy;
		protected System.Web.UI.WebControls.Label lblChqDeliveredBy;
		protected System.Web.UI.WebControls.TextBox txtChqDeliveredBy;
		protected System.Web.UI.WebControls.Label lblChqDeliveredTo;
		protected System.Web.UI.WebControls.TextBox txtChqDeliveredTo;
		protected System.Web.UI.WebControls.Label lblChqDeliveredDt;
		protected System.Web.UI.WebControls.TextBox txtChqDeliveredDt;
		protected System.Web.UI.WebControls.Label lblNoOfCheque;
		protected System.Web.UI.WebControls.TextBox txtNoOfCheque;
		protected System.Web.UI.WebControls.Label lblChequeDt;
		protected System.Web.UI.WebControls.TextBox txtChequeDt;
		protected System.Web.UI.WebControls.Label lblReturnBy;
		protected System.Web.UI.WebControls.TextBox txtReturnBy;
		protected System.Web.UI.WebControls.Label lblReturnDt;
		protected System.Web.UI.WebControls.TextBox txtReturnDt;
		protected System.Web.UI.WebControls.Label lblBillStatus;
		protected System.Web.UI.WebControls.TextBox txtBillStatus;
		protected System.Web.UI.WebControls.Label lblchequeno;
		protected System.Web.UI.WebControls.TextBox txtchequeno;
		protected System.Web.UI.WebControls.Label lblNoOfChq;
		protected System.Web.UI.WebControls.TextBox txtNoOfChq;
		protected System.Web.UI.WebControls.Label lblecsdate;
		protected System.Web.UI.WebControls.TextBox txtecs;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtecsst;
		protected System.Web.UI.WebControls.Panel pnlAuditOverrule;
		protected System.Web.UI.WebControls.Label lblAuditorremark;
		protected System.Web.UI.WebControls.TextBox txtOverruleRemark;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnClear;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnView;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Hidden at the start of every request, so an error message shows only on the request
			// whose handler set it.
			this.ErrorLabel1.Visible=false;

			if(!Page.IsPostBack)
			{
                // The handler is client script run in the browser when the radio list is clicked;
                // it is added only on first load.
                this.radbillStatusby.Attributes.Add("onclick", "enableQueryViews();");
				// Today's date in dd/MM/yyyy, the layout FormateGivenDate expects, so the first
				// BindDataGrid lists today's bills.
				this.txtTransactionDate.Text = String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now)); 
				this.BindDataGrid();
                // Must run before GetFinyear, which searches the items bound here for the office's
                // token year.
                this.BindFinancialYear();
                GetFinyear();
           	}
		}

		#region populate the page
		/// <summary>
		/// Reads only the first row, mostly by ordinal, so ordinals 1 to 17, 19 and 21 must match
		/// the column order of the BillStatusGet query; 0, 18 and 20 are not read. GetString throws
		/// if one of those columns is not text, and any exception is shown in ErrorLabel1 rather
		/// than thrown. When no row comes back, every box keeps its earlier value.
		/// </summary>
		private void PopulateForm4BillStatus(string strTokenNo)
		{
			SqlDataReader dr = null;
            string ecs = "";
			try
			{
				dr = counter.BillStatusGet(strTokenNo);

				if(dr.Read())
				{
					this.txtDoCode.Text = (dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString());
					this.txtDPCode.Text = (dr.IsDBNull(2) ? "" : dr.GetString(2));
					this.txtBillAmount.Text = (dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString());
					this.txtBillPresDt.Text = (dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString());
					this.txtBillStatus.Text = (dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString());
					this.txtChqDeliveredTo.Text = (dr.IsDBNull(6) ? "" : dr.GetString(6));
					this.txtChqDeliveredDt.Text = (dr.IsDBNull(7) ? "" : dr.GetValue(7).ToString());
					this.txtBillType.Text = (dr.IsDBNull(8) ? "" : dr.GetString(8));
					this.txtBillReceived.Text = (dr.IsDBNull(9) ? "" : dr.GetString(9));
					this.txtAudit1.Text = (dr.IsDBNull(10) ? "" : dr.GetString(10));
					this.txtAudit2.Text = (dr.IsDBNull(11) ? "" : dr.GetString(11));
					this.txtAudit3.Text = (dr.IsDBNull(12) ? "" : dr.GetString(12));
					this.txtChqPrintedBy.Text = (dr.IsDBNull(13) ? "" : dr.GetString(13));
					this.txtChqDeliveredBy.Text = (dr.IsDBNull(14) ? "" : dr.GetString(14));
					this.txtNoOfCheque.Text = (dr.IsDBNull(15) ? "" : dr.GetValue(15).ToString());
					this.txtReturnBy.Text = (dr.IsDBNull(16) ? "" : dr.GetString(16));
					this.txtReturnDt.Text = (dr.IsDBNull(17) ? "" : dr.GetString(17));
                    this.txtChequeDt.Text = (dr.IsDBNull(19) ? "" : dr.GetValue(19).ToString());

                    // Maps the ecs column: "0" gives Non ECS, "1" gives ECS Non Salary, and any
                    // other value gives ECS Salary; a null column becomes "" through ToString, so
                    // a missing value also shows ECS Salary.
                    string ecs1 = dr["ecs"].ToString().Length == 0 ? "" : dr["ecs"].ToString();
                    if (ecs1 == "0")
                    {
                        ecs = "Non ECS";
                    }
                    else if (ecs1 == "1")
                    {
                        ecs = "ECS Non Salary";
                    }
                    else 
                    {
                        ecs = "ECS Salary";
                    }
                    this.txtecsst.Text = ecs.ToString();
                    this.txtecs.Text = dr["ecsbatch"].ToString().Length == 0 ? "" : dr["ecsbatch"].ToString();
					this.txtOverruleRemark.Text =(dr.IsDBNull(21) ? "" : dr.GetValue(21).ToString());
					// The overrule panel shows only when column 21 is not null; an empty string
					// still makes it visible with a blank remark.
					pnlAuditOverrule.Visible=(dr.IsDBNull(21) ? false:true);

                    SqlDataReader dr1 = null;
                    // A second query fills the cheque number, or leaves it empty; that reader is
                    // disposed here, as the finally block below releases only dr.
                    this.txtchequeno.Text = "";
                    dr1 = counter.ChequenoGet(strTokenNo);
                    if (dr1.Read())
                    {
                        this.txtchequeno.Text = dr1["chequeno"].ToString().Length == 0 ? "" : dr1["chequeno"].ToString();
                    }
                    dr1.Dispose();
				}
			}
			catch (Exception ex)
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}
			finally
			{
				if(dr != null)
					dr.Dispose();
			}
		}

        /// <summary>
        /// Create a method to make the read only text boxes in read only mode
        /// </summary>
        private void MakeControlsReadOnly(Boolean readOnly)
        {
            if (readOnly == true)
            {
                this.txtChqDeliveredTo.ReadOnly = true;
                this.txtChqDeliveredDt.ReadOnly = true;
            }
        }
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the two grid handlers before base.OnInit, so they are in
		/// place before postback events are raised.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dgrdBillStatuslist.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdBillStatuslist_ItemCommand);
			this.dgrdBillStatuslist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdBillStatuslist_PageIndexChanged);
		}
		#endregion
        
        protected void btnView_Click(object sender, System.EventArgs e)
        {
            
        }
		/// <summary>
		/// Single quotes become double quotes so the message cannot close the single-quoted
		/// JavaScript string early. The fixed key "change" means a second registration with this
		/// type and key in the same request is ignored, so only the first alert appears.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage = errMessage.Replace("\'", "\"");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			this.ClientScript.RegisterStartupScript(this.GetType(),"change",sb.ToString());
		}

		#region public event handler
		/// <summary>
		/// The token is built by GetFullTokenNo from txtQueryTokenNo and the selected year; the
		/// text typed into txtTokenNo itself is not used and is replaced with the result.
		/// </summary>
		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				//convert to the complete form
				this.txtTokenNo.Text = this.GetFullTokenNo().ToString();

				if(this.txtTokenNo.Text.Trim().Length > 0)
				{
					this.PopulateForm4BillStatus(this.txtTokenNo.Text);
				}
			}
			catch(Exception ex)
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}

		}
		#region utility methods

		/// <summary>
		/// Example: query number "45" is padded to "0000045"; with year text "12" and office prefix
		/// "3" this gives "1230000045", returned as 1230000045. The year part is the item's Text,
		/// so the "--Tokenyear--" placeholder or any non-digit throws FormatException, and more
		/// than 19 digits throws OverflowException; a number longer than seven digits is kept
		/// whole. With no prefix row, finYR stays null and concatenates as empty. A missing
		/// Session["TOCode"] throws NullReferenceException. Exceptions reach the caller.
		/// </summary>
		private long GetFullTokenNo()
		{
		SqlDataReader tokenprefix=null;
		string fullTokenNo=null;

			try
			{
				string finYR = null;

			    fullTokenNo=txtQueryTokenNo.Text;
				//get tokenprefix for token
				tokenprefix= common.GetFullTokenNo(Session["TOCode"].ToString());
				if(tokenprefix.Read())
				{
					finYR = (tokenprefix.IsDBNull(0) ? "" : tokenprefix.GetString(0));
				}

				fullTokenNo = fullTokenNo.PadLeft(7, '0');
				fullTokenNo = this.CboTokenYear.SelectedItem.Text+finYR + fullTokenNo;

				if(tokenprefix != null)
					tokenprefix.Dispose(); //release 
                
				return Convert.ToInt64(fullTokenNo);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(tokenprefix!=null)
					tokenprefix.Dispose();
			}
		}
		#endregion
		#endregion

		protected void btnClear_Click(object sender, System.EventArgs e)
		{
			this.ClearFields();
		}
			
		#region private utility methods
		/// <summary>
		/// Empties the token inputs and the detail text boxes; the overrule remark, txtNoOfChq,
		/// panel visibility and the date grid are left as they are.
		/// </summary>
		private void ClearFields()
		{
			this.txtDoCode.Text = "";
			this.txtTokenNo.Text = "";
			this.txtQueryTokenNo.Text = "";
			this.txtDPCode.Text = "";
			this.txtBillAmount.Text = "";
			this.txtBillPresDt.Text = "";
			this.txtBillStatus.Text = "";
			this.txtChqDeliveredTo.Text = "";
			this.txtChqDeliveredDt.Text = "";
			this.txtBillType.Text = "";
			this.txtBillReceived.Text = "";
			this.txtAudit1.Text = "";
			this.txtAudit2.Text = "";
			this.txtAudit3.Text = "";
			this.txtChqPrintedBy.Text = "";
			this.txtChqDeliveredBy.Text = "";
			this.txtNoOfCheque.Text = "";
			this.txtReturnBy.Text = "";
			this.txtReturnDt.Text = "";
			this.txtchequeno.Text = "";
            this.txtecs.Text = "";
            this.txtecsst.Text = "";
            this.txtChequeDt.Text = "";
			
		}
		#endregion

		protected void btnSubmitbyDate_Click(object sender, System.EventArgs e)
		{
			// When the Security check on the date text returns false, the message is shown and the
			// grid keeps its previous data.
			if ( ObjSec.PreventSqlInjection(txtTransactionDate.Text) == false)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input" ;
				return;

			}
			try
			{
				BindDataGrid();
			}
			catch(Exception ex)
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}
		}

		/// <summary>
		/// With an empty query box the padded number is "0000000", so the conversion still
		/// succeeds: the token panel is shown with the computed token but no lookup is made.
		/// </summary>
		protected void btnSubmitbyToken_Click(object sender, System.EventArgs e)
		{
			string tokenno="";
			
			try
			{			
				tokenno=GetFullTokenNo().ToString();
				this.txtTokenNo.Text = tokenno;
				this.pnlBYToken.Visible =true;
				this.pnlBYDate.Visible = false;
				if(this.txtQueryTokenNo.Text.Trim().Length > 0)
				{
					this.PopulateForm4BillStatus(tokenno);
				}
			}
			catch(Exception ex)
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}
		}

		#region utility methods

		/// <summary>
		/// Swaps day and month by fixed positions, turning dd/MM/yyyy text into MM/dd/yyyy for
		/// GetBillStatusByDate. Text shorter than ten characters throws
		/// ArgumentOutOfRangeException; blank or whitespace-only text returns "".
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			string strDate = "";
			
			if(_strDate.Trim().Length > 0)
			{
				strDate = _strDate.Substring(3,2) + "/" + _strDate.Substring(0,2) + "/" + _strDate.Substring(6,4);
				return strDate;
			}
			else
			{
				return strDate = "";
			}
		}

		/// <summary>
		/// Re-queries and rebinds on every call with the current date text, then counts rows by
		/// BillStatusId. Every row adds to received; below 7 counts as returned, 7 printed, 8
		/// booked, 9 pending, 20 to 22 passed and 23 rejected, while 10 to 19 and above 23 count
		/// only as received. Example: ids 3, 7, 21 and 15 give received 4, returned 1, printed 1,
		/// passed 1. Any error is rethrown as ApplicationException carrying only the message.
		/// </summary>
		private void BindDataGrid()
		{
			
			try
			{
				DataTable dtToken = counter.GetBillStatusByDate(this.FormateGivenDate(this.txtTransactionDate.Text), Session["TOCode"].ToString());
				this.pnlBYDate.Visible = true;
				this.pnlBYToken.Visible = false;

				this.dgrdBillStatuslist.DataSource = dtToken;
				this.dgrdBillStatuslist.DataBind();

				//create the temporary table
				this.CreateStatusTable();  

				int intReceieved=0;
				int intPassed=0;
				int intChequeBooked=0;
				int intChequePrinted=0;
				int intPending=0;
				int intRejectedByAuditor=0;
				int intReturned=0;

				intReceieved = dtToken.Rows.Count;
				//count the other status and bind it
				foreach(DataRow r in dtToken.Rows)
				{
					
					// Convert.ToInt16 throws on a null BillStatusId or a value outside short
					// range, which ends the whole bind.
					int status = Convert.ToInt16(r["BillStatusId"]);
					if(status < 7)
					{
						intReturned=intReturned+1;
					}
					else if(status == 7)
					{
						intChequePrinted=intChequePrinted+1 ;
					}
					else if(status == 8)
					{
						intChequeBooked=intChequeBooked+1;
					}
					else if(status == 9)
					{
						intPending = intPending+1;
					}
					else if(status == 23)
					{
						intRejectedByAuditor =intRejectedByAuditor+1;
					}
					else if(status >=20 && status <=22)
					{
						intPassed=intPassed+1;
					}
				}
						
				//insert a row into the temporary table

				DataRow _r = this._dtBillstatus.NewRow();
				// Values are placed by column position, so this index order and the column order
				// in CreateStatusTable go together; the counts are stored into string columns.
				_r[0] = intReceieved;
				_r[1] = intChequePrinted;
				_r[2] = intChequeBooked;
				_r[3] = intPending;
				_r[4] = intReturned;
				_r[5] = intPassed;
				_r[6] = intRejectedByAuditor;
				this._dtBillstatus.Rows.Add(_r);
				this._dtBillstatus.AcceptChanges();

				this.dgrdStatus.DataSource = this._dtBillstatus;
				this.dgrdStatus.DataBind();
				
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		
		/// <summary>
		/// Starts a fresh table on each call, so earlier rows are dropped; a DataColumn made with
		/// only a name has string type.
		/// </summary>
		private void CreateStatusTable()
		{
			try
			{
				_dtBillstatus = new DataTable();
				_dtBillstatus.TableName = "BillStatus";

				DataColumn _Col = new DataColumn("Receieved Bills");
				this._dtBillstatus.Columns.Add(_Col);
						
				_Col = new DataColumn("Passed Bills");
				this._dtBillstatus.Columns.Add(_Col);

				_Col = new DataColumn("Cheque Printing");
				this._dtBillstatus.Columns.Add(_Col);

				_Col = new DataColumn("Cheque Delivery");
				this._dtBillstatus.Columns.Add(_Col);

				_Col = new DataColumn("Pending Bills");
				this._dtBillstatus.Columns.Add(_Col);

				_Col = new DataColumn("Bills Rejected By Auditors");
				this._dtBillstatus.Columns.Add(_Col);

				_Col = new DataColumn("Bills Return");
				this._dtBillstatus.Columns.Add(_Col);
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// Only the "Details" command acts; the token comes from the row's dgTokenno label, and a
		/// row without that label throws NullReferenceException, which is caught and shown. Back
		/// replaces Clear so the user can return to the list.
		/// </summary>
		private void dgrdBillStatuslist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try
			{
				if(e.CommandName == "Details")
				{
					string strTokenNo="";
					strTokenNo = ((Label) e.Item.FindControl("dgTokenno")).Text;

					this.txtTokenNo.Text = strTokenNo;
					this.PopulateForm4BillStatus(strTokenNo);
					this.pnlBYToken.Visible =true;
					this.pnlBYDate.Visible = false;
					this.btnClear.Visible=false;
					this.btnBack.Visible = true;
				}
			}
			catch(Exception ex)
			{
				this.ErrorLabel1.ErrorText = ex.Message;
				this.ErrorLabel1.Visible = true;
			}
		}

		protected void btnBack_Click(object sender, System.EventArgs e)
		{
            this.pnlBYDate.Visible = true;
            this.pnlBYToken.Visible = false;
            // SelectedItem must be non-null and an item with value "0" must exist, or this throws;
            // the list is not re-queried here.
            this.radbillStatusby.SelectedItem.Selected = false;
            this.radbillStatusby.Items.FindByValue("0").Selected = true;
            	
		}

		private void dgrdBillStatuslist_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// The new page is set before rebinding, since BindDataGrid re-queries and, with paging
			// on, DataBind uses CurrentPageIndex to pick the rows shown.
			this.dgrdBillStatuslist.CurrentPageIndex = e.NewPageIndex;
			this.BindDataGrid();
		}

        protected void CboTokenYear_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Selects the office's token year from bz.ControlMasGet by value. When no item has that
        /// value, FindByValue returns null and IndexOf gives -1, so the message is shown instead;
        /// when the query returns no row, the selection is left unchanged.
        /// </summary>
        private void GetFinyear()
        {
            using (SqlDataReader _dr = bz.ControlMasGet(Session["TOCode"].ToString()))
            if (_dr.Read())
            {
                string fincode = _dr["tokenyear"].ToString().Length > 0 ? _dr["tokenyear"].ToString() : "";
                ListItem item = this.CboTokenYear.Items.FindByValue(fincode.ToString());
                int index = CboTokenYear.Items.IndexOf(item);
                if (index >= 0)
                {
                    this.CboTokenYear.SelectedIndex = index;
                    return;
                }
                else
                {
                    this.lblMessage.Text = "Financial Year not Found";
                }

            }
        }
        /// <summary>
        /// The placeholder is inserted after DataBind, since binding replaces the items; its empty
        /// value never matches a token year, and its text makes GetFullTokenNo throw if left
        /// selected.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem item1 = new ListItem("--Tokenyear--", "");
            SqlDataReader _dre= this.common.GetAllYear();
            this.CboTokenYear.DataSource = _dre;
            this.CboTokenYear.DataValueField = "Fin_year";
            this.CboTokenYear.DataTextField = "Fin_year";
            this.CboTokenYear.DataBind();
            _dre.Close();
            this.CboTokenYear.Items.Insert(0, item1);
       
        }

	}
}
