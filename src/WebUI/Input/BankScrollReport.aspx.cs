/*
 * Builds a fixed-width, plain-text cheque scroll report for one transaction date and places it in
 * a text box for printing. On first load the date comes from the session and the report is built
 * at once; Accept rebuilds it from the date in the text box. GenerateBankScrollReport turns the
 * date into month-first order with FormateGivenDate and fetches rows from CounterBZ for the
 * session's TOCode. It then writes the heading, one line per row and a running total. Any failure
 * is shown in ErrorLabel1 and leaves the earlier text in place.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Input
{
    /// <summary>
    /// Summary description for chequeScrollReport.
    /// </summary>
    public class chequeScrollReport : System.Web.UI.Page
    {
		#region "Private Data Members "
		/// <summary>
		/// Rows of the most recently fetched report, replaced on each generation.
		/// </summary>
		private DataTable _dtReport;
		/// <summary>
		/// Holds the report text as it is built, and is created anew on each run.
		/// </summary>
		private StringBuilder _strBReport ;
		CounterBZ objbank = new CounterBZ();
		/// <summary>
		/// Width of each dashed separator line: "-".PadLeft(100,'-') gives 100 dashes.
		/// </summary>
		private int linelength=100;
		#endregion
		protected System.Web.UI.HtmlControls.HtmlForm BankScrollReport;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected System.Web.UI.WebControls.LinkButton LnkBack;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblChallanno;
		protected System.Web.UI.WebControls.TextBox txtTransdate;
		protected System.Web.UI.WebControls.Button btnAccept;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Panel pnlBankScrollreport;
		protected System.Web.UI.WebControls.TextBox txtPrintContent;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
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
		#region "Forms Event "
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible=false;
			if (!this.Page.IsPostBack)
			{
				// Only the first request takes the date from the session; on a postback the text
				// box value typed by the user is kept.
				txtTransdate.Text=Session["TransacitonDate"].ToString();
				GenerateBankScrollReport();
			}
				
		}
		#endregion

		#region "procedure &Functions "
		private void GenerateBankScrollReport()
		{
			string Header="";
			int sno=0;
			double Advamt=0;
			Header=Header+Session["gOfficeloc"].ToString();
			_strBReport = new StringBuilder();
			pnlBankScrollreport.Visible=true;
			try
			{
				_dtReport=objbank.GetChequeScrollReport(FormateGivenDate(txtTransdate.Text),Session["TOCode"].ToString());
				// The empty first argument is padded to 35 spaces, which indents the title.
				_strBReport.Append(string.Format("{0,35}{1,-15}","","Cheque - Scroll Report"));
				_strBReport.Append(string.Format("\n{0,20}{1,-15}","Name of Treasury:",Session["gOffice"].ToString()));
				_strBReport.Append(string.Format("\n{0,20}{1,-15}","Date:",txtTransdate.Text));
				_strBReport.Append("\n");
				_strBReport.Append("-".PadLeft(linelength,'-'));
				// Columns are 4, 16, 8 and 16 wide and left-aligned, then a right-aligned 10-wide
				// amount, a 2-space gap and the purpose; a value longer than its width pushes the
				// later columns to the right.
				_strBReport.Append(string.Format("\n{0,-4}{1,-16}{2,-8}{3,-16}{4,10}{5,2}{6,-10}","S.No","Token No","DO Code","DP Code","Amount(Rs.)" ,"","Purpose"));
				_strBReport.Append("\n");
				_strBReport.Append("-".PadLeft(linelength,'-'));
					
				foreach(DataRow dr in _dtReport.Rows)
				{
					sno=sno+1;
				// An empty amount prints as 0. With the "#,###" format, 0 prints as blanks, and
				// 1234567 prints as "1,234,567" under a culture that groups with commas. A
				// non-integer amount makes Convert.ToInt64 throw, which sends control to the catch
				// below.
				_strBReport.Append(string.Format("\n{0,-4}{1,-16}{2,-8}{3,-16}{4,10:#,###}{5,2}{6,-10}",sno,dr["tokenno"].ToString(),dr["DOCode"].ToString(),dr["DPCode"].ToString(),(dr["Amount"].ToString().Length==0 ? 0 : Convert.ToInt64(dr["Amount"].ToString())),"",dr["Remarks"].ToString().Length==0?"":dr["Remarks"].ToString()));
					// An empty amount counts as 0 in the total, as it does on the
					// line above for that same row.
					Advamt=Advamt+(dr["Amount"].ToString().Length==0 ? 0 : Convert.ToInt64(dr["Amount"].ToString()));
				}
				_strBReport.Append("\n");
				_strBReport.Append("-".PadLeft(linelength,'-'));
				// The total uses the same "#,###" format, so a report whose amounts add up to 0
				// shows a blank total.
				_strBReport.Append(string.Format("\r\n{0,-20}{1,-24}{2,10:#,###}","" ,"Total :"  ,Advamt));
				_strBReport.Append("\n");
				_strBReport.Append("-".PadLeft(linelength,'-'));

				// The text box only gets the report once every row has been formatted without
				// error.
				txtPrintContent.Text =_strBReport.ToString();
			
				
          	 	
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}
		/// <summary>
		/// Reorders a "dd/mm/yyyy"-shaped string to "mm/dd/yyyy" by position, ignoring the
		/// separator characters. Empty or blank input gives "", and a non-blank string shorter than
		/// 10 characters makes Substring throw.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length <= 0)
				return "";
            return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
		}
		#endregion

		#region "Button Events"

		protected void btnAccept_Click(object sender, System.EventArgs e)
		{
			try
			{
				GenerateBankScrollReport();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		#endregion

		/// <summary>
		/// Returns to the cheque entry page in the same folder.
		/// </summary>
		protected void LnkBack_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("InputChequeEntry.aspx");
		}
		

    }
}
