/*
 * Keeps "Ind" records (code, description and two cheque values) for the office code held in
 * Session["TOCode"]. The grid lists them, and either a grid edit command or a search by code loads
 * one record into the form. Loading a record switches the submit button caption to "Update" and
 * locks the code box. That caption then decides whether submit inserts or updates, and it carries
 * across postbacks with the button's state. Clear resets the caption to "Save" and unlocks the
 * code box, returning the form to insert mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
namespace bravoDor.WebUI.Admin
{
	public class Indmas : System.Web.UI.Page
	{
		protected HtmlForm form1;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected Label lblFormTitle;
		protected Label lblcode;
		protected TextBox txtindcode;
		protected RequiredFieldValidator rfvcode;
		protected Label lblIndDesc;
		protected TextBox txtinddesc;
		protected RequiredFieldValidator rfvdesc;
		protected Label lblchq1;
		protected TextBox txtchq1;
		protected Label lblchq2;
		protected TextBox txtchq2;
		protected Label lblins;
		protected Label lblerr;
		protected Button btnsubmit;
		protected Button btnSearch;
		protected Button btndel;
		protected Button btnclear;
		protected DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		/// <summary>
		/// obj performs the writes (insert, update and delete), and objad performs the reads that
		/// fill the grid and the form.
		/// </summary>
		AMPaymentModuleBZ obj=new AMPaymentModuleBZ();
		AdminBZ objad=new AdminBZ();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The grid is bound only on the first request; on later requests each handler rebinds
			// after it changes data or paging.
			if (!IsPostBack)
			{
				try
				{
					gridload();
				}
				catch(Exception ex)
				{
					lblerr.Text=ex.Message.ToString();
				}
			}

		}

		public void gridload()
		{
			// If the session has no "TOCode", ToString throws here, and the calling handler's
			// catch reports the message.
			dgItems.DataSource=objad.Getindmas(Session["TOCode"].ToString());
			dgItems.DataBind();
		}

		protected void btnsubmit_Click(object sender, System.EventArgs e)
		{
			try
			{
				string Mode;
				// The caption is the mode flag. "Save" (the value Clear sets) gives "I"; "Update"
				// (the value getIndmascode sets) gives "U". ToUpper makes the comparison ignore
				// case.
				if (btnsubmit.Text.ToUpper()=="SAVE")
				{
					Mode="I";
				}
				else
				{
					Mode="U";
				}
				int x;
				x=obj.insertindmas(txtindcode.Text,txtinddesc.Text,txtchq1.Text,txtchq2.Text,Session["TOCode"].ToString(),Mode);
				// Only a result of 1 counts as success; any other value is reported as a duplicate
				// code.
				if (x==1)
				{
					lblins.Text="Ind Details saved";
					gridload();
				}
				else
				{
					lblerr.Text="Ind Code Already Exist";
					return;
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.ErrorText=ex.Message.ToString();
			}
		}



		protected void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				if (e.CommandName.ToLower()=="edit")
				{
					// The code comes from the row's label and is then reloaded from the data
					// source, so the form shows stored values rather than the grid's text.
					txtindcode.Text =((Label)e.Item.FindControl("dgrdlblCode")).Text;
					getIndmascode(txtindcode.Text);
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.ErrorText=ex.Message.ToString();
			}
		}


		public void getIndmascode(string code)
		{
			DataSet ds=new DataSet();
			ds=objad.Getindmascode(code,Session["TOCode"].ToString());
			// An empty first table means there is no match; the form fields and the mode are left
			// as they were.
			if (ds.Tables[0].Rows.Count==0)
			{
				lblerr.Text="Indcode is not found";
				return;
			}

			txtindcode.Text=ds.Tables[0].Rows[0]["Indcode"].ToString(); 
			txtinddesc.Text=ds.Tables[0].Rows[0]["Indname"].ToString();
			txtchq1.Text =ds.Tables[0].Rows[0]["cheque1"].ToString();
			txtchq2.Text =ds.Tables[0].Rows[0]["cheque2"].ToString();
			btnsubmit.Text="Update";
			// Locking the code keeps the record key fixed while updating; Clear unlocks it.
			txtindcode.Enabled =false;

		
		}

		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Trim makes a code made only of spaces count as empty.
				if (txtindcode.Text.Trim()=="")
				{
					lblerr.Text="Enter Ind Code";
					return;
				}
				getIndmascode(txtindcode.Text);
			}
			catch(Exception ex)
			{
				ErrorLabel1.ErrorText=ex.Message.ToString();
			}
		}

		protected void btnclear_Click(object sender, System.EventArgs e)
		{
			txtindcode.Text="";
			txtinddesc.Text="";
			txtchq1.Text ="";
			txtchq2.Text ="";
			btnsubmit.Text="Save";
			txtindcode.Enabled =true;
			lblerr.Text="";
			lblins.Text="";
			gridload();
		
		}

		protected void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			try
			{
				// The page index must be set before rebinding so that the grid shows the requested
				// page.
				dgItems.CurrentPageIndex=e.NewPageIndex;
				gridload();
			}
			catch(Exception ex)
			{
				ErrorLabel1.ErrorText=ex.Message.ToString();
			}
		
		}

		protected void btndel_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Deletes whatever code is currently in the text box; 1 means it was removed.
                int p = obj.Delindmas(txtindcode.Text, Session["TOCode"].ToString());
				if (p==1)
				{
					lblins.Text=txtindcode.Text+" Deleted";
					gridload();
				}
				else
				{
					lblerr.Text=txtindcode.Text+" not avaliable";
				}

			}
			catch(Exception ex)
			{
				ErrorLabel1.ErrorText=ex.Message.ToString();
			}
		}
	}
}
