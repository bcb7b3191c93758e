/*
 * Shows one SPF account holder's personal details and that account's SPF detail rows in a grid,
 * all keyed by token and ID values already held in session. On every load, AutoFill_IdSuffix
 * copies those session values into the text boxes and fills name, designation, department, order
 * number and order date. BindDataGrid then reads the ID text boxes back to fetch and bind the same
 * detail rows. The ItemDataBound handler, wired in InitializeComponent, turns coded label values
 * in each data row into readable text. Both data methods catch any exception and show its message
 * in ErrorLabel1 instead of letting it escape.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.PreAudit
{
    public class SPFVolume : System.Web.UI.Page
    {
       
        /// <summary>
        /// Replaced with a new instance by AutoFill_IdSuffix and again by BindDataGrid, so no state
        /// carries from one call to the next.
        /// </summary>
        private BusinessRules.CommonBZ _objcommon; 

        #region Controls
        protected UserControls.TopHeader TopHeader1;
        protected Label lblGPFNo;
        protected TextBox txtGPFNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblGPFSuffix;
        protected TextBox txtGPFSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblGODate;
        protected TextBox txtGODate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblMcNo;
        protected TextBox txtGONo;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected Label lblEmpName;
        protected TextBox txtEmpName;
        protected Label lblDesig;
        protected TextBox txtDesig;
        protected Label lblDept;
        protected TextBox txtDept;
        protected DataGrid dgrdspfvolume;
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
            // Must run before BindDataGrid, because the grid query reads the ID text boxes that
            // this call fills from session.
            AutoFill_IdSuffix();
            // There is no IsPostBack check, so the details and the grid are reloaded on every
            // request, postbacks included.
            BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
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
            dgrdspfvolume.ItemDataBound += new DataGridItemEventHandler(dgrdspfvolume_ItemDataBound);
        }
        #endregion

        #endregion

        #region UserDefinedMethods
        private void AutoFill_IdSuffix()
        {
            _objcommon = new BusinessRules.CommonBZ();
            
            try
            {
                // A missing session key makes ToString throw; the catch below shows the message
                // and skips the rest of the fill.
                this.txtTokenNo.Text = Session["tokenno"].ToString();
                this.txtGPFNo.Text = Session["GpfNo"].ToString();
                // Only the text before the first space is kept: a session value of "A1 X" gives
                // the suffix "A1", and a value with no space is kept whole.
                String[] _arrGpfSuffix = Session["GpfSuffix"].ToString().Split(' ');
                this.txtGPFSuffix.Text = _arrGpfSuffix[0].ToString();

                // Only the first returned row is read, and the using block disposes the reader
                // once that row is copied.
                using (SqlDataReader dr = _objcommon.GetPersonalDetail(this.txtGPFNo.Text, this.txtGPFSuffix.Text))
                {
                    if (dr.Read())
                    {
                        this.txtEmpName.Text = dr["EmpName"].ToString();
                        this.txtDesig.Text = dr["EmpDesignation"].ToString();
                        this.txtDept.Text = dr["Dept"].ToString();
                    }
                }

                DataTable dt = _objcommon.GetSPFDetail(this.txtGPFNo.Text, this.txtGPFSuffix.Text);
                if (dt.Rows.Count > 0)
                {
                    // Each row overwrites the same two boxes, so with several rows the last row's
                    // order number and date are what is shown.
                    foreach (DataRow drDetail in dt.Rows)
                    {
                        this.txtGONo.Text = drDetail["SanctionOrder"].ToString();
                        this.txtGODate.Text = drDetail["SanctionDate"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Queries the detail rows for the current ID text box values, binds them, and shows the
        /// footer only when no rows come back.
        /// </summary>
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {

                _objcommon = new BusinessRules.CommonBZ();

                //Make Data Grid Visible Only After Data Has Been inserted
                this.dgrdspfvolume.Visible = true;
                this.dgrdspfvolume.DataSource = _objcommon.GetSPFDetail(this.txtGPFNo.Text, this.txtGPFSuffix.Text);
                this.dgrdspfvolume.DataBind();

                //if Records Default for add new row
                if (this.dgrdspfvolume.Items.Count <= 0)
                    this.dgrdspfvolume.ShowFooter = true;
                else
                    this.dgrdspfvolume.ShowFooter = false;


            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        private void dgrdspfvolume_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Header, footer and other non-data rows lack these labels, so they are skipped.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
                return;

            DataGridItem item = e.Item;
            string m_strDSPFID = ((Label)item.FindControl("lbldspfid")).Text;
            // Any value other than "1", including an empty one, is shown as "SPF 2000".
            if (m_strDSPFID.Equals("1"))
            {
                ((Label)item.FindControl("lbldspfid")).Text = "SPF";
            }
            else
            {
                ((Label)item.FindControl("lbldspfid")).Text = "SPF 2000";
            }

            string m_strWDTYPE = ((Label)item.FindControl("lbldTypeWD")).Text;
            if (m_strWDTYPE.Equals("S"))
            {
                ((Label)item.FindControl("lbldTypeWD")).Text = "Subscription";
            }
            else if (m_strWDTYPE.Equals("I"))
            {
                ((Label)item.FindControl("lbldTypeWD")).Text = "Interest";
            }
            else if (m_strWDTYPE.Equals("G"))
            {
                ((Label)item.FindControl("lbldTypeWD")).Text = "Govt.Contribution";
            }
        }
        #endregion
    }
}
