/*
 * Lists telephone detail rows for a number held in session, and shows that number and a code taken
 * from session in labels. Page_Load rebinds on every request. The paging handler, wired in
 * InitializeComponent, sets the new page index and rebinds so the grid shows the chosen page. Any
 * exception, including one from a missing session key, is shown in ErrorLabel1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

namespace bravoDor.WebUI.PreAudit
{
    public class TelphoneVolume : System.Web.UI.Page
    {
       /// <summary>
       /// Replaced with a new instance on each BindDataGrid call.
       /// </summary>
       private CommonBZ  _objcommon = null;

        #region Controls
        protected UserControls.TopHeader TopHeader1;
        protected UserControls.volume Volume1;
        protected Label Label4;
        protected Label lblDOCode;
        protected Label Label3;
        protected Label lblTelephoneNo;
        protected DataGrid dgrdTelephoneVolume;
        protected ValidationSummary valid;
        protected UserControls.ErrorLabel ErrorLabel1;
        protected UserControls.Footer Footer1;
        #endregion

        #region Eventhandlers
        /// <summary>
        /// Gets to initialize the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            BindDataGrid();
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
            dgrdTelephoneVolume.PageIndexChanged += new DataGridPageChangedEventHandler(dgrdTelephoneVolume_PageIndexChanged);
        }
        #endregion

        #region UserDefinedMethods
        private void BindDataGrid()
        {
            try
            {
                _objcommon = new CommonBZ();

                //Make Data Grid Visible Only After Data Has Been inserted
                dgrdTelephoneVolume.Visible = true;

                // If this key or the DOCode or TOCode keys are missing from session, ToString
                // throws and the catch below reports it.
                string m_strTelNo = Session["TelePhoneNo"].ToString();

                lblTelephoneNo.Text = m_strTelNo;
                lblDOCode.Text = Session["DOCode"].ToString();
                // The query is keyed by the phone number and TOCode; DOCode is only displayed.
                dgrdTelephoneVolume.DataSource = _objcommon.GetTelephoneDetail(m_strTelNo, Session["TOCode"].ToString());
                dgrdTelephoneVolume.DataBind();

                //if Records Default for add new row
                if (dgrdTelephoneVolume.Items.Count <= 0)
                    dgrdTelephoneVolume.ShowFooter = true;
                else
                    dgrdTelephoneVolume.ShowFooter = false;

            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// The new index must be set before rebinding, because DataBind uses CurrentPageIndex to
        /// pick which rows are shown.
        /// </summary>
        private void dgrdTelephoneVolume_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.dgrdTelephoneVolume.CurrentPageIndex = e.NewPageIndex;

            BindDataGrid();
        }
        #endregion

        #endregion
    }
}
