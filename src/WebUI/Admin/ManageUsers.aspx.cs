/*
 * Lists the users-available entries for the session's "TOCode" in a grid and lets an admin pick a
 * user id, search for it and remove it. A grid Edit or Delete command only copies the row's user
 * id into the text box. Removal happens when the Remove button is clicked. Search, remove, clear
 * and paging each rebind the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Admin
{
	public class ManageUsers : System.Web.UI.Page
	{

	private string id;

	protected HtmlForm form1;
	protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
	protected Label lblUserId;
	protected TextBox txtuser;
	protected Button btnClr;
	protected Button btnSearch;
	protected Button btnRemove;
	protected Label lblMessage;
	protected Label lblMessage1;
	protected DataGrid dgItems;
	protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
	protected bravoDor.WebUI.UserControls.Footer Footer1;
	
	AdminBZ admin = new AdminBZ();

	protected void Page_Load(object sender, System.EventArgs e)
	{
		if(!IsPostBack)
		{
			try
			{
				Bind2DataGrid();
			}
			catch(Exception ex)
			{
				ErrorLabel1.ErrorText=ex.Message.ToString();
			}
		}

		ErrorLabel1.Visible=false;
	}

	#region Web Form Designer generated code
	/// <summary>
	/// The grid's event handlers are attached here during Init, so they are in place before
	/// postback events are raised.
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
		this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
		this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
		this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);
		this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
	}
	#endregion
	
	

	private void Bind2DataGrid()
	{
        // Shows every entry for the session's office code, and is the list that remove, clear and
        // paging return to.
        dgItems.DataSource = admin.UsersAllFromUsersAvailable(Session["TOCode"].ToString());
		dgItems.DataBind();
	}
	
	
	private void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
	{
	}

	private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
	{
		// Despite the name, this command deletes nothing; it fills the text box so that btnRemove
		// can act on that user id.
		if (e.CommandName=="Delete")
		{
			string userid = ((Label)e.Item.Cells[0].FindControl("dglblUserId")).Text;
            string sesid = ((Label)e.Item.Cells[0].FindControl("dglblSessionId")).Text;
			txtuser.Text=userid.ToString();
		}
	
	}

	private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
	{
		try
		{
			txtuser.Text=((Label)e.Item.FindControl("dglblUserId")).Text;
		}
		catch (Exception)
		{
		}
	}

	private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
	{
		dgItems.CurrentPageIndex = e.NewPageIndex;
		Bind2DataGrid();
	}
	
	private void ShowAlert(string errMessage)
	{
		// Single quotes are swapped out so the message cannot end the JavaScript string literal
		// early.
		errMessage = errMessage.Replace("'","\"");
		System.Text.StringBuilder sb=new System.Text.StringBuilder();
		sb.Append("<script language='JavaScript'>\n");
		sb.Append("alert('");
		sb.Append(errMessage);
		sb.Append("');");
		sb.Append("\n </script>");
		// The fixed key "change" means only the first alert registered with it in a request is
		// emitted.
		ClientScript.RegisterStartupScript(this.GetType(),"change",sb.ToString());
	}
	protected void btnSearch_Click(object sender, System.EventArgs e)
	{
		string id = txtuser.Text.ToString();
		// The result replaces the grid's source and is looked up by user id alone, without the
		// office code.
		dgItems.DataSource = admin.UsersAvailableGet(id);
		dgItems.DataBind();
	}


	protected void btnRemove_Click(object sender, EventArgs e)
	{
		string id = txtuser.Text.ToString();

		// Success shows a browser alert, and failure shows the label message; the grid is rebound
		// in either case.
		if (admin.UsersAvailableDelete(id))
			ShowAlert("Deleted Successfully...");
		else
			lblMessage.Text="Deletion failed...";

		Bind2DataGrid();
	}

	protected void btnClr_Click(object sender, System.EventArgs e)
	{
		txtuser.Text = string.Empty;
		Bind2DataGrid();
	}
	}
}
