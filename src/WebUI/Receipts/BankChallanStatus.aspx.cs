/*
 * Lists bank challan status rows for one transaction date. On first load the date box is set to
 * today in dd/MM/yyyy form and the grid is bound. Later, the submit handler rebinds for whatever
 * date was entered. BindDataGrid converts the entered text to MM/dd/yyyy through FormateGivenDate
 * before querying. Any exception goes to ErrorLabel1, which Page_Load hides again at the start of
 * each request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Receipts
{
    public class BankChallanStatus : System.Web.UI.Page
    {

        #region Fields
        /// <summary>
        /// Holds the result of the most recent query; each BindDataGrid call replaces it.
        /// </summary>
        protected DataTable _dtRecords = new DataTable();
        protected CommonBZ _objRecordview;
        #endregion

        #region Controls
        protected UserControls.ErrorLabel ErrorLabel1;
        protected HtmlForm frmBankChallan;
        protected UserControls.TopHeader TopHeader1;
        protected Label lblTransDate;
        protected TextBox txtTransDate;
        protected RequiredFieldValidator rfvTranDate;
        protected RegularExpressionValidator revTranDate;
        protected Button btnSubmit;
        protected DataGrid dgrdBankChallanStatus;
        protected UserControls.Footer Footer1;
        #endregion

        #region Eventhandlers
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of each request so that an error shown earlier does not persist;
            // BindDataGrid can show it again later in the same request.
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // Written in dd/MM/yyyy so that FormateGivenDate can read day, month and year at
                // fixed positions.
                txtTransDate.Text = String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now)); 
                BindDataGrid();
            }
        }
        #endregion

        #region Preset_Methods

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        #endregion

        #region Methods

        private void BindDataGrid()
        {
            try
            {
                _objRecordview = new CommonBZ();

                _dtRecords = _objRecordview.GetBankChallanStatus(FormateGivenDate(txtTransDate.Text));

                // Both branches bind the same table, so an empty result still binds and leaves the
                // grid with no rows.
                if (_dtRecords.Rows.Count > 0)
                {
                    this.dgrdBankChallanStatus.DataSource = _dtRecords;
                    this.dgrdBankChallanStatus.DataBind();
                }
                else
                {
                    this.dgrdBankChallanStatus.DataSource = _dtRecords;
                    this.dgrdBankChallanStatus.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        
        #endregion

        #region USER DEFINE FUNCTION

        /// <summary>
        /// Reorders a dd/MM/yyyy string to MM/dd/yyyy by fixed character positions: a day of 07 and
        /// month of 03 come back as "03/07/" plus the year. Blank or whitespace-only input returns
        /// "", and text shorter than ten characters makes Substring throw, which BindDataGrid
        /// catches.
        /// </summary>
        string FormateGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }

        }
        
        #endregion

        /// <summary>
        /// Rebinds for the date currently in the text box.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            BindDataGrid();
        }
    }
}
