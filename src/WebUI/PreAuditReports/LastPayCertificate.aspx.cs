/*
 * Produces the last pay certificate for the employee id and suffix held in session and hands the
 * text to the ReportPage control. The work runs only on the first request. Unlike the history
 * report, it also sets a ReportHead line and builds through GenerateEarnings.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditReportBZ;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Xml.Xsl;
using System.Data.Common;
using System.Data.SqlClient;

namespace bravoDor.WebUI.PreAuditReports
{
    public class LastPayCertificate : System.Web.UI.Page
    {
        /// <summary>
        /// Business object for this certificate: loads the office, carries the three heading fields
        /// and exposes the generated ReportText.
        /// </summary>
        protected LastPayCertificateBZ _objReports;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Postbacks skip generation entirely, so the certificate is built once per first
                // load.
                if (!Page.IsPostBack)
                {
                    _objReports = new LastPayCertificateBZ();
                    _objReports.GetOffice();
                    _objReports.Title = "\t\t\t\t ";
                    _objReports.SubTitle = "\t\t\t   L A S T    P A Y    C E R T I F I C A T E ";
                    // Set before GenerateEarnings, along with Title and SubTitle, so every heading
                    // value is in place when the report is generated.
                    _objReports.ReportHead = "District :P.A.O(SECT)";
                    // Keys filled by InputForm; a missing key makes ToString throw, and the catch
                    // below reports it.
                    _objReports.GenerateEarnings(Session["EmpIdNo"].ToString(), Session["EmpIdSuffix"].ToString());
                    ReportPage1.ReportData = _objReports.ReportText;
                    ReportPage1.ReportFileName = "LastPayCertificate";
                }
            }
            catch (System.Exception Ex)
            {
                // Any failure is written raw into the response instead of going through
                // ErrorLabel1.
                Response.Write(Ex.Message);
            }

        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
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

	}
}
