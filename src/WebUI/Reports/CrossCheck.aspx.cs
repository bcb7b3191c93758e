/*
 * Shows the cross-check input-records report for the receipt date and office code held in session.
 * The report is generated once, on the first request, and its text is handed to the report control
 * with its actions disabled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Reports
{
    public class CrossCheck : System.Web.UI.Page
    {
        protected ReportPage ReportPage1;
        protected clsCrossCheckBZ objlistrpt;
        private string stocode;
        protected HtmlForm frmCrossCheck;
        protected TopHeader TopHeader1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This is read outside the try, so a missing session value throws a
            // NullReferenceException that the catch below does not handle.
            stocode = Session["stocode"].ToString();
            try
            {
                if (!this.Page.IsPostBack)
                {
                    objlistrpt = new clsCrossCheckBZ();
                    // The receipt date is passed twice: once reordered from dd/MM/yyyy to
                    // MM/dd/yyyy, and once as stored.
                    objlistrpt.GenerateCrossCheck(FormateGivenDate(Session["gReceiptDate"].ToString()), Session["gReceiptDate"].ToString(), stocode);
                    ReportPage1.ReportFileName = "crosscheck";
                    ReportPage1.ReportData = objlistrpt.ReportText;
                    ReportPage1.ReportHeading = "Cross Check Input Records";
                    ReportPage1.DisableAction();
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else return "";
        }
        override protected void OnInit(EventArgs e)
        {
            // InitializeComponent is empty, so OnInit only passes on to the base page.
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {

        }
    }
}
