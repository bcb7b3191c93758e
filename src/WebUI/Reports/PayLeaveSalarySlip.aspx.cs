/*
 * Produces the pay/leave salary slip for the employee id and suffix in session and hands the text
 * to the ReportPage control. Generation runs only on the first request: load the office, set
 * Title, SubTitle and ReportHead, call GenerateEarnings, then pass ReportText and a file name to
 * the control.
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

namespace bravoDor.WebUI.Reports
{
    public class PayLeaveSalarySlip : System.Web.UI.Page
    {
        /// <summary>
        /// Business object for the slip: office lookup, heading fields and the generated
        /// ReportText.
        /// </summary>
        protected PayLeaveSalarySlipBZ _objReports;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Only the first request builds the slip; postbacks skip this block.
                if (!Page.IsPostBack)
                {
                    _objReports = new PayLeaveSalarySlipBZ();
                    _objReports.GetOffice();
                    _objReports.Title = "\t\t\t\t";
                    _objReports.SubTitle = "\t P A Y / L E A V E   S A L A R Y    S L I P   F O R    F E B - 2 0 1 0"; 
                    // The head line has blank number and date fields laid out with underscores and
                    // tabs, to be filled in by hand on the printed slip.
                    _objReports.ReportHead = "No.____________                        \t\t\tDated: ______________";
                    // Session keys are filled by InputForm; a missing key throws here, and the
                    // catch below reports it.
                    _objReports.GenerateEarnings(Session["EmpIdNo"].ToString(), Session["EmpIdSuffix"].ToString());
                    ReportPage1.ReportData = _objReports.ReportText;
                    ReportPage1.ReportFileName = "PayLeaveSalarySlip";
                }
            }
            catch (System.Exception Ex)
            {
                // Failures are written as raw text into the response instead of through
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
