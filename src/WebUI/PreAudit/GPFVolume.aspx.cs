/*
 * Lists the GPF detail for the GPF number in session and the first space-separated part of the
 * session suffix, in a paged grid. The grid is bound on every load. A page change sets the new
 * index and binds the grid again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.PreAudit
{
    public class GPFVolume : Page
    {
        CommonBZ _objcommon;

        protected TopHeader TopHeader1;
        protected DataGrid dgrdGPFVolume;
        protected ValidationSummary valid;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {

            // On a paging postback this binds with the old index first; the PageIndexChanged
            // handler, which runs after Load, then binds again.
            BindDataGrid();
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            dgrdGPFVolume.PageIndexChanged += new DataGridPageChangedEventHandler(dgrdGPFVolume_PageIndexChanged);
        }

        private void BindDataGrid()
        {
            try
            {

                _objcommon = new CommonBZ();
                // Only the text before the first space is used, e.g. "ABC DEF" gives "ABC"; a
                // missing session key throws, and the catch reports it.
                string[] gpfNoSuffix = Session["GpfSuffix"].ToString().Split(' ');
                dgrdGPFVolume.Visible = true;
                dgrdGPFVolume.DataSource = _objcommon.GetGPFDetail(Session["GpfNo"].ToString(), gpfNoSuffix[0].ToString());
                dgrdGPFVolume.DataBind();

                // The footer is shown only when no rows come back.
                dgrdGPFVolume.ShowFooter = (dgrdGPFVolume.Items.Count > 0 ? false : true);

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        private void dgrdGPFVolume_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {

            // The index must be set before rebinding, or DataBind would render the previous page.
            dgrdGPFVolume.CurrentPageIndex = e.NewPageIndex;


            this.BindDataGrid();
        }
    }
}
