#region  using directives

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;

#endregion

namespace bravoDor.WebUI.BillRegister
{
    public class BillDistribution : System.Web.UI.Page
    {        
        #region  Declarations        

        PreCommonBZ _objcommon = new PreCommonBZ();
        /// <summary>
        /// The value 2 passed to UpdateBillDistribution marks a bill as handed over. The field
        /// starts at 0 and is set only inside btnSave_Click.
        /// </summary>
        public int flag = 0;      

        protected TopHeader TopHeader1;
        protected DataGrid dgrdBillDistribution;
        protected Button btnSave;
        protected Button btnreport;
        protected ValidationSummary valid;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #endregion

        ///<summary>
        ///This method contains the code to be executed during the OnInit.
        ///</summary>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argumnt (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param>       
        #region Web Form Designer generated code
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
            this.dgrdBillDistribution.ItemDataBound += new DataGridItemEventHandler(this.dgrdBillDistribution_ItemDataBound);
          
        }
        #endregion
      

        #region Events
        ///<summary>
        ///This method contains the code to be executed during the Page_Load event of the page.
        ///</summary>
        ///<param name="sender">The Sender is a parameter passed to a Button event hander or sort event hander, containing a reference to the control/object that raised the event.</param>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argumnt (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {            
            if (!Page.IsPostBack)
            {
                BindDataGrid();
            }
        }


        /// <summary>
        /// This method saves the bills marked as received.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The DataSource assignment has no DataBind, so the loop below walks the rows bound
            // before the postback, with their posted checkbox states.
            dgrdBillDistribution.DataSource = _objcommon.FillBillDistribution(Session["UserID"].ToString(), Session["TOCode"].ToString());

            foreach (DataGridItem dgrd in dgrdBillDistribution.Items)
            {
                bool sc = ((CheckBox)dgrd.FindControl("chkreceive")).Checked;
                if (sc == true)
                {
                    // The grid template must define these label IDs. FindControl returns null
                    // otherwise and the cast throws.
                    string _strtoken = ((Label)dgrd.FindControl("lbldTokenNo")).Text;
                    string _strddo = ((Label)dgrd.FindControl("lblddocode")).Text;
                    string _strddp = ((Label)dgrd.FindControl("lblddpcode")).Text;
                    string _stramt = ((Label)dgrd.FindControl("lbldAmount")).Text;
                    string _strpresented = ((Label)dgrd.FindControl("lbldPresentedDate")).Text;
                    flag = 2;
                    // The timestamp uses the server's current culture format, as produced by
                    // DateTime.ToString().
                    string strDate = DateTime.Now.ToString();
                    // Token number and amount must be whole numbers, or Convert.ToInt64 throws
                    // outside any try.
                    _objcommon.UpdateBillDistribution(Convert.ToInt64(_strtoken), _strddo, _strddp, FormatGivenDate(_strpresented), Convert.ToInt64(_stramt), flag, strDate);
                }

            }
            // The alert is shown even when no row was checked.
            MessageAlert("Record Saved!");

        }
        #endregion 
        #region Methods

        #region Private Methods
        private void BindDataGrid()
        {
            try
            {
                _objcommon = new PreCommonBZ();
                dgrdBillDistribution.Visible = true;
                dgrdBillDistribution.DataSource = _objcommon.FillBillDistribution(Session["UserID"].ToString(), Session["TOCode"].ToString());
                dgrdBillDistribution.DataBind();
                // The footer is shown only when the grid is empty.
                dgrdBillDistribution.ShowFooter = ((dgrdBillDistribution.Items.Count > 0) ? false : true);
            }
            catch (Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }
        }


        /// <summary>
        /// This handler is not wired in InitializeComponent.
        /// </summary>
        private void dgrdBillDistribution_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgrdBillDistribution.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid();
        }

        private string FormatGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        /// <summary>
        /// The message goes into the script unescaped, so a message with a single quote would break
        /// the alert.
        /// </summary>
        private void MessageAlert(string msg)
        {
            string strjavafun;
            strjavafun = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strjavafun);
        }
        #endregion 
        #endregion 

        protected void dgrdBillDistribution_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each row bind walks every item bound so far and sets each checkbox to its own current
        /// value.
        /// </summary>
        private void dgrdBillDistribution_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            foreach (DataGridItem item in dgrdBillDistribution.Items)
            {
                
                if (((CheckBox)item.FindControl("chkreceive")).Checked)
                {
                    ((CheckBox)item.FindControl("chkreceive")).Checked = true;
                }
                else
                    ((CheckBox)item.FindControl("chkreceive")).Checked = false;
            }
        }


    }
}
