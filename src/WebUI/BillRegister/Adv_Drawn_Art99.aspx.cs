#region  using directives

using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditReportBZ;
using bravoDor.WebUI.UserControls;

#endregion

namespace bravoDor.WebUI.BillRegister
{
    public class Adv_Drawn_Art99 : System.Web.UI.Page
    {
        protected HtmlForm BillDistributionReport;
        protected StripHeader StripHeader1;
        protected ReportPage ReportPage1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #region Methods

        #region  Web Form Designer generated cod

        ///<summary>
        ///This method contains the code to be executed during the OnInit.
        ///</summary>
        #region  Private Methods
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        ///<summary>
        ///This method contains the code to be executed during the InitializeComponent.
        ///</summary>
        #endregion

        private void InitializeComponent()
        {

        }

        #endregion 


        ///<summary>
        ///This method contains the code to be executed during the Page_Load event of the report page.
        ///</summary>
        ///<param name="sender">The Sender is a parameter passed to a Button event hander or sort event hander, containing a reference to the control/object that raised the event.</param>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argument (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param> 
        #region  Events
        protected Adv_Drawn_Art99BZ _objReports;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The report is built only on first load. Postbacks rely on ReportPage1 to keep
                // its own data.
                if (!Page.IsPostBack)
                {
                    // GetOffice is called before the titles are set and before the report is
                    // generated.
                    _objReports = new Adv_Drawn_Art99BZ();
                    _objReports.GetOffice();
                    // Title and subtitle use spaces and tabs to position the text in the
                    // plain-text report.
                    _objReports.Title = "            \t";
                    _objReports.SubTitle = "\t                        LIST OF TEMPORARY ADVANCES DRAWN UNDER ARTICLE99";
                    _objReports.ReportHead = "District :P.A.O(SECT)";
                    _objReports.GenerateFillAdv_Drawn_Art99();
                    this.ReportPage1.ReportData = _objReports.ReportText;
                    ReportPage1.ReportFileName = "REPORT FOR ADVANCE DRAWN ARTICLE99";
                }
            }

            catch (Exception ex)
            {
                // Errors are written straight into the response instead of going to ErrorLabel1.
                Response.Write(ex.Message);
            }

        }
        #endregion
        #endregion
    }
}
