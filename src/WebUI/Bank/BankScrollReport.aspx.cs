/*
 * Builds a fixed-width text scroll of the bank challans for one date and the office in
 * Session["TOCode"], and places it in a text box for printing. The first request sets today's date
 * and builds the report; Accept rebuilds it for the entered date. GenerateBankScrollReport writes
 * a title block, one line per returned row with its payment mode code mapped to a label, and a
 * line holding the sum of all amounts.
 */
#region using directives

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Text;

#endregion

namespace bravoDor.WebUI.Bank
{
    /// <summary>
    /// Summary description for BankScrollReport.
    /// </summary>
    public class BankScrollReport : System.Web.UI.Page
    {
        CounterBZ objbank = new CounterBZ();
        /// <summary>
        /// Width of each dashed rule: "-".PadLeft(100, '-') gives 100 dashes. The column widths in
        /// the heading add up to 97.
        /// </summary>
        int linelength = 100;
        Security sec = new Security();
        /// <summary>
        /// Both fields are rebuilt on each GenerateBankScrollReport call and last only for the
        /// current request.
        /// </summary>
        private DataTable _dtReport;
        private StringBuilder _strBReport;

        protected StripHeader StripHeader1;
        protected Label lblChallanno;
        protected TextBox txtTransdate;
        protected Button btnAccept;
        protected RequiredFieldValidator rfvTokenNo;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblMessage;
        protected Panel pnlBankScrollreport;
        protected TextBox txtPrintContent;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // Formatted as dd/MM/yyyy because FormateGivenDate slices the text by those
                // positions.
                txtTransdate.Text = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now));
                GenerateBankScrollReport();
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }


        #endregion
        #region Methods
        #region  Private Methods
        private void InitializeComponent()
        {

        }
        #endregion  
        ///<summary>
        ///This method contains the code to be executed during the btnAccept_Click event of the page.
        ///</summary>
        ///<param name="sender">The Sender is a parameter passed to a Button event hander or sort event hander, containing a reference to the control/object that raised the event.</param>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argument (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param>   
        #region  Events
        protected void btnAccept_Click(object sender, System.EventArgs e)
        {

            // Only the date text is screened, since it is the only input the report uses.
            if (!sec.PreventSqlInjection(txtTransdate.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                GenerateBankScrollReport();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;

            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Session["gOfficeloc"] is read before the try, so a missing value throws to the caller.
        /// btnAccept_Click catches that exception; Page_Load does not. The panel is made visible
        /// before the fetch, so it shows even if the fetch fails.
        /// </summary>
        private void GenerateBankScrollReport()
        {
            string Rheader = "";
            string paymode = "";
            double Total = 0;
            Rheader = Rheader + Session["gOfficeloc"].ToString();
            _strBReport = new StringBuilder();
            pnlBankScrollreport.Visible = true;
            try
            {
                string token = Session["TOCode"].ToString();
                // The date is passed as MM/dd/yyyy after the day/month swap.
                _dtReport = objbank.GetBankScrollReport(FormateGivenDate(txtTransdate.Text),Session["TOCode"].ToString());


                _strBReport.Append(string.Format("{0,35}{1,-15}", "", "Bank - Scroll Report"));
                _strBReport.Append(string.Format("\n{0,20}{1,-15}", "Name of Treasury:", Session["gOffice"].ToString()));
                _strBReport.Append(string.Format("\n{0,20}{1,-15}", "Date:", txtTransdate.Text));
                _strBReport.Append("\n");
                _strBReport.Append("-".PadLeft(linelength, '-'));
                _strBReport.Append(string.Format("\n{0,-20}{1,-8}{2,-16}{3,-21}{4,10}{5,2}{6,-10}{7,-10}", "Challan No", "DO Code", "DP Code", "Remitter", "Amount(Rs.)", "", "Purpose", "Mode of Pay"));
                _strBReport.Append("\n");
                _strBReport.Append("-".PadLeft(linelength, '-'));


                foreach (DataRow drow in _dtReport.Rows)
                {

                    paymode = drow["Paymentmode"].ToString();
                    // "0" maps to Cash and "1" to DD(Realized). Any other value, including an
                    // empty one, maps to Cheque(Realized).
                    if (paymode == "0")
                    {
                        paymode = "Cash";
                    }
                    else if (paymode == "1")
                    {
                        paymode = "DD(Realized)";
                    }
                    else
                    {
                        paymode = "Cheque(Realized)";
                    }
                    // An empty amount prints as 0 here, as the total line below counts it.
                    _strBReport.Append(string.Format("\n{0,-20}{1,-8}{2,-16}{3,-21}{4,10:#,###}{5,2}{6,-10}{7,-9}", drow["ChallanNo"].ToString(), drow["DOCode"].ToString(), drow["DPCode"].ToString(), drow["Remitter"].ToString(), (drow["Amount"].ToString() == "") ? 0 : Convert.ToInt64(drow["Amount"].ToString()), "", drow["Remarks"].ToString(), paymode));
                    // Amounts are parsed as Int64 and summed into a double. A non-numeric amount
                    // throws FormatException into the catch below, and the report text is then not
                    // replaced.
                    Total += (drow["Amount"].ToString() == "") ? 0 : Convert.ToInt64(drow["Amount"].ToString());
                }
                _strBReport.Append("\n");
                _strBReport.Append("-".PadLeft(linelength, '-'));
                // "#,###" prints nothing for 0, so a date with no rows leaves the total column
                // blank.
                _strBReport.Append(string.Format("\r\n{0,-20}{1,-40}{2,10:#,###}", "", "Total :", Total));
                _strBReport.Append("\n");
                _strBReport.Append("-".PadLeft(linelength, '-'));
                // Assigned only after the whole report is built, so a failure part way keeps the
                // previous text in the box.
                txtPrintContent.Text = _strBReport.ToString();

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        /// <summary>
        /// Blank input gives ""; otherwise it swaps characters 0–1 and 3–4, turning dd/MM/yyyy into
        /// MM/dd/yyyy. Non-blank input shorter than 10 characters throws.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

    }
}
