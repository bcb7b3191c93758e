/*
 * Provides navigation for the reports area. Each link button's click handler sends the browser to
 * one report page with Response.Redirect, using relative URLs that are resolved against the URL of
 * the page hosting the control.
 */
namespace bravoDor.WebUI.UserControls
{
    using System;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Report navigation menu. Each link redirects to a report page relative to the current folder,
    /// except the cheque scroll report, which sits in ../Input.
    /// </summary>
    public class ReportMenuItems : System.Web.UI.UserControl
    {
        protected int userTypeId;
        protected int auditLevel;
        protected LinkButton Lnkvalidate;
        protected LinkButton lnkInput1;
        protected LinkButton lnkInput2;
        protected LinkButton lnkReceiptFunds;
        protected LinkButton lnkPayFunds;
        protected LinkButton lnkPayDeposit;
        protected LinkButton lnkReceiptDeposit;
        protected LinkButton lnkRBDMonthly;
        protected LinkButton lnkStamp;
        protected LinkButton lnkchkreport;

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent attaches no events, so none of the click handlers below is attached
        /// from code; because they are protected, they can be named in the markup's OnClick
        /// attributes.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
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
        /// In ASP.NET on .NET Framework, Response.Redirect ends the current request after sending
        /// the redirect, so no code after these calls runs.
        /// </summary>
        protected void lnkInput1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Input1.aspx");
        }
        protected void lnkInput2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Input2.aspx");
        }
        protected void lnkReceiptFunds_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Funds.aspx");
        }
        protected void lnkPayFunds_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("PayFund.aspx");
        }
        protected void lnkPayDeposit_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Deposit.aspx");
        }
        protected void lnkReceiptDeposit_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ReceiptDeposit.aspx");
        }
        protected void lnkRBDMonthly_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("rbd.aspx");
        }
        /// <summary>
        /// The receipt chitta link goes to Chitta.aspx, while the deposit chitta link below uses a
        /// different page name, mmdepo.aspx.
        /// </summary>
        protected void lnkReceiptchitta_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Chitta.aspx");
        }
        protected void lnkDepositchitta_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("mmdepo.aspx");
        }

        protected void lnkStamp_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("stamp.aspx");
        }

        protected void lnkchkreport_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Input/ChequeScrollReport.aspx");
        }

        protected void Lnkvalidate_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("validate.aspx");
        }

        /// <summary>
        /// This handler is not tied to any of the link fields declared above.
        /// </summary>
        protected void Linkbutton1_Click(object sender, EventArgs e)
        {
            Response.Redirect("RevenueRecptRep.aspx");
        }
    }
}
