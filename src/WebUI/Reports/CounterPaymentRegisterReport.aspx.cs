/*
 * On the first request only, builds the counter payment register for the session's receipt date
 * and TOCode. It then passes the register's text, a file name and a heading to the ReportPage
 * control and calls its DisableAction. Exceptions, including one from a missing session value, are
 * written to the response as their message.
 */
using System;

namespace bravoDor.WebUI.Reports
{
    public class CounterPaymentRegisterReport : System.Web.UI.Page
    { 
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected BusinessRules.ReportClass.clsCounterPayRegister objpayregrpt;
        protected System.Web.UI.HtmlControls.HtmlForm frmCounterPayRegister;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    objpayregrpt = new BusinessRules.ReportClass.clsCounterPayRegister();
                    // gReceiptDate is reordered by FormateGivenDate before use.
                    objpayregrpt.GenerateCounterPaymentRegister(FormateGivenDate(Session["gReceiptDate"].ToString()), Session["TOCode"].ToString());
                    this.ReportPage1.ReportFileName = "couterpaymentregister";

                    this.ReportPage1.ReportData = objpayregrpt.ReportText;

                    this.ReportPage1.ReportHeading = "Counter Payment Register";
                    this.ReportPage1.DisableAction();

                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
               
            }
        }
       
        /// <summary>
        /// Swaps the first two two-character parts, so "ab/cd/efgh" becomes "cd/ab/efgh"; a blank
        /// string returns an empty one.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
