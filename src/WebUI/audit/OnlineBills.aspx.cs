/*
 * Lists the online bills for the current user's level in a paged DataGrid and hands a chosen bill
 * on to the audit page. On first load, BindDataGrid fetches the table from CounterBZ using the
 * session's userTypeid, and page changes rebind it. Every data row's details link gets a browser
 * confirm. A "BillProcess" command stores that row's token number and the bill-update mode in
 * session, then redirects to AuditDefault.aspx.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.audit
{
	public class OnlineBills : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmOnlinebills;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected System.Web.UI.WebControls.DataGrid dgrdBillStatuslist;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		CounterBZ counter = new CounterBZ();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The label is hidden at the start of every request so that it shows only when this
			// request fails.
			this.ErrorLabel1.Visible =false;
			try
			{
				// The grid is bound only on first load, and postbacks rely on view state; the
				// paging handler rebinds explicitly.
				if (!Page.IsPostBack)
				{
					BindDataGrid();
				}
				
			}
			catch (Exception ex)
			{
				ErrorLabel1.ErrorText =ex.Message;
				ErrorLabel1.Visible =true;
			}
		}

		#region Web Form Designer generated code		
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}		
		private void InitializeComponent()
		{    
			this.dgrdBillStatuslist.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdBillStatuslist_ItemCommand);
			this.dgrdBillStatuslist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdBillStatuslist_PageIndexChanged);
			this.dgrdBillStatuslist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdBillStatuslist_ItemDataBound);
		}
		#endregion

		private void dgrdBillStatuslist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try
			{
				// The session values are written before the redirect because the audit page reads
				// them from session rather than from the URL.
				if (e.CommandName == "BillProcess")
				{
					string strTokenno="";
					strTokenno = ((Label)e.Item.FindControl("dgTokenno")).Text;
					Session["Tokenno"] = strTokenno;
					Session["onlinebillflag"]="f";
					Session["appmode"]=AppGlobal.APP_MODE.BILL_UPDATE;
					Response.Redirect("../Audit/AuditDefault.aspx");
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.ErrorText =ex.Message;
				ErrorLabel1.Visible =true;
			}
		}

		private void dgrdBillStatuslist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before rebinding, or the grid would redraw the old page.
			dgrdBillStatuslist.CurrentPageIndex = e.NewPageIndex;
			BindDataGrid();
		}
		private void BindDataGrid()
		{
			DataTable dtBilllist;
			int UserLevel = 0;
			// A missing userTypeid converts to 0, so the level sent becomes "0".
			UserLevel = Convert.ToInt32(Session["userTypeid"]);
			try
			{
				dtBilllist = counter.GetOnlineBills(UserLevel.ToString());
				dgrdBillStatuslist.DataSource = dtBilllist;
				dgrdBillStatuslist.DataBind();
			}
			catch(Exception ex)
			{
				// Only the message is kept; Page_Load's catch then shows it in the error label.
				throw new ApplicationException(ex.Message);
			}
		}

		private void dgrdBillStatuslist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Header, footer and pager rows have no lnkDetails link, so only data rows get the
				// confirm.
				if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
				{
					((LinkButton)e.Item.FindControl("lnkDetails")).Attributes.Add("onclick", "return confirm('Do you want to process the Bill');");	
				}	
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
	}
}
