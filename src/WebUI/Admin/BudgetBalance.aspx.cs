/*
 * Shows the budget balance for a DO code and DP code under the session's TOCode, lists the passed
 * bills in a paged grid, and writes a fixed-width text report. SyncDOCodeAndDOCombo keeps the DO
 * code textbox and the cboDrawingOfficer dropdown in step. It is called from the textbox change,
 * the dropdown change and the grid's Edit command. btnSearch_Click reads the budget row, adds the
 * quarterly allotments up to the current quarter, subtracts the bill sum, fills the message labels
 * and binds the grid. Btnreport_Click builds the report in strrpt, using DispHeader1 and
 * Columnheading1, then shows it in txtReportText and saves it under TextReports.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
			

namespace bravoDor.WebUI.Admin
{
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;	

	public class BudgetBalance : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblBillType;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		/// <summary>
		/// Report page counter, raised only by DispHeader1. It starts at 0 on each request because
		/// the page object is rebuilt every time.
		/// </summary>
		int pgno;
	

		#region Controls
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lbldocode;
		protected System.Web.UI.WebControls.TextBox txtdocode;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDOCode;
		protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		protected System.Web.UI.WebControls.Label lbldpcode;
		protected System.Web.UI.WebControls.TextBox txtdpcode;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDPCode;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected System.Web.UI.WebControls.Label lblMessage3;
		protected System.Web.UI.WebControls.Label lblmessage2;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Button Btnreport;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divreport;
		protected System.Web.UI.WebControls.TextBox txtReportText;
		protected System.Web.UI.WebControls.Label Label2; 
		#endregion	

		protected bravoDor.WebUI.UserControls.Footer Footer1;
		CounterBZ counter = new CounterBZ();
		/// <summary>
		/// Report buffer shared by Btnreport_Click, DispHeader1 and Columnheading1. It is new on
		/// each request, so earlier reports are not carried over.
		/// </summary>
		StringBuilder strrpt = new StringBuilder();
		/// <summary>
		/// Width of the dashed rules: "-".PadLeft(80,'-') yields 80 dashes.
		/// </summary>
		int lineLength=80;
		Security ObjSec = new Security();

		#region Page events
		/// <summary>
		/// On first load, the dropdown is bound and its initially selected DO code is copied into
		/// the textbox, so both start in step.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			ErrorLabel1.Visible = false;
			if (!this.Page.IsPostBack)
			{
				try 
				{
					BindDDOCodes();
					txtdocode.Text = cboDrawingOfficer.SelectedItem.Value;
				}			
				catch (Exception ex) 
				{
					ErrorLabel1.ErrorText = ex.Message.ToString();
				}
			}

		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: The call to the WebForms UI Designer is contained in the InitializeComponent function. Do not modify it using the code editor
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{    
			this.dgItems.PageIndexChanged += new DataGridPageChangedEventHandler(dgItems_PageIndexChanged);

		}
		#endregion

		#region  User defined functions		
		
		/// <summary>
		/// Fill the DO Description list box with all the available DO Codes from the Master_Table
		/// </summary>
		private void BindDDOCodes()
		{
			// DOCode supplies the item value and DODesc the visible text. The reader is closed
			// once DataBind has copied the rows into items.
			SqlDataReader objSql=null;
			//get all  the Master DO codes
			objSql = counter.GetAllDOCodes(Session["TOCode"].ToString());
			cboDrawingOfficer.DataSource = objSql;
			cboDrawingOfficer.DataValueField = "DOCode";
			cboDrawingOfficer.DataTextField = "DODesc";			
			cboDrawingOfficer.DataBind();
			objSql.Close();
		}


		/// <summary>
		/// to Synchronize DO Description dropdown box with Doc code entered. 
		/// </summary>
		private void SyncDOCodeAndDOCombo()
		{
			// An empty textbox takes its value from the dropdown and stores it in
			// Session["gDOCode"]. Otherwise, the upper-cased text is looked up among the dropdown
			// values. A code that is not found shows "is not valid", clears the selection with
			// index -1 and empties the textbox. The text ends up upper-cased in every case.
			lblMessage.Text = "";
			if (txtdocode.Text =="" || txtdocode.Text == null)
			{
				//Get the Selected Code and update in to DoCode  textbox
				txtdocode.Text = cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"] = txtdocode.Text;

			}
			else
			{
				ListItem item1 = cboDrawingOfficer.Items.FindByValue(txtdocode.Text.ToUpper ());
				int index = cboDrawingOfficer.Items.IndexOf(item1);
				if(index >=0)
				{
					cboDrawingOfficer.SelectedIndex = index;
				}
				else
				{
					lblMessage.Text = txtdocode.Text + " is not valid.";
					cboDrawingOfficer.SelectedIndex = -1;
					txtdocode.Text = "";
				}
			}
			txtdocode.Text = txtdocode.Text.ToUpper();
		}
		#endregion

		#region  Control events
		/// <summary>
		/// Rejects the input when the security check on the DO and DP codes returns false.
		/// Otherwise, it reads one budget row for the current date and fills the labels from it.
		/// </summary>
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			SqlDataReader objSql=null;
			if (ObjSec.PreventSqlInjection(txtdocode.Text + txtdpcode.Text) == false)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}
			
			try 
			{
				// GetQuarter counts from April, so the current month gives quarter 1 to 4
				// (April–June is 1, January–March is 4).
				int monthno=DateTime.Now.Month;
				int quarter = GetQuarter(monthno);
				string  currquarter;
				if (quarter ==1)	
					currquarter ="First";
				else if (quarter ==2) 
					currquarter ="Second";
				else if (quarter ==3)
					currquarter ="Third";
				else
					currquarter ="Fourth";

				Double dbperamount=0;
				objSql = counter.GetBudgetDetails(txtdocode.Text,txtdpcode.Text,DateTime.Now,Session["TOCode"].ToString());
				if (objSql.Read())
				{
					if (quarter == 1)
						Convert.ToDouble(objSql.GetValue(8));
					else if (quarter == 2)
						Convert.ToDouble(objSql.GetValue(9));
					else if (quarter == 3)
						Convert.ToDouble(objSql.GetValue(10));
					else if (quarter == 4)
						Convert.ToDouble(objSql.GetValue(11));
					
					// Columns 2 to 5 are the four quarterly allotments, added up to the current
					// quarter. For example, with 100, 200, 300 and 400 in quarter 2, dbperamount
					// is 300.
					if  (quarter == 1)
						dbperamount=Convert.ToDouble(objSql.GetValue(2));
					if  (quarter == 2)
					{
						dbperamount=Convert.ToDouble(objSql.GetValue(2));
						dbperamount+=Convert.ToDouble(objSql.GetValue(3));
					}
					if  (quarter == 3)
					{
						dbperamount=Convert.ToDouble(objSql.GetValue(2));
						dbperamount+=Convert.ToDouble(objSql.GetValue(3));
						dbperamount+=Convert.ToDouble(objSql.GetValue(4));
					}
					if  (quarter == 4)
					{
						dbperamount=Convert.ToDouble(objSql.GetValue(2));
						dbperamount+=Convert.ToDouble(objSql.GetValue(3));
						dbperamount+=Convert.ToDouble(objSql.GetValue(4));
						dbperamount+=Convert.ToDouble(objSql.GetValue(5));
					}

					// The bill sum is subtracted below from either the cumulative allotment or the
					// REV/FMA figure.
					long longbillsum = counter.GetBillSum(txtdpcode.Text,txtdocode.Text,Session["TOCode"].ToString());
					//3.Assigning the quarterwise Label Text
					lblMessage.Text = "Current Quarter       -> " + currquarter;
					// Shows each quarterly allotment and column 1 as the total after "=".
					lblMessage1.Text = "Quarterwise Allotment -> " + Convert.ToDouble(objSql.GetValue(2)).ToString() + " + " + 
						Convert.ToDouble(objSql.GetValue(3)).ToString()+ " + " +
						Convert.ToDouble(objSql.GetValue(4)).ToString()+ " + " +
						Convert.ToDouble(objSql.GetValue(5)).ToString()+ " = " + Convert.ToDouble(objSql.GetValue(1)).ToString() ;
					// Column 7 (REV/FMA) is treated as 0 when it is null.
					lblMessage3.Text = "REV/FMA =" + Convert.ToDouble(objSql.IsDBNull(7) ? (Object) 0 : objSql.GetValue(7)).ToString() ;

					// When REV/FMA is 0 or less, the balance is the cumulative allotment minus the
					// bill sum; for example, 300 - 120 = 180. Otherwise, REV/FMA replaces the
					// allotment in that sum.
					if (Convert.ToDouble(objSql.IsDBNull(7) ? (Object) 0 : objSql.GetValue(7))<=0)
					{
						lblmessage2.Text = "Available Balance     -> " +  dbperamount.ToString() + " - " +
							longbillsum.ToString() + " = " + (dbperamount - longbillsum).ToString();
					}
					else
					{
						lblmessage2.Text = "Available Balance     -> " + 
							Convert.ToDouble(objSql.IsDBNull(7) ? (Object) 0 : objSql.GetValue(7)).ToString() + " - " +
							longbillsum.ToString() + " = " + (Convert.ToDouble(objSql.IsDBNull(7) ? (Object) 0 : objSql.GetValue(7)) - longbillsum).ToString();		
					}
					
					//4.Bind Grid control
					Bind2DataGrid();
				}
				else
				{
					// A missing budget row is reported through a browser alert rather than the
					// error label.
					ErrorAlert("No budget allotment done for the given DOCode/Dpcode");
				}
			}
			catch (Exception ex)
			{
				// Errors are wrapped and rethrown, so they leave the page instead of appearing in
				// ErrorLabel1. The finally block still closes the reader.
				throw new Exception(ex.Message , ex);
			}
			finally
			{
				if (objSql != null)
					objSql.Close();
			}
		}
		
		/// <summary>
		/// Rebinds from the business layer on every call, so the grid's CurrentPageIndex is applied
		/// to fresh data.
		/// </summary>
		private void Bind2DataGrid()
		{
			dgItems.DataSource = counter.PassedBillDetailsGet(txtdocode.Text,txtdpcode.Text);
			dgItems.DataBind();
		}
		
		/// <summary>
		/// Maps months to quarters of a year that starts in April. Any value outside 1 to 12
		/// returns 0.
		/// </summary>
		private int GetQuarter(int billmonth)
		{
			int quarter = 0;
			int varmonth = billmonth;
			switch (varmonth) 
			{
				case 1:
				case 2:
				case 3:
					quarter = 4;
					break;
				case 4:
				case 5:
				case 6:
					quarter = 1;
					break;
				case 7:
				case 8:
				case 9:
					quarter = 2;
					break;
				case 10:
				case 11:
				case 12:
					quarter = 3;
					break;
			}
			return quarter;
		}

		/// <summary>
		/// Clears the inputs and messages, makes the DO code editable again, and hides the report
		/// panel.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClearForm();
			lblMessage.Text = "";
			lblMessage1.Text = "";
			txtdocode.Enabled = true;
			txtReportText.Text ="";
			divreport.Visible  = false;
		}
		private void ClearForm()
		{
			txtdocode.Text = null;		
			txtdpcode.Text = null;
			lblMessage.Text = "";
			lblMessage1.Text = "";
			lblmessage2.Text = "";
		}
		private void cboBillNature_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// In edit mode, sets the width of the first control in certain cells. This assumes each of
		/// those controls is a TextBox.
		/// </summary>
		private void dgItems_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

			if (e.Item.ItemType == ListItemType.EditItem) 
			{
				((TextBox)e.Item.Cells[3].Controls[0]).Width  = Unit.Pixel(30);
				((TextBox)e.Item.Cells[4].Controls[0]).Width  = Unit.Pixel(50);
				((TextBox)e.Item.Cells[5].Controls[0]).Width  = Unit.Pixel(30);
				((TextBox)e.Item.Cells[6].Controls[0]).Width  = Unit.Pixel(20);
				((TextBox)e.Item.Cells[8].Controls[0]).Width  = Unit.Pixel(50);
				((TextBox)e.Item.Cells[9].Controls[0]).Width  = Unit.Pixel(80);
				((TextBox)e.Item.Cells[10].Controls[0]).Width  = Unit.Pixel(80);
				((TextBox)e.Item.Cells[11].Controls[0]).Width  = Unit.Pixel(50);
				
			}
			
		}
		/// <summary>
		/// The raw text is saved in Session["gDOCode"] before SyncDOCodeAndDOCombo, which may
		/// upper-case or clear the textbox.
		/// </summary>
		protected void txtdocode_TextChanged(object sender, System.EventArgs e)
		{
			//Trap the text changed event in the Doc code textbox control and synchronized the combo box accordingly
			lblMessage.Text ="";
			lblMessage1.Text ="";
			Session["gDOCode"] = txtdocode.Text;
			txtdpcode.Text = txtdpcode.Text.ToUpper();
			SyncDOCodeAndDOCombo();
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// Single quotes become double quotes so that the message cannot close the JavaScript
		/// string literal. The script is registered under the key "change", so only one such alert
		/// is added per request.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage = errMessage.Replace("'","\"");
			StringBuilder script = new StringBuilder();

			script.Append("<script language='JavaScript'>\n");
			script.Append("alert('");
			script.Append(errMessage);
			script.Append("');");
			script.Append("\n </script>");

			ClientScript.RegisterStartupScript(this.GetType(),"change",script.ToString());
		}

		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtdocode.Text = "";
			SyncDOCodeAndDOCombo();
		}

		/// <summary>
		/// The DP code is upper-cased before lookup. The true or false result of CheckDPCode is not
		/// used here.
		/// </summary>
		protected void txtdpcode_TextChanged(object sender, System.EventArgs e)
		{
			txtdpcode.Text = txtdpcode.Text.ToUpper();
			CheckDPCode();
		}
		/// <summary>
		/// Returns true only when the business layer finds a non-empty description for the DP code.
		/// A missing description puts a message in lblMessage, sets the focus back on the field and
		/// returns false, and so does an exception, which is shown in ErrorLabel1.
		/// </summary>
		private bool CheckDPCode()
		{
			try 
			{
				string gDesc=null;
				string _dpcode = txtdpcode.Text;
				gDesc = counter.GetDPCode(_dpcode);
				if  (gDesc == null || gDesc == "")
				{
					lblMessage.Text = "[DP Code :" + txtdpcode.Text +"] - Description is not available in BudSub Table" ;
					SetFocus(txtdpcode.ClientID);
					return false;

				}
				else if (gDesc != null)
				{
					lblMessage.Text = "";
					return true;
				}
			}
			catch (Exception ex) 
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText =ex.Message;
			}
			return false;
		}

		/// <summary>
		/// The Edit command copies the row's DO and DP codes from its dlblDocode and dlblDPCode
		/// labels into the textboxes, then updates the dropdown to match.
		/// </summary>
		private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try 
			{
				if (e.CommandName == "Edit") 
				{
					lblMessage.Text ="";
					lblMessage1.Text ="";
						
					txtdocode.Text = ((Label)e.Item.FindControl("dlblDocode")).Text;
					txtdpcode.Text = ((Label)e.Item.FindControl("dlblDPCode")).Text;
					SyncDOCodeAndDOCombo();
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText =ex.Message;
			}
		}
		protected void dgItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}
		#endregion

		/// <summary>
		/// Clearing the textbox makes SyncDOCodeAndDOCombo take the newly selected dropdown value.
		/// </summary>
		protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtdocode.Text = "";
			SyncDOCodeAndDOCombo();

		}

		private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dgItems.CurrentPageIndex = e.NewPageIndex;
			Bind2DataGrid();
		}

		/// <summary>
		/// Runs the same input check as the search. The DO code also becomes part of a file name,
		/// so any character that is not allowed in a file name is rejected too.
		/// </summary>
		protected void Btnreport_Click(object sender, System.EventArgs e)
		{
			if (ObjSec.PreventSqlInjection(txtdocode.Text + txtdpcode.Text) == false)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			if (("BudgetBal" + txtdocode.Text + ".txt").IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			dgItems.Visible = false;
			divreport.Visible = true;
			long ltotal = 0;
			// The report is built only when the DO code is exactly 5 characters and the DP code
			// exactly 15; otherwise, an alert is shown.
			if(txtdocode.Text.Length==5 && txtdpcode.Text.Length==15)
			{
				counter = new CounterBZ();
				SqlDataReader objsql = counter.BudgetBillDetailsGet(txtdocode.Text.ToUpper(),txtdpcode.Text.ToUpper(),Session["TOCode"].ToString());

				if (objsql.HasRows)
				{
					int y =0;
					int slno=1;
					DispHeader1();	
					Columnheading1();
					y=5;
					while (objsql.Read())
					{
						// Each row holds the serial number (7 wide, left-aligned), the token (20),
						// the amount (12, right-aligned), 2 spaces, the date (15) and the
						// description (20).
						strrpt.Append(string.Format("\r\n\t{0,-7}{1,-20}{2,12}{3,2}{4,-15}{5,-20}","" + slno +    "",   objsql["tokenno"].ToString() ,   objsql["Billamount"].ToString(),  "",       objsql["Billprdate"].ToString() ,objsql["descr"].ToString()));
						slno +=1;
						// An empty amount counts as 0. Non-numeric text throws, since
						// Convert.ToInt64 is used.
						ltotal +=objsql["billamount"].ToString().Length==0 ?0 :  Convert.ToInt64(objsql["billamount"].ToString());
						if (y >65)
						{
							// Character 12 is a form feed, which starts a new printed page before
							// the column headings are written again.
							strrpt.Append(Convert.ToChar(12));
							Columnheading1();
							y = 3;
						}
					}
					strrpt.Append("\r\n\t" + "-".PadLeft(lineLength,'-'));	
					// The total takes the same 7 + 20 + 12 positions as the data rows, so it lines
					// up under the amount column.
					strrpt.Append(string.Format("\r\n\t{0,-7}{1,-20}{2,12}","","",ltotal.ToString()));
					strrpt.Append("\r\n\t" + "-".PadLeft(lineLength,'-'));	
				}
				// The file is written even when no rows came back; in that case it is empty.
				objsql.Close();
				// The path is built from "../TextReports/BudgetBal", the DO code and ".txt". Any
				// existing file is deleted before being recreated.
				string gFilePath = Server.MapPath("../TextReports/BudgetBal") + txtdocode.Text + ".txt";
				txtReportText.Text = strrpt.ToString();
				Label2.Text ="BudgetBal" + txtdocode.Text + ".txt Report is Downloaded in TextReports Folder";
				if (File.Exists(gFilePath))
				{
					File.Delete(gFilePath);
				}
				System.IO.StreamWriter objWrtExp = System.IO.File.CreateText(gFilePath);
				objWrtExp.Write(strrpt.ToString());
				objWrtExp.Close();
			}
			else
			{
				ErrorAlert("Please enter Docode & Dpcode");
			}
		}
		/// <summary>
		/// Writes a dashed rule, the column titles and another dashed rule, using the same widths
		/// as the data rows except for a 20-wide date title.
		/// </summary>
		private void  Columnheading1()
		{
			strrpt.Append("\r\n\t" + "-".PadLeft(lineLength,'-'));	
			strrpt.Append(string.Format("\r\n\t{0,-7}{1,-20}{2,12}{3,2}{4,-20}{5,-20}","Sl.No",  "TokenNo",  "BillAmount ", "", "BillPresenteddate"," Status "));	
			strrpt.Append("\r\n\t" + "-".PadLeft(lineLength,'-'));	
		}
		/// <summary>
		/// Raises pgno and writes the title line, with the DO code and page number right-aligned in
		/// fixed widths, followed by the DP code line.
		/// </summary>
		private void DispHeader1()
		{
			pgno++;
			strrpt.Append(string.Format("{0,50}{1,5}{2,15}","Budget Balance Report for the Docode -" , txtdocode.Text , "Page No. :" +  pgno ));
			strrpt.Append(string.Format("\r\n{0,40}{1,15}","Dpcode " , txtdpcode.Text));	
		}
	}
}
