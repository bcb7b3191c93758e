/*
 * Builds the B List 27C report by running three generation steps on one clsBlist27cBZ object:
 * cheque, nature O and sub-account abstract. Each step gets the clsReportUtil period and the
 * session office code. After the last step, ReportText, a file name and a heading go to the
 * ReportPage1 control. There is no postback check, so the whole report is rebuilt on every
 * request.
 */
#region Using Directives

using System;

using bravoDor.BusinessRules.ReportClass;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

#endregion
namespace bravoDor.WebUI.SAReports
{
public class frmBlt27CX : System.Web.UI.Page
{  
  protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
  protected clsBlist27cBZ objBlist27c;


        #region Page_Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
 
         try
         {
             
            // A new object is created on each request, since this page has no IsPostBack guard.
            objBlist27c = new clsBlist27cBZ();
            // The three calls share this one object, and ReportText is read only after the third.
            // The control therefore gets whatever the object holds once all three have run.
            objBlist27c.GenerateBlist27CReportforCheque(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
            objBlist27c.GenerateBlist27CReportforNatureO(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
            objBlist27c.GenerateBlist27CReportforSAAbstract(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
            // The file name still uses ReportSANO, although none of the three generation calls
            // takes a sub account.
            ReportPage1.ReportFileName = "blt" + clsReportUtil.ReportSANO;
            ReportPage1.ReportHeading = "B List 27C for Non Gazetted Officers";
            ReportPage1.ReportData = objBlist27c.ReportText;
         }
            catch (Exception ex)
        {
            Response.Write(ex.Message);
        }
        }
        #endregion

        /// <summary>
        /// InitializeComponent sets the page ID to "frmBlt27CX" before base.OnInit raises the Init
        /// event.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.ID = "frmBlt27CX";
        }
}
}
