/*
 * Looks up a cheque by number within Session["TOCode"], shows the name it was made out to, and
 * saves a new name for it. ibtnchqGo_Click fills the old-name box from ChequeBZ, and
 * btnupdate_Click writes only when the cheque number, old name and new name boxes are all filled,
 * so a lookup normally comes first; btnclear_Click empties all three boxes.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using System.Text;

namespace bravoDor.WebUI.Cheque
{
	/// <summary>
	/// Summary description for Chequenamealter.
	/// </summary>
	public class Chequenamealter : System.Web.UI.Page
	{
		ChequeBZ cheque=new ChequeBZ();
		Security sec=new Security();
		/// <summary>
		/// Set from the lookup's tokenno column; as a page field it lasts only for the request that
		/// set it.
		/// </summary>
		private long token;
		protected System.Web.UI.HtmlControls.HtmlForm chequenamealter;
		protected bravoDor.WebUI.UserControls.ChequeMenus ChequeMenus1;
		protected System.Web.UI.WebControls.Label frmtitle;
		protected System.Web.UI.WebControls.Label lblCheque;
		protected System.Web.UI.WebControls.TextBox txtChequeNo;
		protected System.Web.UI.WebControls.ImageButton ibtnchqGo;
		protected System.Web.UI.WebControls.Label lblchequename;
		protected System.Web.UI.WebControls.TextBox txtOChequename;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtNChequename;
		protected System.Web.UI.WebControls.Button btnupdate;
		protected System.Web.UI.WebControls.Button btnclear;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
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

		}
		#endregion

		protected void ibtnchqGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// All three boxes are checked as one joined string before any lookup.
			if(!sec.PreventSqlInjection(txtChequeNo.Text+txtNChequename.Text+txtOChequename.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText ="Enter valid Input";
				return;
			}
			try
			{
				if(txtChequeNo.Text!="")
				{
					// The using statement covers the whole if/else, so the reader is disposed
					// after the fields are read or the alert is registered.
					using(SqlDataReader dr=cheque.ChqueNoExists(txtChequeNo.Text,Session["TOCode"].ToString()))
					if(dr.Read())
					{
						token=Convert.ToInt64 (dr["tokenno"].ToString());
						txtOChequename.Text = dr["towhom"].ToString();
					}
					else
					{
						ErrorAlert("Verify the Cheque number");
					}
				}
			}
			catch(Exception ex)
			{
				// Lookup errors go HTML-encoded to lblMessage, not to ErrorLabel1.
				lblMessage.Text = HttpUtility.HtmlEncode(ex.Message);
			}
		}

		protected void btnupdate_Click(object sender, System.EventArgs e)
		{
			if(!sec.PreventSqlInjection(txtChequeNo.Text+txtNChequename.Text+txtOChequename.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText ="Enter valid Input";
				return;
			}
			// The cheque number is trimmed before the update but the new name is passed as typed.
			if(txtNChequename.Text!="" && txtChequeNo.Text!="" && txtOChequename.Text!="")
			{
				int stat=cheque.UpdateChqname(txtChequeNo.Text.Trim(),txtNChequename.Text,Session["TOCode"].ToString());
				// Any non-negative status counts as success; a negative one shows no message at
				// all.
				if(stat >=0)
				{
					ErrorAlert("Name has been updated");
				}
			}
		}

		private void ErrorAlert(string errMessage)
		{
			// Alerts share the key "change", so only one alert is sent per response.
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

		protected void btnclear_Click(object sender, System.EventArgs e)
		{
			txtChequeNo.Text="";
			txtOChequename.Text="";
			txtNChequename.Text="";
		}
	}
}
