/*
 * Shows bills for the logged-in office, either as a list for one transaction date or as full
 * details for one token number. Both paths hide the other panel. The date path asks CounterBZ for
 * the day's bills, binds them to the list grid, and tallies their status ids into a one-row
 * summary grid. The token path builds a full numeric token from the selected year, the office's
 * designation code and the typed number, then reads one status row into the read-only text boxes.
 * Picking "Details" in the list grid takes the same token path, and Back returns to the date view.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using SecurityFunctionsLib = bravoDor.SystemFrameworks.Security;
namespace bravoDor.WebUI.Counter
{
	public class AuditBillStatus : System.Web.UI.Page
	{
		CounterBZ counter = new CounterBZ();
		/// <summary>
		/// Summary table for the status grid. CreateStatusTable replaces it on every bind, so it
		/// only lives for one request.
		/// </summary>
		protected System.Data.DataTable _dtBillstatus;
		CommonBZ common = new CommonBZ();
		protected System.Web.UI.HtmlControls.HtmlForm BillStatus;
		protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
		protected System.Web.UI.WebControls.RadioButtonList radbillStatusby;
		protected System.Web.UI.WebControls.TextBox txtTransactionDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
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
		protected System.Web.UI.WebControls.Label lblNoOfChq;
		protected System.Web.UI.WebControls.TextBox txtNoOfChq;
		protected System.Web.UI.WebControls.Panel pnlAuditOverrule;
		protected System.Web.UI.WebControls.Label lblAuditorremark;
		protected System.Web.UI.WebControls.TextBox txtOverruleRemark;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnClear;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnView;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
	
		/// <summary>
		/// ErrorLabel1 is hidden at the start of every request, so a message shows only on the
		/// request that set it. The first load puts today's date in the date box in the dd/MM/yyyy
		/// form that FormateGivenDate expects, then binds that day's list at once.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible = false;
			if (!this.Page.IsPostBack)
			{
				radbillStatusby.Attributes.Add("onclick", "enableQueryViews();");
				txtTransactionDate.Text = string.Format("{0:dd/MM/yyyy}",Convert.ToDateTime(DateTime.Now));
				BindDataGrid();
			}

		}
		/// <summary>
		/// Fills the details form from the first row returned for the token, mapping by column
		/// ordinal. The reader's column order must match these indexes. Ordinals 0, 18 and 20 are
		/// not read. If no row comes back, the boxes keep whatever they held before. Any error is
		/// shown in ErrorLabel1 rather than thrown.
		/// </summary>
		private void PopulateForm4BillStatus(string strTokenNo)
		{
			SqlDataReader dr=null;
			try
			{
				dr = counter.BillStatusGet(strTokenNo);
				if (dr.Read())
				{				
					// Each field becomes an empty string for a database null, so a box from an
					// earlier lookup is overwritten rather than left stale.
					txtDoCode.Text = dr.IsDBNull(1)?"":dr.GetValue(1).ToString();
					txtDPCode.Text = dr.IsDBNull(2)?"":dr.GetString(2);
					txtBillAmount.Text= dr.IsDBNull(3)?"":dr.GetValue(3).ToString();
					txtBillPresDt.Text= dr.IsDBNull(4)?"":dr.GetValue(4).ToString();
					txtBillStatus.Text =dr.IsDBNull(5)?"":dr.GetValue(5).ToString();  
					txtChqDeliveredTo.Text = dr.IsDBNull(6)?"":dr.GetString(6);
					txtChqDeliveredDt.Text = dr.IsDBNull(7)?"":dr.GetValue(7).ToString(); 
					txtBillType.Text = dr.IsDBNull(8)?"":dr.GetString(8); 
					txtBillReceived.Text = dr.IsDBNull(9)?"":dr.GetString(9);
					txtAudit1.Text = dr.IsDBNull(10)?"":dr.GetString(10);
					txtAudit2.Text = dr.IsDBNull(11)?"":dr.GetString(11);
					txtAudit3.Text = dr.IsDBNull(12)?"":dr.GetString(12);
					txtChqPrintedBy.Text = dr.IsDBNull(13)?"":dr.GetString(13);
					txtChqDeliveredBy.Text = dr.IsDBNull(14)?"":dr.GetString(14);
					txtNoOfCheque.Text  = dr.IsDBNull(15)?"":dr.GetValue(15).ToString();
					txtReturnBy.Text = dr.IsDBNull(16)?"":dr.GetString(16); 
					txtReturnDt.Text = dr.IsDBNull(17)?"":dr.GetString(17); 
					txtChequeDt.Text = dr.IsDBNull(19)?"":dr.GetValue(19).ToString();
					txtOverruleRemark.Text = dr.IsDBNull(21)?"":dr.GetValue(21).ToString();
					// The overrule panel is shown only when column 21 holds a value, and hidden
					// when it is null.
					pnlAuditOverrule.Visible = dr.IsDBNull(21)?false:true;
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
			}
			finally
			{
				// Closes the reader on both the success and the exception path.
				if (dr!= null)   dr.Dispose();
			}
		}
		#region This function is used to Disable the fields in the UI
		/// <summary>
		/// Only the true case acts, making the delivered-to and delivered-date boxes read-only.
		/// Passing false changes nothing and does not make them editable again.
		/// </summary>
		private void MakeControlsReadOnly(bool readOnly)
		{
			if(readOnly)
			{
				txtChqDeliveredTo.ReadOnly=true;
				txtChqDeliveredDt.ReadOnly=true;
			}
		}
		#endregion
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the grid handlers are attached before
		/// any postback events are raised.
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
			dgrdBillStatuslist.ItemCommand +=new DataGridCommandEventHandler(dgrdBillStatuslist_ItemCommand);
			dgrdBillStatuslist.PageIndexChanged +=new DataGridPageChangedEventHandler(dgrdBillStatuslist_PageIndexChanged);
		}
		#endregion

		protected void btnView_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Single quotes become double quotes so the message cannot end the JavaScript string
		/// literal early. The script is registered under the key "change", so only one such alert
		/// is emitted per page request.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{	   
			errMessage = errMessage.Replace("'","\"");
			StringBuilder strScript=new StringBuilder();
			strScript.Append("<script language='JavaScript'>\n");
			strScript.Append("alert('");
			strScript.Append(errMessage);
			strScript.Append("');");
			strScript.Append("\n </script>");
			ClientScript.RegisterStartupScript(this.GetType(), "change",strScript.ToString());
		}
		/// <summary>
		/// Only screens the combined date, token and remark text. A rejected value shows the
		/// message, and nothing else happens on this event.
		/// </summary>
		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
			if (!sec.PreventSqlInjection(txtTransactionDate.Text + txtTokenNo.Text + txtOverruleRemark.Text)) 	{
				ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = "Enter valid Input"; return ;
			} 
		}

		#region Get Full Token No
		// This is a private method. It takes the Token Number from the Textbox and Token Year from the 
		// Drop down box, Gets the official designation code from  controltable which resides in the 
		// database, constructs the full Token Number and returns it to the calling function.
		private long GetFullTokenNo()
		{
			SqlDataReader dr=null;
			string strTokenNo=null;
		
			try
			{
				// Stays null when the designation lookup returns no row, and the concatenation
				// below then adds nothing for it.
				string offDesgtionCode=null;
				strTokenNo = txtQueryTokenNo.Text;
				// Get the Official Designation called by the Officer from the Official
				// Designation table.
				dr=common.GetFullTokenNo(Session["TOCode"].ToString());
				if(dr.Read())
				{
					offDesgtionCode=dr.IsDBNull(0)?"":dr.GetString(0);
				}
				// Construct Full Token number
				strTokenNo = strTokenNo.PadLeft(7,'0');
				strTokenNo = CboTokenYear.SelectedItem.Text + offDesgtionCode + strTokenNo;
				if (dr!= null)   dr.Dispose();
				// Non-digit text, or a result beyond the Int64 range, makes Convert throw. The
				// catch below rethrows it to btnSubmitbyToken_Click, which shows the message.
				return Convert.ToInt64(strTokenNo);// return new token no.
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dr!= null)   dr.Dispose();
			}
		}
		#endregion
		#region Clear fields

		protected void btnClear_Click(object sender, System.EventArgs e)
		{
			ClearFields();
		}

		/// <summary>
		/// Resets only the detail and query boxes. The overrule remark, the cheque date, the
		/// number-of-cheques box and the panel visibility are left as they are.
		/// </summary>
		private void ClearFields()
		{
			txtDoCode.Text = "";
			txtTokenNo.Text = "";
			txtQueryTokenNo .Text = "";
			txtDPCode.Text = "";
			txtBillAmount.Text = "";
			txtBillPresDt.Text = "";
			txtBillStatus.Text = "";
			txtChqDeliveredTo.Text = "";
			txtChqDeliveredDt.Text = "";
			txtBillType.Text ="";
			txtBillReceived.Text = "";
			txtAudit1.Text = "";
			txtAudit2.Text = "";
			txtAudit3.Text = "";
			txtChqPrintedBy.Text = "";
			txtChqDeliveredBy.Text = "";
			txtNoOfCheque.Text = "";
			txtReturnBy.Text = "";
			txtReturnDt.Text = "";
		}
		#endregion

		/// <summary>
		/// The input check runs before any query. If it fails, the grid keeps its previous data.
		/// </summary>
		protected void btnSubmitbyDate_Click(object sender, System.EventArgs e)
		{
			if (!sec.PreventSqlInjection(txtTransactionDate.Text + txtTokenNo.Text + txtOverruleRemark.Text)) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return ;
			} 
			try
			{				
				// BindDataGrid turns any failure into an ApplicationException, and this catch
				// shows its message.
				BindDataGrid();				
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
				
			}
		}

		/// <summary>
		/// The full token is built, shown and the token panel switched in even when the query box
		/// is empty. In that case the number ends in "0000000" and the form is not filled.
		/// </summary>
		protected void btnSubmitbyToken_Click(object sender, System.EventArgs e)
		{
			string  tokenno = "";
			try
			{
				// The full number is shown in the token box; the query box keeps the number as
				// typed, so submitting again builds the same full number.
				tokenno = GetFullTokenNo().ToString();
				txtTokenNo.Text= tokenno;
				pnlBYToken.Visible = true;						
				pnlBYDate.Visible = false;
				if(txtQueryTokenNo.Text.Trim().Length > 0 )
				{
					PopulateForm4BillStatus(tokenno);
				}
			
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible =true;
				ErrorLabel1.ErrorText =ex.Message;
				
			}
		}
		 
		/// <summary>
		/// Swaps the day and month of a dd/MM/yyyy string, so day "07" and month "03" come out as
		/// "03/07/" followed by the year. A blank string gives an empty string.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length > 0)
			{ 
				return _strDate.Substring(3,2)  + "/"  +  _strDate.Substring(0,2) +  "/" + _strDate.Substring(6,4);
			}
			else return "";
		}

		#region Bank List Details
		//For storing the the count of bill status
		private void BindDataGrid()
		{
			try
			{				
				// The query uses the current text of the date box each time, so paging re-reads
				// that box as it stands after the postback.
				DataTable dt= counter.GetBillStatusByDate(FormateGivenDate(txtTransactionDate.Text), Session["TOCode"].ToString());				
				pnlBYDate.Visible= true;
				pnlBYToken.Visible= false;

				dgrdBillStatuslist.DataSource = dt;
				dgrdBillStatuslist.DataBind();
				// The summary table is created only after the list is bound. BindDataGrid must
				// call this before it adds the row, because _dtBillstatus is rebuilt here.
				CreateStatusTable();
				// totBill counts every row, so ids that match no branch below are counted only in
				// the total. Examples are 10 to 19, and anything above 23.
				int totBill=0; int ChequePrint=0; int Pending=0; 
				int ChequeDlvry=0; int BillReceived=0; int Return=0;
				int Rejected=0;
				totBill = dt.Rows.Count;

				int OpeningBal=0;
				foreach (DataRow dr in dt.Rows )
				{
					// Ids below 7 fall into one bucket. Ids 7, 8, 9 and 23 each have their own
					// bucket, and 20 to 22 share one. The chain is checked in order, so each row
					// adds to at most one bucket.
					int x = Convert.ToInt16(dr["BillStatusId"]);
					
					if (x < 7) BillReceived ++;
					else if (x == 7) ChequePrint ++;
					else if (x == 8) ChequeDlvry ++;
					else if (x == 9) Return ++;
					else if (x == 23) OpeningBal++;
					else if (x >= 20 && x <= 22) 
						Rejected ++;
				}

				// Values go in by position, so the order of indexes here must stay aligned with
				// the column order in CreateStatusTable. Adding or moving a column means changing
				// both.
				DataRow dtRow = _dtBillstatus.NewRow();
				dtRow[0] = totBill;
				dtRow[1] = ChequePrint; 
				dtRow[2] = ChequeDlvry; 
				dtRow[3] = Return; 
				dtRow[4] = BillReceived; 
				dtRow[5] = Rejected; 
				dtRow[6] = OpeningBal;
				_dtBillstatus.Rows.Add(dtRow);
				_dtBillstatus.AcceptChanges();
				
				dgrdStatus.DataSource = _dtBillstatus;
				dgrdStatus.DataBind();
			}
			catch (Exception s)
			{
				throw new System.ApplicationException(s.Message);
			}
		}

		/// <summary>
		/// Builds seven columns with no data type set, which makes them string columns. Each call
		/// creates a fresh table, so the summary never collects rows from earlier binds.
		/// </summary>
		private void CreateStatusTable()
		{ 
			try
			{ 
				_dtBillstatus = new DataTable("BillStatus");
				DataColumn col = new DataColumn("Receieved Bills");
 				_dtBillstatus.Columns.Add(col); 
				col = new DataColumn("Passed Bills");
				_dtBillstatus.Columns.Add(col); 
				col = new DataColumn("Cheque Printing");
				_dtBillstatus.Columns.Add(col); 
				col = new DataColumn("Cheque Delivery");
				_dtBillstatus.Columns.Add(col); 
				col = new DataColumn("Pending Bills");
				_dtBillstatus.Columns.Add(col); 
				col = new DataColumn("Bills Rejected By Auditors");
				_dtBillstatus.Columns.Add(col); 
				col = new DataColumn("Bills Return");
				_dtBillstatus.Columns.Add(col); 
			}
			catch (Exception s)
			{
				throw new System.ApplicationException(s.Message);
			}
		}
		#endregion
		#region Details
		/// <summary>
		/// Handles the list's "Details" button. It reads the token from the row's dgTokenno label,
		/// fills the form, switches to the token panel, and swaps Clear for Back. Other command
		/// names are ignored.
		/// </summary>
		private void dgrdBillStatuslist_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			try 
			{
				if(e.CommandName == "Details")
				{
					string strtokenno = "";
					strtokenno = ((Label) e.Item.FindControl("dgTokenno")).Text;
					txtTokenNo.Text = strtokenno;
					PopulateForm4BillStatus(strtokenno);
					pnlBYToken .Visible = true ;
					pnlBYDate.Visible= false;
					btnClear .Visible = false;
					btnBack .Visible = true;
				}
			}
			catch(Exception ex) 
			{ 
				ErrorLabel1.ErrorText =ex.Message;   
				ErrorLabel1.Visible = true;
			}			
		}
		#endregion

		/// <summary>
		/// Only switches the panels and resets the radio list to the item with value "0". The grid
		/// is not rebound, so it shows what view state kept.
		/// </summary>
		protected void btnBack_Click(object sender, System.EventArgs e)
		{
			pnlBYDate.Visible= true;
			pnlBYToken.Visible= false;
			radbillStatusby.SelectedItem .Selected =false ;
			radbillStatusby.Items.FindByValue("0").Selected =true ;
		}

		#region Page Index Changed
		
		/// <summary>
		/// The page index must be set before rebinding. DataGrid paging then re-runs the full date
		/// query and recounts the summary.
		/// </summary>
		private void dgrdBillStatuslist_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dgrdBillStatuslist.CurrentPageIndex = e.NewPageIndex;
			BindDataGrid();
		}
		#endregion

		protected void CboTokenYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Holds the input-screening helper used by both submit handlers and the token text-change
		/// handler.
		/// </summary>
		private SecurityFunctionsLib sec = new SecurityFunctionsLib();

	}
}
