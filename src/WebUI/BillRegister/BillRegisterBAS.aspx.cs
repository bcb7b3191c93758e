/*
 * Collects a from date and a to date and, when either report button is pressed, stores a report
 * mode number and the two date strings in session state, then redirects to BillRegisterReport.aspx
 * in the same folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using bravoDor.BusinessRules;


namespace bravoDor.WebUI.BillRegister
{
	public class BillRegisterBAS : System.Web.UI.Page
	{
        private int flag = 0;

		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected System.Web.UI.WebControls.Label lblFromDate;
		protected System.Web.UI.WebControls.TextBox txtFromDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblToDate;
		protected System.Web.UI.WebControls.TextBox txtToDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Button btnFDReport;
		protected System.Web.UI.WebControls.Button btnNFDReport;
		protected System.Web.UI.WebControls.Label lblOB;
		protected System.Web.UI.WebControls.Label txtOB;
		protected System.Web.UI.WebControls.Label lblRecived;
		protected System.Web.UI.WebControls.Label txtRecived;
		protected System.Web.UI.WebControls.Label lblTotal;
		protected System.Web.UI.WebControls.Label txtTotal;
		protected System.Web.UI.WebControls.Label lblDiposed;
		protected System.Web.UI.WebControls.Label txtDisposed;
		protected System.Web.UI.WebControls.Label lblReturn;
		protected System.Web.UI.WebControls.Label txtReturn;
		protected System.Web.UI.WebControls.Label lbldrtoal;
		protected System.Web.UI.WebControls.Label txtdrtotal;
		protected System.Web.UI.WebControls.Label lblCB;
		protected System.Web.UI.WebControls.Label txtCB;
		protected System.Web.UI.WebControls.ValidationSummary valid;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

        protected void btnFDReport_Click(object sender, System.EventArgs e)
        {
            // Mode 2 marks this button's report; the other button stores 3, and UnitBillRegister
            // stores 4 and 5 under the same "flag" key, so each page and button gets its own
            // number.
            flag = 2;
            Session["flag"] = 2;
            btnNFDReport.Enabled = false;
            // The dates go into the session as the raw text typed, unparsed; the keys "flag",
            // "Fromdate" and "ToDate" are the only link to the report page, so any reader must use
            // the same keys.
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;
            Response.Redirect("../BillRegister/BillRegisterReport.aspx");
        }
        protected void btnNFDReport_Click(object sender, System.EventArgs e)
        {
            // Same steps as btnFDReport_Click but with mode 3, which is what keeps the two reports
            // apart on the shared report page.
            flag = 3;
            Session["flag"] = 3;
            btnFDReport.Enabled = false;
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;
            Response.Redirect("../BillRegister/BillRegisterReport.aspx");
        }
	}
}
