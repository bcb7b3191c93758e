/*
 * Shows the records returned by doMas.GetDoMasDesc() in a DataGrid and lets a user edit one row in
 * place, cancel, save or change page. The grid is bound from the business object only on first
 * load. On postback, view state restores it, and each handler changes EditItemIndex or
 * CurrentPageIndex and then rebinds so the change shows. Saving reads the edited text boxes and
 * reports the outcome in lblMessage.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Masters
{
	public class DOMaster : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected System.Web.UI.WebControls.DataGrid dgDOMaster;
        protected System.Web.UI.WebControls.Label lblMessage;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		DoMasBZ doMas=new DoMasBZ();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible=false;
			// Postbacks skip this bind so the handlers can work on the rows restored from view
			// state.
			if (!Page.IsPostBack)
			{
				try
				{
					BindDataGrid();
				}
				catch(Exception ex)
				{
					ErrorLabel1.Visible=true;
					ErrorLabel1.ErrorText=ex.Message.ToString();
				}
			}
		}
		private void BindDataGrid()
		{
			dgDOMaster.DataSource=doMas.GetDoMasDesc();
			dgDOMaster.DataBind();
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
			this.dgDOMaster.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDOMaster_ItemCommand);
			this.dgDOMaster.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgDOMaster_PageIndexChanged);
			this.dgDOMaster.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDOMaster_CancelCommand);
			this.dgDOMaster.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDOMaster_EditCommand);
			this.dgDOMaster.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDOMaster_UpdateCommand);

		}
		#endregion

		private void dgDOMaster_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			dgDOMaster.EditItemIndex=-1;
			// Setting -1 means no row is in edit mode, so the rebind draws every row read-only
			// again.
			BindDataGrid();
		}

		private void dgDOMaster_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			dgDOMaster.EditItemIndex = e.Item.ItemIndex;
			BindDataGrid();
		}

		private void dgDOMaster_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		
		}

		private void dgDOMaster_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Values are read by cell position, so columns 1 to 7 must keep this order and show a
			// TextBox first in edit mode, or the cast throws.
			string DOCode =((TextBox)e.Item.Cells[1].Controls[0]).Text; 
			string DODesc =((TextBox)e.Item.Cells[2].Controls[0]).Text; 
			string Addr1 =((TextBox)e.Item.Cells[3].Controls[0]).Text; 
			string Addr2 =((TextBox)e.Item.Cells[4].Controls[0]).Text; 
			string Addr3 =((TextBox)e.Item.Cells[5].Controls[0]).Text; 
			string Tel =((TextBox)e.Item.Cells[6].Controls[0]).Text; 
			string Fax =((TextBox)e.Item.Cells[7].Controls[0]).Text; 
			if (doMas.DoMasUpd(DOCode,DODesc,Addr1,Addr2,Addr3,Tel,Fax))
				lblMessage.Text="DOCode :"+DOCode+" updated successfully.";
			else
				lblMessage.Text="DOCode :"+DOCode+" updation failed.";

			dgDOMaster.EditItemIndex=-1;
			BindDataGrid();
		}

		private void dgDOMaster_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgDOMaster.EditItemIndex = -1;
			// Edit mode is cleared first so the edit row index does not carry over to a different
			// row on the new page.
			dgDOMaster.CurrentPageIndex = e.NewPageIndex;
			BindDataGrid();

		}
	}
}
