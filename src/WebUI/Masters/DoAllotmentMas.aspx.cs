/*
 * Maintains allotment records for drawing officers under the treasury office whose code is held in
 * Session["TOCode"]. The binding, save, search and delete paths all read that value, so it must be
 * set before the page is used. The first load fills the financial year, the bill type list, the
 * drawing officer list and the grid. Save looks up the record by DO code, DP code and year to
 * choose insert or update. It then checks the DP code, and checks that the sanctioned amount
 * equals the four quarters plus the reserve. Grid edit and DP code entry copy a stored record into
 * the form and switch the button to Update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
namespace bravoDor.WebUI.Masters
{
	public class DoAllotmentMas : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.StripHeader Stripheader2;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblDocode;
		protected System.Web.UI.WebControls.TextBox txtDocode;
		protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		protected System.Web.UI.WebControls.Label lblDpcode;
        protected System.Web.UI.WebControls.TextBox txtDpcode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDpCode;
		protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.DropDownList cboBillType;
		protected System.Web.UI.WebControls.Label lblFin_year;
		protected System.Web.UI.WebControls.TextBox txtFin_year;
		protected System.Web.UI.WebControls.Label lblAmt_sanc;
		protected System.Web.UI.WebControls.TextBox txtAmt_sanc;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtAmt_Sanc;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox txtAddl_allot;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox txtreser;
		protected System.Web.UI.WebControls.Label lblQuarter1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtQuarter1;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtQ1;
		protected System.Web.UI.WebControls.Label lblQuarter2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtQuarter2;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtQ2;
		protected System.Web.UI.WebControls.Label lblQuarter3;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtQuarter3;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtQ3;
		protected System.Web.UI.WebControls.Label lblQuarter4;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtQuarter4;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtQ4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtamt_rele1;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtamt_rele2;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtamt_rele3;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox txtamt_rele4;
		protected System.Web.UI.WebControls.Label lblRevised;
		protected System.Web.UI.WebControls.TextBox txtRevised;
		protected System.Web.UI.WebControls.Label lblFma;
		protected System.Web.UI.WebControls.TextBox txtFma;
		protected System.Web.UI.WebControls.Label lblGoNumber;
		protected System.Web.UI.WebControls.TextBox txtGoNumber;		
		protected System.Web.UI.WebControls.Label lblGoValid;
		protected System.Web.UI.WebControls.TextBox txtGoValidDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblAuthorisedBy;
		protected System.Web.UI.WebControls.TextBox txtAuthorisedby;
		protected System.Web.UI.WebControls.TextBox txtTOCode;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnDODP;
		protected System.Web.UI.WebControls.Button btnDel;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		/// <summary>
		/// Business-rule objects are created with each page instance. bz serves the allotment
		/// records and lookups, counter serves the officer list and the DP code check, and sec
		/// screens the entered text.
		/// </summary>
		MasterBZ bz = new MasterBZ();
		Security sec=new Security();
		CounterBZ counter = new CounterBZ();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				ErrorLabel1.Visible=false;
				// Lists and grid are filled only on the first request; on postbacks the controls
				// keep their state, so nothing here resets the user's choices.
				if(!Page.IsPostBack)
				{
				GetFinYear();			
				BindBillType();
				BindDDOCodes();
				Bind2DataGrid();
                // The TO code box starts with the session's office code; grid edit and the DP code
                // lookup may later overwrite it from a stored row.
                txtTOCode.Text = Session["TOCode"].ToString();
				}
			}
			catch(Exception ex)
			{
				// A missing Session["TOCode"] makes ToString throw NullReferenceException, which
				// lands here.
				ErrorLabel1.ErrorText = ex.Message.ToString();
			}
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
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
			this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);

		}
		#endregion

		private void BindBillType()
		{
			// DataBind reads the whole reader, so it can be closed right after. The value is the
			// BillType code, which grid edit and the DP lookup later select by.
			SqlDataReader dr = bz.GetBillNature();
			cboBillType.DataSource= dr;
			cboBillType.DataValueField="BillType";
			cboBillType.DataTextField="NatureDesc";
			cboBillType.DataBind();
			dr.Close();
		}

		private void BindDDOCodes()
		{
			SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString());
			cboDrawingOfficer.DataSource = dr;
			cboDrawingOfficer.DataValueField="DOCode";
			cboDrawingOfficer.DataTextField="DODesc";
			cboDrawingOfficer.DataBind();
			dr.Close();
			// Inserted after DataBind, because binding replaces the item list; the placeholder's
			// value is its own text.
			cboDrawingOfficer.Items.Insert(0,"Select");

		}

		private void GetFinYear()
		{
			SqlDataReader dr = bz.GetFinYear(Session["TOCode"].ToString());
			
			// Only the first column of the first row is used. With no row the textbox keeps its
			// text and stays enabled; a database null shows as empty.
			if (dr.Read())
			{
				txtFin_year.Text= dr.IsDBNull(0)?"":dr.GetString(0);
				txtFin_year.Enabled=false;
			}
			dr.Close();
		}



		public void SaveRecord()
		{
			string govalidupto;
			// Converted before the amount check, so a non-blank date shorter than ten characters
			// throws here even when the amounts would not match.
			govalidupto = FormateGivenDate(txtGoValidDate.Text);
            // ValAmtSanc writes "0" into blank sanctioned, quarter and reserve boxes, and the
            // conversions below rely on that. Revised, FMA, additional and released amounts get no
            // default, so a blank in any of them makes Convert.ToInt64 throw FormatException,
            // which btnSave_Click reports.
            if (ValAmtSanc())
            {
                // Success goes to lblMessage1 and failure to lblMessage. The office code comes
                // from the session, not from txtTOCode.
                if (bz.DoAllotmentMasIns(txtDocode.Text, txtDpcode.Text, txtFin_year.Text, Convert.ToInt64(txtAmt_sanc.Text), Convert.ToInt64(txtQuarter1.Text), Convert.ToInt64(txtQuarter2.Text), Convert.ToInt64(txtQuarter3.Text), Convert.ToInt64(txtQuarter4.Text), Convert.ToInt64(txtRevised.Text), Convert.ToInt64(txtFma.Text), Convert.ToInt64(txtamt_rele1.Text), Convert.ToInt64(txtamt_rele2.Text), Convert.ToInt64(txtamt_rele3.Text), Convert.ToInt64(txtamt_rele4.Text), cboBillType.SelectedItem.Value, Convert.ToInt64(txtAddl_allot.Text), Convert.ToInt64(txtreser.Text), txtGoNumber.Text, govalidupto, txtAuthorisedby.Text, Session["TOCode"].ToString()))
                {
                    lblMessage1.Text = "Saved successfully.";
                }
                else
                {
                    lblMessage.Text = "Saving failed...";
                }
            }
            else
            {
                lblMessage.Text = "Amount Sanctioned is not equal to the sum of the quarter amounts";
            }
		}
        /// <summary>
        /// Returns true when sanctioned equals Quarter1 through Quarter4 plus reserve. Example:
        /// sanctioned 1000, quarters 250 each, reserve blank; the reserve becomes 0, the sum is
        /// 1000 and the result is true. With reserve 100 the sum is 1100 and it returns false.
        /// Non-numeric text throws FormatException.
        /// </summary>
        public Boolean ValAmtSanc()
        {
            // Blank boxes are filled in the form itself, so the zeros stay visible after postback
            // and the callers' later conversions of these boxes succeed.
            if (txtAmt_sanc.Text == null || txtAmt_sanc.Text == "")
            {
                txtAmt_sanc.Text = "0";
            }
            if (txtQuarter1.Text == null || txtQuarter1.Text == "")
            {
                txtQuarter1.Text = "0";            
            }
            if (txtQuarter2.Text == null || txtQuarter2.Text == "")
            {
                txtQuarter2.Text = "0";
            }
            if (txtQuarter3.Text == null || txtQuarter3.Text == "")
            {
                txtQuarter3.Text = "0";
            }
            if (txtQuarter4.Text == null || txtQuarter4.Text == "")
            {
                txtQuarter4.Text = "0";
            }
            if (txtreser.Text == null || txtreser.Text == "")
            {
                txtreser.Text = "0";
            }
            if (Convert.ToInt64(txtAmt_sanc.Text) != Convert.ToInt64(txtQuarter1.Text) + Convert.ToInt64(txtQuarter2.Text) + Convert.ToInt64(txtQuarter3.Text) + Convert.ToInt64(txtQuarter4.Text) + Convert.ToInt64(txtreser.Text))
            {
                return false;
            }
            return true;
        }
		public void UpdateRecord()
		{
            if (ValAmtSanc())
            {
                string govalidupto;
                govalidupto = FormateGivenDate(txtGoValidDate.Text);

                if (bz.DoAllotmentMasUpt(txtDocode.Text, txtDpcode.Text, txtFin_year.Text, Convert.ToInt64(txtAmt_sanc.Text), Convert.ToInt64(txtQuarter1.Text), Convert.ToInt64(txtQuarter2.Text), Convert.ToInt64(txtQuarter3.Text), Convert.ToInt64(txtQuarter4.Text), Convert.ToInt64(txtRevised.Text), Convert.ToInt64(txtFma.Text), Convert.ToInt64(txtamt_rele1.Text), Convert.ToInt64(txtamt_rele2.Text), Convert.ToInt64(txtamt_rele3.Text), Convert.ToInt64(txtamt_rele4.Text), cboBillType.SelectedItem.Value, Convert.ToInt64(txtAddl_allot.Text), Convert.ToInt64(txtreser.Text), txtGoNumber.Text, govalidupto, txtAuthorisedby.Text, Session["TOCode"].ToString()))
                {
                    lblMessage1.Text = "Updated successfully.";
                    // Resets the caption after a successful update; the next click decides the
                    // mode again from the lookup in btnSave_Click.
                    this.btnSave.Text = "Save";
                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }
            }
            else
            {
                lblMessage.Text = "Amount Sanctioned is not equal to the sum of the quarter amounts";
            }
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
                // All entry fields are joined into one string and screened in a single call; a
                // false result stops the request before any database work.
                if (sec.PreventSqlInjection(txtAddl_allot.Text + txtamt_rele1.Text + txtamt_rele2.Text + txtamt_rele3.Text + txtamt_rele4.Text + txtAmt_sanc.Text + txtAuthorisedby.Text + txtDocode.Text + txtDpcode.Text + txtFin_year.Text + txtFma.Text + txtGoNumber.Text + txtGoValidDate.Text + txtQuarter1.Text + txtQuarter2.Text + txtQuarter3.Text + txtQuarter4.Text + txtreser.Text + txtRevised.Text + txtTOCode.Text) == false)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
            lblMessage.Text = null;
            IDataReader dr = null;
			try
			{
                // The existing-record lookup, not the current caption, decides the mode. A match
                // on DO code, DP code, trimmed year and session office sets Update; otherwise the
                // caption becomes Save. A caption set by grid edit is overwritten here.
                dr = bz.DoAllotGet(txtDocode.Text, txtDpcode.Text, txtFin_year.Text.Trim(), Session["TOCode"].ToString());
				if (dr.Read())
				{
					this.btnSave.Text = "Update";
				}
				else
				{
					this.btnSave.Text = "Save";
				}
				dr.Close();
				if (this.btnSave.Text.ToUpper()=="SAVE")
				{
                        // The DP code is checked before ValAmtSanc, so a bad DP code shows its
                        // alert and the amount check is never reached.
                        bool dpCodeValid = CheckDPCode();
                        if (dpCodeValid)
                        {
                            SaveRecord();
                            // Reloads the year from the office setting, replacing any year copied
                            // from a grid row.
                            GetFinYear();
                        }
                        else
                        {
                            lblMessage.Text = "Please Check the Dpcode...  ";
                        }
				}
                else if (this.btnSave.Text.ToUpper() == "UPDATE")
				{
                        bool dpCodeValid = CheckDPCode();
                        if (dpCodeValid)
                        {
                            UpdateRecord();
                            GetFinYear();
                        }
                        else
                        {
                            lblMessage.Text = "Please Check the Dpcode...  ";
                        }
				}
				// Rebinds after every path, including failed saves and DP code rejections, so the
				// grid shows the stored rows.
				Bind2DataGrid();
				
			}
			catch( Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			
		}


		/// <summary>
		/// Lists the detail rows for the typed DO code. Later page clicks rebind through
		/// Bind2DataGrid, which filters the full office list instead.
		/// </summary>
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
            try
            {
                if (sec.PreventSqlInjection(txtDocode.Text) == false)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
                IDataReader dr1 = null;
                // Back to page one, so an earlier page index can't exceed the page count of the
                // new result.
                dgItems.CurrentPageIndex = 0;
                dr1 = bz.DoAllotGetDetail(txtDocode.Text, Session["TOCode"].ToString());
                DataTable dt = new DataTable();
                // The reader is loaded into a DataTable so the grid gets a source with a row
                // count, which paging needs.
                dt.Load(dr1);
                dgItems.DataSource = dt;
                dgItems.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message.ToString();
            }
		}

		/// <summary>
		/// With no DO code the whole office list is bound; otherwise that list is filtered to the
		/// code. When the filter finds no row the grid is not rebound and keeps what it showed
		/// before.
		/// </summary>
		private void Bind2DataGrid()
		{
            if (txtDocode.Text.Trim() == "")
            {
                dgItems.DataSource = bz.DoAllotmentMasGet(Session["TOCode"].ToString());
                dgItems.DataBind();
            }
            else
            {
                DataSet ds = new DataSet();
                ds = bz.DoAllotmentMasGet(Session["TOCode"].ToString());

                DataView dv = new DataView(ds.Tables[0]);
                // Doubling single quotes keeps the value inside the filter literal; a code AB'C
                // becomes docode='AB''C'.
                dv.RowFilter = "docode='" + txtDocode.Text.Replace("'", "''") + "'";

                if (dv.Count > 0)
                {
                    dgItems.DataSource = dv;
                    dgItems.DataBind();
                }
            }
		}
		
		/// <summary>
		/// Swaps the first two two-character fields. For example, "AA/BB/CCCC" becomes
		/// "BB/AA/CCCC", so DD/MM/YYYY input comes out as MM/DD/YYYY. Only positions 0–1, 3–4 and
		/// 6–9 are read, and the separators are rebuilt as slashes. Blank or whitespace input gives
		/// "". Non-blank input must be at least ten characters, or Substring throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length > 0)
			{			
				return _strDate.Substring(3,2) + "/" + _strDate.Substring(0,2) + "/" + _strDate.Substring(6, 4);
			}
			else
				return "";
		}

		/// <summary>
		/// Copies the clicked row's template labels into the form. Each FindControl id must exist
		/// in the grid template; otherwise the cast yields null, reading Text throws, and the catch
		/// shows the message.
		/// </summary>
		private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try
			{
				lblMessage.Text="";
				lblMessage1.Text = "";
				this.txtDocode.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglbldocode")).Text;
                this.txtDpcode.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglbldpcode")).Text;
				this.txtFin_year.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblfinyear")).Text;
				this.txtAmt_sanc.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblamtsanc")).Text;
				this.txtQuarter1.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblquarter1")).Text;
				this.txtQuarter2.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblquarter2")).Text;
				this.txtQuarter3.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblquarter3")).Text;
				this.txtQuarter4.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblquarter4")).Text; 
				this.txtRevised.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblrevised")).Text;
				this.txtFma.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblfma")).Text;
				this.txtamt_rele1.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblamtrele1")).Text;
				this.txtamt_rele2.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblamtrele2")).Text; 
				this.txtamt_rele3.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblamtrele3")).Text;
				this.txtamt_rele4.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblamtrele4")).Text; 
				string strbilltype =  ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblbilltype")).Text;
				txtGoNumber.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblgonumber")).Text;
				txtGoValidDate.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblgovalidupto")).Text; 
				txtAddl_allot.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblAddl_allot")).Text;
				txtAuthorisedby.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblauthorisedby")).Text;
				txtTOCode.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblTOCode")).Text;

				// A bill type missing from the list gives a null item, so IndexOf returns -1 and
				// the selection is cleared.
				ListItem li = cboBillType.Items.FindByValue(strbilltype);
					cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);

				// The DO code is locked so the key of the edited record stays fixed; the sync then
				// selects the matching officer in the dropdown.
				this.txtDocode.Enabled = false;
				this.btnSave.Text = "Update";
				SyncDOCodeAndDOCombo();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message.ToString();
			}
		}
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                ClearForm();
                lblMessage1.Text = "";
                lblMessage.Text = "";
                // The DO code is unlocked and blanked before Bind2DataGrid, so the grid returns to
                // the full office list.
                txtDocode.Enabled = true;
                txtDocode.Text = "";
                this.btnSave.Text = "Save";
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message.ToString();
            }
        }

		/// <summary>
		/// Resets only the DP code and amount boxes. The GO number, validity date, authorised-by,
		/// released amounts and DO code keep their values. The year is reloaded from the office
		/// setting.
		/// </summary>
		private void ClearForm()
		{
            this.txtDpcode.Text = null;
            this.txtAmt_sanc.Text = null;
            this.txtQuarter1.Text = null;
            this.txtQuarter2.Text = null;
            this.txtQuarter3.Text = null;
            this.txtQuarter4.Text = null;
            this.txtRevised.Text = null;
            this.txtFma.Text = null;
            this.txtAddl_allot.Text = null;
            this.txtreser.Text = null;
            this.txtTOCode.Text = Session["TOCode"].ToString();
			GetFinYear();				
		}

		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index is set before rebinding, so the grid renders that page of the
			// Bind2DataGrid source.
			dgItems.CurrentPageIndex = e.NewPageIndex;
			Bind2DataGrid();
		}

		private void ErrorAlert(string errMessage)
		{
			// A single quote would end the JavaScript string literal in the alert call, so single
			// quotes become double quotes.
			errMessage = errMessage.Replace("'","\"");
			System.Text.StringBuilder strScriptBuilder=new System.Text.StringBuilder();
			strScriptBuilder.Append("<script language='JavaScript'>\n");
			strScriptBuilder.Append("alert('");
			strScriptBuilder.Append(errMessage);
			strScriptBuilder.Append("');");
			strScriptBuilder.Append("\n </script>");
			Type csType=this.GetType();
			// Registered under the fixed key "change"; a second call in the same request with that
			// type and key is ignored, so only the first alert appears.
			ClientScript.RegisterStartupScript(csType,"change",strScriptBuilder.ToString());
		}

		private void BindDept()
		{
		}

        /// <summary>
        /// Deletes the record keyed by DO code, DP code, year and session office code, then
        /// refreshes the grid and the form.
        /// </summary>
        protected void btnlogout_Click(object sender, System.EventArgs e)
        {
            if (sec.PreventSqlInjection(txtDocode.Text+ txtDpcode.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (bz.DoAllotmentMasDel(txtDocode.Text,txtDpcode.Text,txtFin_year.Text, Session["TOCode"].ToString()))
            {
                lblMessage1.Text = "Deleted successfully.";
            }
            else
            {
                lblMessage.Text = "Deletion failed...";
            }
            Bind2DataGrid();
            // Runs after the rebind and leaves the DO code in place, so the grid stays filtered to
            // that officer.
            ClearForm();
        }

		/// <summary>
		/// Removes the user's entry from application state and logs the session end when a gID is
		/// held. It then empties and abandons the session before redirecting to the login page.
		/// </summary>
		private void EndUserSession()
		{
			if (Session["userid"] != null)
			{
				Application.Remove(Session["userid"].ToString());
			}
			
			if (Session["gID"] != null)
			{
				LoginBZ l = new LoginBZ();
				l.doSessionEndLog(Convert.ToInt64(Session["gID"]));
			}

			Session.RemoveAll();
			Session.Abandon();
			Response.Redirect("../Admin/login.aspx");
		}

		protected void txtDocode_TextChanged(object sender, System.EventArgs e)
		{
			// The typed text is stored before syncing; if the code proves invalid, the sync blanks
			// the textbox but this session value keeps the text as typed.
			Session["gDOCode"] = txtDocode.Text;
			SyncDOCodeAndDOCombo();
		}

		/// <summary>
		/// Keeps the textbox and the dropdown on the same officer. An empty textbox takes the
		/// dropdown's selected value. Otherwise the upper-cased text is looked up among the values:
		/// for example, "d01" finds "D01" and selects it. An absent code shows a message, clears
		/// the selection and blanks the box.
		/// </summary>
		private void SyncDOCodeAndDOCombo()
		{
			lblMessage.Text = "";
			if (txtDocode.Text == "" || txtDocode.Text == null)
			{
				txtDocode.Text = cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"] = txtDocode.Text;
			}
			else
			{
				ListItem li = cboDrawingOfficer.Items.FindByValue(txtDocode.Text.ToUpper());
				int id = cboDrawingOfficer.Items.IndexOf(li);
				if (id >= 0)
					cboDrawingOfficer.SelectedIndex=id;
				else
				{
					lblMessage.Text = txtDocode.Text + " is not valid.";
					cboDrawingOfficer.SelectedIndex=-1;
					txtDocode.Text = "";
				}
			}
			// Upper-cased last, so every path leaves the box in the same case used for the
			// dropdown lookup.
			txtDocode.Text = txtDocode.Text.ToUpper();
		}

		protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Blanking first makes the sync take the newly chosen dropdown value.
			txtDocode.Text = "";
			SyncDOCodeAndDOCombo();				
		}
		/// <summary>
		/// Returns true only when the DP code is exactly 15 characters and counter.GetDPCode
		/// returns non-empty text; each rejection shows a browser alert through ErrorAlert.
		/// </summary>
		private Boolean  CheckDPCode()
		{
			try
			{
				// Only the length is tested here, not the characters, so a 14- or 16-character
				// entry fails.
				if (txtDpcode.Text.ToString().Length != 15)
				{
					ErrorAlert("Please Enter 15 digit Dpcode");
					return false;
				}
				
				String DPCodeP = null;
				string strDPcode = txtDpcode.Text; 
				DPCodeP = counter.GetDPCode(strDPcode); 

				if (DPCodeP == null || DPCodeP == "")
				{
					ErrorAlert("[DP Code :" + txtDpcode.Text  + "] - Check your checkdigit / entry available in BudSub Table");
					return false;
				}

				if (DPCodeP != null)
				{
                    lblMessage.Text = ""; 
					return true;
				
				}
			}
			catch (Exception ex1)
			{
				
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex1.Message;
			}

			// Reached only after an exception, which the error label reports.
			return false;

		}

        /// <summary>
        /// Shows the detail rows that match both the DO code and the trimmed DP code, across all
        /// years.
        /// </summary>
        protected void btnDODP_Click(object sender, System.EventArgs e)
        {
            IDataReader dr = null;
            dgItems.CurrentPageIndex = 0;
            dr = bz.DoAllotGetDetail(txtDocode.Text, Session["TOCode"].ToString());
            DataTable dt = new DataTable();
            dt.Load(dr);
            // A blank DP code, or no matching row, is reported as a message and leaves the grid
            // unchanged.
            if (txtDpcode.Text.Trim() != "")
            {
                DataView dv = new DataView(dt);
                dv.RowFilter = "Docode='" + txtDocode.Text.Replace("'", "''") + "' and Dpcode = '" + txtDpcode.Text.Trim().Replace("'", "''") + "'";
                if (dv.Count != 0)
                {
                    DataTable newdt = new DataTable();
                    newdt = dv.ToTable();
                    dgItems.DataSource = newdt;
                    dgItems.DataBind();
                }
                else
                {
                    lblMessage.Text = "Data not found";
                }
            }
            else
            {
                lblMessage.Text = "DPCode Missed";
            }
        }

        protected void txtDpcode_TextChanged(object sender, EventArgs e)
        {
            // Any exception here is discarded without a message, so a failed lookup leaves the
            // form as it was.
            try
            {
                IDataReader dr1 = null;
                dgItems.CurrentPageIndex = 0;
                dr1 = bz.DoAllotGetDetail(txtDocode.Text, Session["TOCode"].ToString());
                DataTable dt = new DataTable();
                dt.Load(dr1);
                if (txtDpcode.Text.Trim() != "")
                {
                    DataView dv = new DataView(dt);
                    // Same lookup as btnDODP_Click, but the rows must also match the year box.
                    dv.RowFilter = "Docode='" + txtDocode.Text.Replace("'", "''") + "' and Dpcode = '" + txtDpcode.Text.Trim().Replace("'", "''") + "' and Fin_year = '" + txtFin_year.Text.Replace("'", "''") + "'";
                    if (dv.Count != 0)
                    {
                        DataTable newdt = new DataTable();
                        newdt = dv.ToTable();
                        // Only the first matching row is used; any further rows with the same DO
                        // code, DP code and year are ignored.
                        string strbilltype = newdt.Rows[0]["BillType"].ToString();
                        ListItem li = cboBillType.Items.FindByValue(strbilltype);
                        cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);
                        txtFin_year.Text = newdt.Rows[0]["Fin_year"].ToString();
                        txtAmt_sanc.Text = newdt.Rows[0]["Amt_sanc"].ToString();
                        txtQuarter1.Text = newdt.Rows[0]["Quarter1"].ToString();
                        txtQuarter2.Text = newdt.Rows[0]["Quarter2"].ToString();
                        txtQuarter3.Text = newdt.Rows[0]["Quarter3"].ToString();
                        txtQuarter4.Text = newdt.Rows[0]["Quarter4"].ToString();
                        txtamt_rele1.Text = newdt.Rows[0]["amt_rele1"].ToString();
                        txtamt_rele2.Text = newdt.Rows[0]["amt_rele2"].ToString();
                        txtamt_rele3.Text = newdt.Rows[0]["amt_rele3"].ToString();
                        txtamt_rele4.Text = newdt.Rows[0]["amt_rele4"].ToString();
                        txtRevised.Text = newdt.Rows[0]["Revised"].ToString();
                        txtFma.Text = newdt.Rows[0]["Fma"].ToString();
                        txtAddl_allot.Text = newdt.Rows[0]["addl_allot"].ToString();
                        txtreser.Text = newdt.Rows[0]["reserv"].ToString();
                        txtGoNumber.Text = newdt.Rows[0]["gonumber"].ToString();
                        txtGoValidDate.Text = newdt.Rows[0]["govalidupto"].ToString();
                        txtAuthorisedby.Text = newdt.Rows[0]["authorisedby"].ToString();
                        txtTOCode.Text = newdt.Rows[0]["TOCode"].ToString();
                        // Marks the form as showing a stored record; btnSave_Click still repeats
                        // its own lookup before writing.
                        this.btnSave.Text = "Update";
                    }
                    else
                    {
                        lblMessage.Text = "Data not found";
                    }
                  
                }
                else
                {
                    lblMessage.Text = "DPCode Missed";
                }

            }
            catch (Exception)
            {

            }
        }
	}
}
