/*
 * Follows the same flow as BillRegisterBAS with its own mode numbers: it reads a from date and a
 * to date, stores mode 4 or 5 with the date text in session state under "flag", "Fromdate" and
 * "ToDate", and redirects to BillRegisterReport.aspx, so the number alone sets these requests
 * apart from the 2 and 3 stored by the other page.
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
	public class UnitBillRegister : System.Web.UI.Page
	{
        private int flag = 0;

		protected System.Web.UI.HtmlControls.HtmlForm form1;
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
            // 4 and 5 must stay different from the 2 and 3 stored by BillRegisterBAS, since all
            // four share the "flag" session key and the same report page.
            flag = 4;
            Session["flag"] = 4;
            btnNFDReport.Enabled = false;
            // Date text is stored unparsed and overwrites whatever an earlier request left in the
            // session, so the latest button press decides both the dates and the mode.
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;
            Response.Redirect("../BillRegister/BillRegisterReport.aspx");
        }
        protected void btnNFDReport_Click(object sender, System.EventArgs e)
        {
            // Mode 5 for this button; otherwise the same steps as btnFDReport_Click, ending in the
            // same redirect.
            flag = 5;
            Session["flag"] = 5;
            btnNFDReport.Enabled = false;
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;
            Response.Redirect("../BillRegister/BillRegisterReport.aspx");
        }
	}
}
