/*
 * Shows a bill register for a date range, with a grid of pay bills and running counts. The grid
 * uses only the month and year of the from-date. Opening balance, received, disposed and returned
 * counts come from PreCommonBZ using the reordered dates and Session["TOCode"], and the page
 * derives the totals and the closing balance from them. The report buttons store the range and a
 * flag in the session and redirect to BillRegisterReport.aspx, which reads those values.
 */
#region  using directives

using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.WebUI.UserControls;

#endregion

namespace bravoDor.WebUI.BillRegister
{
    /// <summary>
    /// Summary description for BillRegister.
    /// </summary>
    public class BillRegister : System.Web.UI.Page
    {

        #region  ' Declarations            

        /// <summary>
        /// Null until BindDataGrid creates it; each request gets a new page instance.
        /// </summary>
        PreCommonBZ _objcommon;
        /// <summary>
        /// Set to 0 by BindDataGrid before the count calls. The report buttons set it to 1 or 0 and
        /// copy that value to Session["flag"] for the report page.
        /// </summary>
        public int flag = 0;

        protected TopHeader TopHeader1;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected RequiredFieldValidator rfvDate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected RequiredFieldValidator Requiredfieldvalidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btngrid;
        protected Button btnFDReport;
        protected Button btnNFDReport;
        protected DataGrid dgrdBillRegister;
        protected Label lblOB;
        protected Label txtOB;
        protected Label lblRecived;
        protected Label txtRecived;
        protected Label lblTotal;
        protected Label txtTotal;
        protected Label lblDiposed;
        protected Label txtDisposed;
        protected Label lblReturn;
        protected Label txtReturn;
        protected Label lbldrtoal;
        protected Label txtdrtotal;
        protected Label lblCB;
        protected Label txtCB;
        protected ValidationSummary valid;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
 
        #endregion

        #region ' Web Form Designer generated code'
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
            this.dgrdBillRegister.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgrdBillRegister_PageIndexChanged);



        }
        #endregion        

        /// <summary>
        /// Nothing is bound on first load; the grid and counts appear only after btngrid or a page
        /// change.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            
        }
        /// <summary>
        /// The to-date is not used for the grid, only for the counts. No catch here: a from-date
        /// too short or non-numeric throws out of the calling handler.
        /// </summary>
        public void BindDataGrid()
        {

            flag = 0;
            _objcommon = new PreCommonBZ();
            int Open, Received, Total, Disposed, Returned, DrTotal, Close;
            int _fromMonth = Convert.ToInt32(txtFromDate.Text.Substring(3, 2));
            int _fromyear = Convert.ToInt32(txtFromDate.Text.Substring(6, 4));           

            dgrdBillRegister.DataSource = _objcommon.PayBillDetails(_fromMonth, _fromyear); 
            dgrdBillRegister.DataBind();
            
            txtOB.Text = _objcommon.GetOB(FormatGivenDate(txtFromDate.Text), flag).ToString();
            txtRecived.Text = _objcommon.GetRecive(FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), flag, Session["TOCode"].ToString()).ToString();
            txtDisposed.Text = _objcommon.GetDispose(FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), flag, Session["TOCode"].ToString()).ToString();
            txtReturn.Text = _objcommon.GetReturn(FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), flag, Session["TOCode"].ToString()).ToString();
            // Worked example: opening 10 and received 5 give Total 15; disposed 4 and returned 2
            // give DrTotal 6; closing is 15 − 6 = 9.
            Open = Convert.ToInt32(txtOB.Text);
            Received = Convert.ToInt32(txtRecived.Text);
            Disposed = Convert.ToInt32(txtDisposed.Text);
            Returned = Convert.ToInt32(txtReturn.Text);
            Total = Open + Received;
            DrTotal = Disposed + Returned;
            Close = (Total - DrTotal);
            txtTotal.Text = Total.ToString();
            txtdrtotal.Text = DrTotal.ToString();
            txtCB.Text = Close.ToString();
        }

        #region  Events

        private string FormatGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        protected void btngrid_Click(object sender, System.EventArgs e)
        {

            // Resets to the first page so an index left from a larger earlier result cannot exceed
            // the new page count, which makes DataGrid throw when binding.
            dgrdBillRegister.CurrentPageIndex = 0;
            BindDataGrid();           
            // The report page reads these session values.
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;
        }


        /// <summary>
        /// Each page change rebinds and reruns every count query with the current text box values.
        /// </summary>
        private void dgrdBillRegister_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgrdBillRegister.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid();

        }

        #endregion        
      
        private void MessageAlert(string msg)
        {

            string strjavafun;
         
            strjavafun = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strjavafun);
        }

        protected void btnNFDReport_Click(object sender, System.EventArgs e)
        {
          
            // Flag 1 is read by the report page through Session["flag"].
            flag = 1;
            Session["flag"] = 1;
            btnFDReport.Enabled = false;
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;
            
            // Response.Redirect ends the current response, so this request renders no page changes
            // such as the disabled button.
            Response.Redirect("../BillRegister/BillRegisterReport.aspx");
        }

        protected void btnFDReport_Click(object sender, System.EventArgs e)
        {
            // Flag 0 is read by the report page through Session["flag"].
            flag = 0;
            Session["flag"] = 0;
            btnNFDReport.Enabled = false;
            Session["Fromdate"] = txtFromDate.Text;
            Session["ToDate"] = txtToDate.Text;

            Response.Redirect("../BillRegister/BillRegisterReport.aspx");
        }
              
    }
}
