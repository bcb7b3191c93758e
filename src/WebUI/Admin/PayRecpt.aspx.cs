namespace bravoDor.WebUI.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for PayRecpt.
	/// </summary>
	public class PayRecpt : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsBListNGBZ objBlist;
		bravoDor.BusinessRules.ReceiptsBZ receipts = new bravoDor.BusinessRules.ReceiptsBZ();
		bravoDor.BusinessRules.CommonBZ common=new bravoDor.BusinessRules.CommonBZ();
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList DrpStocode;
		protected System.Web.UI.WebControls.Label Label1;
		protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
		protected System.Web.UI.WebControls.Label Label2;
		protected bravoDor.WebUI.UserControls.YearCombo YearCombo1;
		protected System.Web.UI.WebControls.Button btngenerate;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		/// <summary>
		/// Placed at index 0 after DataBind, because binding clears the items and would drop an
		/// entry added earlier.
		/// </summary>
		protected ListItem _item = new ListItem("All STOs", "9999");
		
		//******************************************************************************
		//  Method Name     :   Page_Load()
		//  Description     :   This method is invoked during Page load event.
		//******************************************************************************
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				try
				{
					BindSTOCode();
					// Must run after BindSTOCode, because it selects an item by value from the
					// bound list.
					GetControlMasStocode();
				}
				catch(Exception ex)
				{
					ShowAlert(ex.Message.ToString());
				}
			}	
		}
		private void ShowAlert(string errMessage)
		{
			// Single quotes become double quotes so the message cannot end the JavaScript string
			// literal early.
			errMessage = errMessage.Replace("'", "\"");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			// The key "change" allows only one such alert per request. A second registration with
			// this key is ignored.
			ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString()); 
		}
		//******************************************************************************
		//  Method Name     :   BindSTOCode()
		//  Description     :   This method is invoked to bind the sto code based on session details and store in the respective dropdownlist.
		//******************************************************************************
		
		private void BindSTOCode()
		{
			DrpStocode.DataSource =receipts.STOCodeGet();
			DrpStocode.DataTextField = "StoName";
			DrpStocode.DataValueField = "STOCode";
			DrpStocode.DataBind();
			DrpStocode.Items.Insert(0,_item);
		}
		//******************************************************************************
		//  Method Name     :   DrpStocode_SelectedIndexChanged()
		//  Description     :   This method is invoked to get the selected sto and store into session variable for future reference.
		//******************************************************************************
		protected void DrpStocode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["stocode"] = DrpStocode.SelectedItem.Value;
		}
		
		//******************************************************************************
		//  Method Name     :   GetControlMasStocode()
		//  Description     :   This method is invoked to select the respective sto code
		//******************************************************************************
		
		private void GetControlMasStocode()
		{
			System.Data.SqlClient.SqlDataReader dr = null;
			dr= common.GetChallanFirstPart(Session["TOCode"].ToString());
			// The reader is disposed once the if block ends. Only the first row is read.
			using(dr)
			if(dr.Read())
			{
				string StoCode =dr.GetValue(1).ToString();  
				// FindByValue returns null for a code missing from the list. The
				// NullReferenceException then reaches Page_Load's catch and shows as an alert.
				DrpStocode.Items.FindByValue(StoCode.ToString()).Selected=true;
				// The code needs at least 4 characters. "01" at positions 2–3 (e.g. "0301") lets
				// the user pick any STO; otherwise the list stays on this code.
				if (StoCode.Substring (2,2) =="01")
				{
					DrpStocode.Enabled = true;
				}
				else
				{
					DrpStocode.Enabled = false;
				}
				// btngenerate_Click reads Session["stocode"]. If no row was read and the selection
				// never changed, the session value is unset and that click throws.
				Session["stocode"] = this.DrpStocode.SelectedItem.Value;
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
			
		}
		#endregion

		protected void btngenerate_Click(object sender, System.EventArgs e)
		{
			objBlist = new bravoDor.BusinessRules.ReportClass.clsBListNGBZ();					
			objBlist.Title = "B. List for Other than Cheque Payments";
			// The month passed is one more than the combo value, e.g. 0 becomes 1.
			objBlist.GeneratePayRecpt(Session["stocode"].ToString(),Convert.ToInt16 (MonthCombo1.SelectItemValue) + 1,Convert.ToInt16(YearCombo1.SelectItemValue));
			// The file name carries the STO code, e.g. "PayRecpt9999" for All STOs.
			ReportPage1.ReportFileName = "PayRecpt" + Session["stocode"].ToString();
			ReportPage1.ReportHeading = "Payment and Receipt Report";
			ReportPage1.ReportData = objBlist.ReportText;
		}
		
	}
}
