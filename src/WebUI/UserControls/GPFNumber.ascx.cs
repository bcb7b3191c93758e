/*
 * Collects a GPF number and suffix for a host page and keeps the latest values in Session["GpfNo"]
 * and Session["GpfSuffix"] on every request. The suffix list is loaded from CommonBZ on the first
 * request. When the number text changes, the control looks the number up with the selected suffix.
 * It then writes the result into the host page's name, date and loan-nature controls, which it
 * finds by ID. Host code sets the values through GpfNo and GpfSuffix, and the suffix is also kept
 * in ViewState so that a later bind reselects it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	///		Summary description for GPFNumber.
	/// </summary>
	public class GPFNumber : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblGpfNumber;
		protected System.Web.UI.WebControls.TextBox txtGPFNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvGPFNumber;
		protected System.Web.UI.WebControls.RangeValidator rvGPFNumber;
	
		protected System.Web.UI.WebControls.Label lblGpfSuffix;
		protected System.Web.UI.WebControls.DropDownList cboGpfSuffix;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		CommonBZ common = new CommonBZ();
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!this.Page.IsPostBack)
			{
				BindGpfSuffix(cboGpfSuffix,"--Select--");
			}
			// This also runs on postbacks, so the session copy follows the posted text and the
			// suffix's display text, not its value.
			Session["GpfNo"] = txtGPFNo.Text;
			Session["GpfSuffix"] = cboGpfSuffix.SelectedItem.Text;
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
	
		#endregion
		/// <summary>
		/// Reads and writes the text box directly, with no trimming or checking.
		/// </summary>
		public string GpfNo
		{
			set
			{
				this.txtGPFNo.Text = value;
			}
			get
			{
				return this.txtGPFNo.Text;
			}
		}
		public string GpfSuffix
		{
			set
			{
				if(cboGpfSuffix.Items.Count < 0)
				{
					BindGpfSuffix(cboGpfSuffix,"--Select--");
				}

				if(cboGpfSuffix.Items.Count < 0)
				{
					return;
				}
						
				// If this setter runs before the list is bound, or the value is unknown,
				// FindByValue returns null and IndexOf gives -1, so nothing is matched here.
				ListItem item = cboGpfSuffix.Items.FindByValue(value);
			
				this.cboGpfSuffix.SelectedIndex = cboGpfSuffix.Items.IndexOf(item);
				// Kept in ViewState so that BindGpfSuffix can reselect the value after it binds
				// the list, even if the list was empty when this setter ran.
				ViewState["gpfsuffix"] =value;

			}
			get
			{
				
				// Returns the item's value, so the placeholder yields "-1" and a bound suffix
				// yields its gpfsuffix column.
				return this.cboGpfSuffix.SelectedItem.Value;
			}

	
		}

		/// <summary>
		/// Enables or disables the number box, the suffix list and the required-number validator
		/// together; the getter reports only the text box's state.
		/// </summary>
		public bool EnableCombo
		{
			set{

				cboGpfSuffix.Enabled = value;
				this.txtGPFNo.Enabled = value;
				rfvGPFNumber.Enabled = value;

			}
			get{

				return this.txtGPFNo.Enabled;
			}
		}

		public void BindGpfSuffix(DropDownList ddlList,string StartingText)
		{
		
			ListItem Item = new ListItem("--Select--","");

			// Values come from the gpfsuffix column and display text from the Desc column of
			// whatever GetGpfSuffix returns.
			cboGpfSuffix.DataSource = common.GetGpfSuffix();
			cboGpfSuffix.DataValueField ="gpfsuffix";
			cboGpfSuffix.DataTextField  = "Desc";
			cboGpfSuffix.DataBind();
			
			
			// Insert with a string makes the placeholder's text and value both StartingText; the
			// value is then overwritten with "-1" so it cannot match a real suffix.
			ddlList.Items.Insert(0,StartingText);
			ddlList.Items[0].Selected =true;
			ddlList.SelectedItem.Value="-1";

			// Reselects a suffix stored earlier by the GpfSuffix setter and refreshes the session
			// copies, because Page_Load's own copy would otherwise reflect the placeholder.
			if(ViewState["gpfsuffix"] != null)
			{
				ListItem item = cboGpfSuffix.Items.FindByValue(ViewState["gpfsuffix"].ToString());
				cboGpfSuffix.SelectedIndex = cboGpfSuffix.Items.IndexOf(item);
				Session["GpfNo"] = txtGPFNo.Text;
				Session["GpfSuffix"] =cboGpfSuffix.SelectedItem.Text ;
			}


		}
	
		protected void txtGPFNo_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				DataTable dt = new DataTable();
				SqlDataReader sqldr = null;
				// The lookup uses both the typed number and the suffix selected at this moment, so
				// it returns the placeholder's "-1" if none is chosen.
				sqldr = common.GpfNumDetail(txtGPFNo.Text,cboGpfSuffix.SelectedValue.ToString());
				dt.Load(sqldr);
				if (dt.Rows.Count > 0)
				{

				
					string gts;
				
					// The first row decides the suffix, which may replace the user's choice.
					gts = dt.Rows[0]["gpfsuffix"].ToString();
					ListItem item = cboGpfSuffix.Items.FindByValue(gts);
					cboGpfSuffix.SelectedIndex = cboGpfSuffix.Items.IndexOf(item);
					// The host page's controls are found by ID through Page.FindControl, so the
					// host must hold controls named txtName, txtDOR, txtDOB and cboPFloanNature.
					TextBox empname = (TextBox)this.Page.FindControl("txtName");
					empname.Text = dt.Rows[0]["empName"].ToString();
					TextBox dor = (TextBox)this.Page.FindControl("txtDOR");
					// Dates are written day first; for example, a dor of 5 March 1990 becomes
					// "05/03/1990".
					dor.Text = Convert.ToDateTime(dt.Rows[0]["dor"]).ToString("dd/MM/yyyy");
					TextBox DOB = (TextBox)this.Page.FindControl("txtDOB");
					DOB.Text = Convert.ToDateTime(dt.Rows[0]["dob"]).ToString("dd/MM/yyyy");
					DropDownList BillNature = (DropDownList)this.Page.FindControl("cboPFloanNature");
					string temp = dt.Rows[0]["billNature"].ToString();
					ListItem item1 =  BillNature.Items.FindByValue(temp);
					BillNature.SelectedIndex = BillNature.Items.IndexOf(item1);
				
				}
				else
				{
					// With no match, the name and both dates are cleared, while the loan-nature
					// list keeps its selection.
					TextBox empname = (TextBox)this.Page.FindControl("txtName");
					empname.Text = "";
					TextBox dor = (TextBox)this.Page.FindControl("txtDOR");
					dor.Text = "";
					TextBox dob = (TextBox)this.Page.FindControl("txtDOB");
					dob.Text = "";
				}
			}
			catch(Exception)
			{
			}
		}

	

	}
}
