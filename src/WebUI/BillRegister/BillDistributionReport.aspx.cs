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
    ///<summary>
    ///This method contains the code of the class BillDistReport.
    ///</summary>
    #region Methods
    #region  Web Form Designer generated cod
    public class BillDistReport : System.Web.UI.Page
    {
        protected HtmlForm BillDistributionReport;
        protected StripHeader StripHeader1;
        protected ReportPage ReportPage1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        ///<summary>
        ///This method contains the code to be executed during the override OnInit.
        ///</summary>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argumnt (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param> 
        #region Private Methods
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion

        ///<summary>
        ///This method contains the code to be executed during the InitializeComponent.
        ///</summary>
        private void InitializeComponent()
        {

        }
        #endregion 

        #endregion 
         
        #region Events
       ///<summary>
       ///This method contains the code to be executed during the Page_Load event of the report page.
       ///</summary>
       ///<param name="sender">The Sender is a parameter passed to a Button event hander or sort event hander, containing a reference to the control/object that raised the event.</param>
       ///<param name="e">The Event Procedures that are written for postback events receive an event argumnt (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param> 
        protected BillDistReportBZ _objReports;
        /// <summary>
        /// Reads the report date from Session["date"], which some other page must set to
        /// dd/MM/yyyy, or ToString throws a null reference.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!Page.IsPostBack)
                {
                    _objReports = new BillDistReportBZ();
                    _objReports.GetOffice();
                    string _date = Session["date"].ToString();
                    // The title shows the date as it is stored in session. Only the query argument
                    // is reordered to MM/dd/yyyy.
                    _objReports.Title = "                REGISTER OF BILLS HANDED OVER TO THE BILL PASSING ACCOUNTANTS\tON " + _date + "";
                    _objReports.SubTitle = "\t                          T.N.T.C.FORM 70-A\t\t    ";
                    _objReports.ReportHead = "District :P.A.O(SECT)";
                    // The business object receives the date swapped to month/day/year, for example
                    // "05/06/2024" becomes "06/05/2024".
                    _objReports.GenerateGetBillDistReportDetails(FormatGivenDate(_date));
                    this.ReportPage1.ReportData = _objReports.ReportText;
                    ReportPage1.ReportFileName = "BILL DISTRIBUTION" + " " + "REPORT";


                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
        #endregion 

        #region Private Methods
        /// <summary>
        /// Swaps day and month. The input needs at least ten characters in dd/MM/yyyy layout. A
        /// blank input returns an empty string.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }
        #endregion 
    }
}
