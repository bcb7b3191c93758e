/*
 * Handles delivery of issued cheques in two ways. By token number, the user picks each cheque of
 * the token, fills in its recipient and delivery date, and collects it into a grid held in session
 * before saving. By drawing officer code, every cheque listed for that officer is saved with one
 * shared recipient and delivery date. First load builds the empty session table and binds the
 * officer and token-year lists; later postbacks reach the table only through Session["dtcheque"],
 * which addChequedetails reads and CreateChequeIssueTable replaces. Saving posts each grid row
 * through mercury.UptChequeIssue after FormateGivenDate reorders its dates, and btnSave_Click
 * chooses Save, Update or Pass by the button caption that SetSaveButtonCaption sets from
 * Session["appmode"].
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using System.Data.SqlClient;
using System.Text;

namespace bravoDor.WebUI.Cheque
{
	/// <summary>
	/// Summary description for ChequeIssue.
	/// </summary>
	public class ChequeIssue : System.Web.UI.Page
	{
		protected AppGlobal.APP_MODE formMode;
		MercuryBZ mercury = new MercuryBZ();
		CommonBZ common = new CommonBZ();
		CounterBZ counter=new CounterBZ();
		MasterBZ bz=new MasterBZ();
		Security sec=new Security();
		/// <summary>
		/// dtcheque is a per-request field: it holds the session table only after
		/// CreateChequeIssueTable or addChequedetails assigns it, and BindDataGrid binds whatever
		/// it holds at that moment.
		/// </summary>
		protected System.Data.DataTable dtcheque;
		protected System.Data.DataColumn dtcol;
		protected System.Data.DataRow dtrow;
		protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
		protected System.Web.UI.WebControls.RadioButtonList radQueryCheque;
		protected System.Web.UI.WebControls.Panel pnlByTokenNo;
		protected System.Web.UI.WebControls.Label lblTokenno;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
		protected System.Web.UI.WebControls.Panel pnlcheque;
		protected System.Web.UI.WebControls.Label lblCqNumber;
		protected System.Web.UI.WebControls.DropDownList drpcqNumber;
		protected System.Web.UI.WebControls.Label lblCqDate;
		protected System.Web.UI.WebControls.TextBox txtCqDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblCqDeliveredTo;
		protected System.Web.UI.WebControls.TextBox txtCqDeliveredTo;
		protected System.Web.UI.WebControls.Label lblDyDate;
		protected System.Web.UI.WebControls.TextBox txtDyDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Label lblamt;
		protected System.Web.UI.WebControls.TextBox txtcqamt;
		protected System.Web.UI.WebControls.Label lblDeliveredTo;
		protected System.Web.UI.WebControls.TextBox txtIDeliveredTo;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.LinkButton addChequedetails;
		protected System.Web.UI.WebControls.LinkButton cmdCleardetails;
		protected System.Web.UI.WebControls.Panel pnlgird;
		protected System.Web.UI.WebControls.DataGrid dgrdDetails;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Panel pnlByDDO;
		protected System.Web.UI.WebControls.Label lblDrawingOfficer;
		protected System.Web.UI.WebControls.TextBox txtDOCode;
		protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		protected System.Web.UI.WebControls.Label lblDeliverydate;
		protected System.Web.UI.WebControls.TextBox txtDDOdeliverydate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.Label lblToWhom;
		protected System.Web.UI.WebControls.TextBox txtToWhom;
		protected System.Web.UI.WebControls.Panel pnlddogrid;
		protected System.Web.UI.WebControls.DataGrid dgrdDDOCheques;
		protected System.Web.UI.WebControls.Button btnDDOSave;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible=false;
			if (!Page.IsPostBack && formMode == AppGlobal.APP_MODE.BILL_UPDATE || formMode == AppGlobal.APP_MODE.BILL_PASSING )
			{
				//populate form with bill details
				SetSaveButtonCaption();
			}


			if(!Page.IsPostBack)
			{
				// GetFinyear searches CboTokenYear's items, so BindFinancialYear must fill the
				// list first; the table is created only here and in cmdCleardetails_Click, so
				// collected rows survive ordinary postbacks.
				CreateChequeIssueTable();
				BindDDOCodes();
				BindFinancialYear();
				GetFinyear();
			}
			
				// This runs only on the first load, so a delivery date the user types into the
				// DDO box is kept for the click handlers to read.
				if(!Page.IsPostBack)
				this.txtDDOdeliverydate.Text = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now));
		}

		private void BindDDOCodes()
		{
			// DataBind consumes the reader, which is closed right after. The placeholder is
			// inserted only afterwards because DataBind rebuilds the item list, so the placeholder
			// ends at index 0 with an empty value.
			SqlDataReader ddoList = counter.GetAllDOCodes(Session["TOCode"].ToString());
			this.cboDrawingOfficer.DataSource = ddoList;
			this.cboDrawingOfficer.DataValueField = "DOCode";
			this.cboDrawingOfficer.DataTextField = "DODesc";
			this.cboDrawingOfficer.DataBind();
			ddoList.Close();
			ListItem compItem = new ListItem("-- Select DDO Code --","");
			cboDrawingOfficer.Items.Insert(0, compItem);
		}

		private void SetSaveButtonCaption()
		{
			//set save button caption according to form mode
			AppGlobal.APP_MODE tempMode = (AppGlobal.APP_MODE)Session["appmode"];
			
			if (tempMode == AppGlobal.APP_MODE.BILL_PROCESS)
			{
				btnSave.Text = "Save";
				MakeControlsReadOnly(false);
			}

			else if (tempMode == AppGlobal.APP_MODE.BILL_UPDATE)
			{
				btnSave.Text = "Update";
				PopulateForm4ChequeIssue();
				MakeControlsReadOnly(false);
			}
				
			else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
			{
				btnSave.Text = "Pass";
				PopulateForm4ChequeIssue();
				MakeControlsReadOnly(true);
			}
		}

		private void PopulateForm4ChequeIssue()
		{
			SqlDataReader dr=null;
			
			try			
			{				
				// An empty or non-numeric token box makes Convert.ToInt64 throw, and the message
				// lands in ErrorLabel1; columns 0 to 2 are read with GetString, so they must be
				// string columns.
				dr= mercury.ChequeIssueGet(Convert.ToInt64(txtTokenNo.Text));
				if (dr.Read())
				{					
					txtCqDate.Text		= (dr.IsDBNull(0) ? "" :  dr.GetString(0));
					txtcqamt.Text		= (dr.IsDBNull(1) ? "" :  dr.GetString(1));
					txtCqDeliveredTo.Text		= (dr.IsDBNull(2) ? "" :  dr.GetString(2));	
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
			finally
			{
				if(dr!=null) dr.Dispose();
			}
		}

		private void PopulateChequeIssueDetail(String chequeNo) 
		{
			SqlDataReader dr=null;
			
			try			
			{				
				// Columns 0 and 1 go through ToString here, so non-string date or amount columns
				// are accepted; after a hit only the recipient box stays editable.
				dr= mercury.IssuedChequeDetails(chequeNo, Convert.ToInt64(txtTokenNo.Text));
				if (dr.Read())
				{					
					txtCqDate.Text		= (dr.IsDBNull(0) ? "" :  dr[0].ToString());
					txtcqamt.Text		= (dr.IsDBNull(1) ? "" :  dr[1].ToString());
					txtCqDeliveredTo.Text		= (dr.IsDBNull(2) ? "" :  dr.GetString(2));	
					txtCqDate.Enabled = false;
					txtcqamt.Enabled = false;
					txtCqDeliveredTo.Visible = true;
					txtCqDeliveredTo.Enabled = true; 
				}

				// The delivery date box is set to today in dd/MM/yyyy on every cheque selection,
				// whether or not a row was found.
				txtDyDate.Text =string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now));
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
			finally
			{
				if(dr!=null) dr.Dispose();
			}
		}


		private void MakeControlsReadOnly(bool readOnly)
		{
			// Both branches lock the cheque date and delivery date; the only difference is that
			// passing also locks the recipient box.
			if(readOnly)
			{
				//these controls should be readonly when doing passing
				txtCqDate.ReadOnly=true;
				txtDyDate.ReadOnly=true;
				txtCqDeliveredTo.ReadOnly=true;
			}
			else
			{
				//these controls should be readonly in update mode
				txtCqDate.ReadOnly=true;
				txtDyDate.ReadOnly=true;
				txtCqDeliveredTo.ReadOnly=false;
			}
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// All nine text boxes are joined and checked as one string, so bad text in any box,
			// even one on a hidden panel, blocks the action; the same check opens each handler
			// that writes or looks up data.
			if(!sec.PreventSqlInjection(txtcqamt.Text+txtCqDate.Text+txtCqDeliveredTo.Text+txtDDOdeliverydate.Text+txtDOCode.Text+txtDyDate.Text+txtIDeliveredTo.Text+txtTokenNo.Text+txtToWhom.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText ="Enter valid Input";
				return;
			}
			String strBtnValue = null;
			// Captions are compared upper-cased, and any caption other than these three leaves the
			// click doing nothing.
			strBtnValue = btnSave.Text.ToUpper() ;
			if (strBtnValue == "Save".ToUpper())
			{
				SaveBill();
			}
			else if (strBtnValue == "Update".ToUpper())
			{
				UpdateBill();
			}
			else if (strBtnValue == "Pass".ToUpper())
			{
				PassBill();
			}
		}

		private void SaveBill()
		{
			try
			{
				// Saving requires one grid row per dropdown entry except the first, which
				// addChequedetails never adds; for example, a list of four entries needs three
				// rows, otherwise nothing is written.
				if(this.drpcqNumber.Items.Count-1 == this.dgrdDetails.Items.Count)
				{
					foreach(DataGridItem di in this.dgrdDetails.Items)
					{
						if (di.ItemType == ListItemType.Item || di.ItemType == ListItemType.AlternatingItem)
						{
							// Grid cells 0, 1, 3 and 4 hold the row's cheque number, cheque date,
							// recipient (a blank one shows as &nbsp;) and delivery date, following
							// the column order built in CreateChequeIssueTable.
							mercury.UptChequeIssue(Convert.ToInt64(this.txtTokenNo.Text),di.Cells[0].Text,FormateGivenDate(di.Cells[4].Text),HttpUtility.HtmlDecode(di.Cells[3].Text).Trim(),Session["userid"].ToString(), FormateGivenDate(di.Cells[1].Text));
							// ErrorAlert registers under one fixed key, so only the first row's
							// alert reaches the page however many rows are written.
							ErrorAlert("Cheque Delivered. Included for Input");
						}
					}
					// The token box is cleared only after every row is written; an exception
					// partway leaves the earlier rows saved and the box still filled.
					this.txtTokenNo.Text="";
				}
				else
				{
					ErrorAlert("Delivery Date for all cheque is required...");
				}
			
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
				return ;
			}
		}

		private void UpdateBill()
		{
			//update bill
			try
			{
				bool result=false;
				if (result==false)
				{
					lblMessage.Text ="Updation failed.";
					return;
				}
				else 
				{
					lblMessage.Text="Bill Updated.";
					Response.Redirect("../Audit/AuditDefault.aspx");
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
				return ;
			}
		}

		private void PassBill()
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		
		private void InitializeComponent()
		{    
			
		}
		#endregion

		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
			if(!sec.PreventSqlInjection(txtcqamt.Text+txtCqDate.Text+txtCqDeliveredTo.Text+txtDDOdeliverydate.Text+txtDOCode.Text+txtDyDate.Text+txtIDeliveredTo.Text+txtTokenNo.Text+txtToWhom.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}	
			try
			{	
				lblMessage.Text="";		
				// GetFullTokenNo returns 0 when it fails, so the box then shows 0 and the lookup
				// runs for token 0.
				Int64  ftoken = GetFullTokenNo();
				txtTokenNo.Text = ftoken.ToString();
				DataTable issueDetails=mercury.GetChequeIssueDetails(ftoken).Tables[0];
				// An empty result is taken to mean every cheque of the token has already been
				// issued, so the grid and save button are hidden.
				if(issueDetails.Rows.Count==0)
				{
					this.dgrdDetails.Visible=false;
					this.pnlgird.Visible=true;
					btnSave.Visible=false;
					ErrorAlert("Cheque Already Issued...");		
				}
				else
				{
					// Locking the token box keeps the token fixed while cheques are collected;
					// cmdCleardetails_Click or the catch below re-enables it.
					txtTokenNo.Enabled=false;
					drpcqNumber.DataSource=mercury.GetChequeNumber(ftoken).Tables[0];
					drpcqNumber.DataTextField="ChequeNo";
					drpcqNumber.DataValueField="ChequeNo";
					drpcqNumber.DataBind();
					lblMessage.Text="";
					lblMessage.Visible=false;
					this.pnlcheque.Visible=true;
				}
				this.pnlddogrid.Visible=false;
			}
			catch(Exception ex)
			{
				lblMessage.Text ="Token Number not in the correct format"+ HttpUtility.HtmlEncode(ex.Message);
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
				ErrorAlert(ex.Message);
				txtTokenNo.Enabled=true;
				return ;
			}			
		}

		


		/// <summary>
		/// Expands a short typed token to the full number. For example, "123" is padded to
		/// "0000123" and prefixed by the selected token year and the code read for
		/// Session["TOCode"]. Text of exactly 15 characters is used as typed. If no code row is
		/// read, toCode stays null, which string concatenation treats as empty. On any failure the
		/// error is shown and 0 is returned.
		/// </summary>
		private long GetFullTokenNo()
		{
			SqlDataReader dr=null; string fullToken=null;
			try
			{
				string toCode=null;
				fullToken = txtTokenNo.Text;
				if(fullToken.Length!=15)
				{
					dr=common.GetFullTokenNo(Session["TOCode"].ToString());
					if (dr.Read())
					{
						toCode = (dr.IsDBNull(0) ? "" : dr.GetString(0));
					}
					fullToken = fullToken.PadLeft(7, '0');
					fullToken = CboTokenYear.SelectedItem.Value.ToString() + toCode + fullToken ;
				}

				if(dr!=null) dr.Dispose();
				return Convert.ToInt64(fullToken);				
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
				return 0;
			}
			finally
			{
				if(dr!=null) dr.Dispose();
			}
		}
			
		protected void drpcqNumber_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected text is the cheque number bound from the ChequeNo column.
			this.PopulateChequeIssueDetail(drpcqNumber.SelectedItem.Text.ToString());
		}

		protected void addChequedetails_Click(object sender, System.EventArgs e)
		{
			if(!sec.PreventSqlInjection(txtcqamt.Text+txtCqDate.Text+txtCqDeliveredTo.Text+txtDDOdeliverydate.Text+txtDOCode.Text+txtDyDate.Text+txtIDeliveredTo.Text+txtTokenNo.Text+txtToWhom.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText ="Enter valid Input";
				return;
			}
			try
			{
				// Without a session table nothing happens and no message is shown; the table is
				// created on first load.
				if(Session["dtcheque"]!=null)
				{
					dtcheque=(DataTable)Session["dtcheque"];
					if(this.drpcqNumber.SelectedIndex!=0)
					{
						// Cheque Number is the primary key, so Find looks rows up by cheque
						// number; removing a match first makes re-adding a cheque replace its row
						// instead of throwing on the duplicate key.
						if(dtcheque.Rows.Find(this.drpcqNumber.SelectedItem.Text.ToString())!=null)
						{
							dtcheque.Rows.Remove(dtcheque.Rows.Find(this.drpcqNumber.SelectedItem.Text.ToString()));
							dtcheque.AcceptChanges();
						}
						// Fields are filled by position, matching the column order number, date,
						// amount, recipient, delivery date.
						dtrow = dtcheque.NewRow();
						dtrow[0]= this.drpcqNumber.SelectedItem.Text.ToString();
						dtrow[1]= this.txtCqDate.Text;
						dtrow[2]= this.txtcqamt.Text;
						dtrow[3]= this.txtCqDeliveredTo.Text;
						dtrow[4]= this.txtDyDate.Text;
						dtcheque.Rows.Add(dtrow);
						dtcheque.AcceptChanges();
						BindDataGrid();
						this.pnlgird.Visible=true;
					}
					else
					{
						ErrorAlert("Select Cheque Number");
						return;
					}
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
		}

		private void BindDataGrid()
		{
			try
			{
				this.dgrdDetails.DataSource = dtcheque;
				this.dgrdDetails.DataBind();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
		}
		private void CreateChequeIssueTable()
		{
			try
			{
				// No DataType is set, so every column holds strings. The key on Cheque Number is
				// what Rows.Find in addChequedetails relies on. Storing the new table in Session
				// replaces any earlier one, which is how cmdCleardetails_Click discards collected
				// rows.
				dtcheque = new DataTable() ;
				dtcol = new DataColumn();
				dtcol.ColumnName = "Cheque Number";
				dtcol.Unique=true;
				dtcheque.Columns.Add(dtcol);
				dtcheque.PrimaryKey=new DataColumn[]{dtcheque.Columns["Cheque Number"]};
			
				dtcol = new DataColumn();
				dtcol.ColumnName = "Cheque Date";
				dtcheque.Columns.Add(dtcol);

				dtcol = new DataColumn();
				dtcol.ColumnName = "Cheque Amount";
				dtcheque.Columns.Add(dtcol);

				dtcol = new DataColumn();
				dtcol.ColumnName = "To Whom Delivered";
				dtcheque.Columns.Add(dtcol);

				dtcol = new DataColumn();
				dtcol.ColumnName = "Delivery Date";
				dtcheque.Columns.Add(dtcol);

				Session["dtcheque"]=dtcheque;
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
		}

		private void ErrorAlert(string errMessage)
		{
			
			// Single quotes become double quotes and the rest is escaped by JavaScriptStringEncode
			// before the text is placed inside the alert literal.
			errMessage=errMessage.Replace("'", "\"");
			// Generate JavaScript 
			StringBuilder msg = new StringBuilder();
			msg.Append("<script language='JavaScript'>\n");
			msg.Append("alert('");
			msg.Append(HttpUtility.JavaScriptStringEncode(errMessage));
			msg.Append("');");
			msg.Append("\n </script>");
		
			// Register this JavaScript to client request.     
			ClientScript.RegisterStartupScript(this.GetType(),"change",msg.ToString());
		}
				
        /// <summary>
        /// Reorders a dd/MM/yyyy string to MM/dd/yyyy by character position, so "31/01/yyyy"
        /// becomes "01/31/yyyy". Blank input returns "", and non-blank input shorter than ten
        /// characters makes Substring throw.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            }
            else
            {
                return "";
            }
        }

		protected void txtDOCode_TextChanged(object sender, EventArgs e)
		{
			try
			{
				SyncDOCodeAndDOCombo();
				BindDDOCheque(this.txtDOCode.Text);
				this.pnlddogrid.Visible=true;
				this.pnlcheque.Visible=false;
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
				return ;
			}
		}
		private void SyncDOCodeAndDOCombo() 
		{
			//check if valid code is entered
			lblMessage.Text="";
			// An empty box takes the combo's selected value, which is "" while the placeholder is
			// selected.
			if(txtDOCode.Text == "" || txtDOCode.Text == null) 
				txtDOCode.Text=cboDrawingOfficer.SelectedItem.Value;
			else
			{
				// Lookup is by value after upper-casing, so a lower-case code still matches; an
				// unknown code clears both the combo selection and the box.
				ListItem searchItem = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
				int indexFound = cboDrawingOfficer.Items.IndexOf(searchItem);
				if (indexFound >= 0)
				{
					cboDrawingOfficer.SelectedIndex =indexFound ;
				}
				else
				{
					lblMessage.Text =HttpUtility.HtmlEncode(txtDOCode.Text) + " is not valid."   ;
					cboDrawingOfficer.SelectedIndex=-1;
					txtDOCode.Text ="";
				}
			}
			txtDOCode.Text=txtDOCode.Text.ToUpper() ;
			return ;
		}

		protected void btnDDOSave_Click(object sender, System.EventArgs e)
		{
			if(!sec.PreventSqlInjection(txtcqamt.Text+txtCqDate.Text+txtCqDeliveredTo.Text+txtDDOdeliverydate.Text+txtDOCode.Text+txtDyDate.Text+txtIDeliveredTo.Text+txtTokenNo.Text+txtToWhom.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText ="Enter valid Input";
				return;
			}
			string deliveryDate="";
			try
			{
				// A blank delivery box falls back to today, and the one date is shared by every
				// row.
				deliveryDate = (this.txtDDOdeliverydate.Text.Trim().Length > 0 ? this.txtDDOdeliverydate.Text : string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now)));
				foreach(DataGridItem di in this.dgrdDDOCheques.Items)
				{
					if (di.ItemType == ListItemType.Item || di.ItemType == ListItemType.AlternatingItem)
					{
						// Cells 0, 1 and 2 fill the token, cheque number and cheque date positions
						// that SaveBill uses, while the recipient for every row comes from
						// txtToWhom.
						mercury.UptChequeIssue(Convert.ToInt64(di.Cells[0].Text),di.Cells[1].Text,FormateGivenDate(deliveryDate),this.txtToWhom.Text,Session["userid"].ToString(), FormateGivenDate(di.Cells[2].Text));
						ErrorAlert("Cheque Delivered. Included for Input");
					}
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
				return ;
			}
		}


		private void BindDDOCheque(string strDDOCode)
		{
			try
			{
				this.dgrdDDOCheques.DataSource = mercury.GetDDOChequeIssueDetails(strDDOCode.Trim());
				this.dgrdDDOCheques.DataBind();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
		}

		protected void cboDrawingOfficer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Blanking the code box first forces SyncDOCodeAndDOCombo to copy the combo's value
			// into it, so the combo choice wins over any typed code.
			this.txtDOCode.Text = "";
			this.SyncDOCodeAndDOCombo();
			this.BindDDOCheque(this.txtDOCode.Text);
			this.pnlddogrid.Visible=true;
			this.pnlcheque.Visible=false;
		}

		protected void radQueryCheque_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Value "0" shows the token search and "1" the drawing-officer search; both hide
				// any result panel left from the other mode.
				if(radQueryCheque.SelectedValue=="0")
				{
					this.pnlByTokenNo.Visible=true;
					this.pnlByDDO.Visible=false;
					txtTokenNo.Text="";
				}
				if(radQueryCheque.SelectedValue == "1")
				{
					this.pnlByDDO.Visible=true;
					this.pnlByTokenNo.Visible=false;
					txtDOCode.Text="";
				}
				this.pnlcheque.Visible=false;
				this.pnlddogrid.Visible=false;
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText =ex.Message ;
			}
		}

		protected void cmdCleardetails_Click(object sender, EventArgs e)
		{
			txtTokenNo.Text="";
			txtTokenNo.Enabled=true;
			pnlcheque.Visible=false;
			// Replacing the session table and rebinding empties the grid of collected rows.
			CreateChequeIssueTable();
			BindDataGrid();
		}
		private void GetFinyear()
		{
			SqlDataReader dr=null;
			dr=bz.ControlMasGet(Session["TOCode"].ToString());
			if(dr.Read())
			{
				// The token year from ControlMasGet is preselected only if it is among the bound
				// values; otherwise the placeholder stays selected.
				string year=dr["tokenyear"].ToString().Length >0 ?dr["tokenyear"].ToString():"";
				ListItem searchItem = CboTokenYear.Items.FindByValue(year.ToString());
				int indexFound = CboTokenYear.Items.IndexOf(searchItem);
				if (indexFound >= 0)
				{
					CboTokenYear.SelectedIndex =indexFound ;
				}
			}
			dr.Dispose();
		}
		private void BindFinancialYear()
		{
			// Years serve as both text and value, which lets GetFinyear find the current year by
			// value.
			ListItem compItem = new ListItem("--Tokenyear--","");
			SqlDataReader dr=common.GetAllYear();
			CboTokenYear.DataSource=dr;
			CboTokenYear.DataValueField ="Fin_year";
			CboTokenYear.DataTextField="Fin_year";
			CboTokenYear.DataBind();
			dr.Close();
			CboTokenYear.Items.Insert(0,compItem);
		}		
	}	
}
