using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
namespace bravoDor.WebUI.PreAudit
{
    /// <summary>
    /// Page name : PrizesAndAwards.aspx
    /// Namespace : bravoDor.WebUI.PreAudit
    /// Purpose : Awards listing
    /// </summary>
    public partial class PrizesAndAwards : System.Web.UI.Page
    {
        #region Variable Declaration

        /// <summary>
        /// Used only to read the bill record that prefills the date field for the session's token
        /// number.
        /// </summary>
        clsAdvanceBZ _objAdvance = new clsAdvanceBZ();
        /// <summary>
        /// Description : Object to access businessrules layer
        /// </summary>    
        bravoDor.BusinessRules.PreAuditBZ.clsAwardsBZ _objAwards;
        bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();
        #endregion

        #region Events

        /// <summary>
        /// Description :  This event is raised when the page is loaded.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The grid and the token fields are filled only on the first request. Postbacks keep
            // them through view state, and every handler that changes data rebinds the grid
            // itself.
            if (!this.IsPostBack)
            {

                BindDataGrid();
                AutoFill_tokenno();
            }

        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// Description :  This event is raised when the page is initialized.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The grid handlers are attached before base.OnInit runs, so they are wired on every
            // request, postbacks included.
            base.OnInit(e);
        }

        /// <summary>
        /// Description :  Required method for Designer support - do not modify
        ///        the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdAwards.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdAwards_ItemCommand);
            this.dgrdAwards.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdAwards_PageIndexChanged);
            this.dgrdAwards.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdAwards_ItemDataBound);

        }
        #endregion


        /// <summary>
        /// Description : This method is used to alert a particular msg.
        /// </summary>
        /// <param name="msg"></param>
        private void MessageAlert(string msg)
        {
            string strScript = "<script>alert('" + msg + "');</script>";
            // RegisterStartupScript keeps one script per type and key. With the fixed key
            // "Message", only the first alert registered in a request is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }
        /// <summary>
        /// Description : This method is used to bind data to the data grid.
        /// </summary>
        private void BindDataGrid()
        {

            try
            {
                _objAwards = new clsAwardsBZ();
                dgrdAwards.Visible = true;
                dgrdAwards.DataSource = _objAwards.SelectAwards();
                // After binding, Items holds only the rows of the current page, so the footer set
                // next appears only when that page is empty.
                dgrdAwards.DataBind();

                //Show footer if no records found
                dgrdAwards.ShowFooter = (dgrdAwards.Items.Count > 0 ? false : true);
            }
            catch (Exception ex)
            {
                // Load errors go to the label instead of propagating, so the page still renders.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Description :  This method is used to to handle the Item Command.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgrdAwards_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    // The button caption is the page's mode flag. btnAddNew_Click reads "Update"
                    // or "Add New" to pick its branch, and the caption survives postbacks in view
                    // state.
                    case "Edit":
                        {
                            btnAddNew.Text = "Update";
                            // Each cast expects the row template to hold a Label with this ID. A
                            // missing one throws, which ends in the catch below with the fields
                            // partly filled.
                            txtTokenNo.Text = ((Label)e.Item.FindControl("lbldTokenNo")).Text;
                            txtAmount.Text = ((Label)e.Item.FindControl("lbldAmount")).Text;
                            txtDate.Text = ((Label)e.Item.FindControl("lbldDate")).Text;
                            txtdesig.Text = ((Label)e.Item.FindControl("lblddesig")).Text;
                            txtDepart.Text = ((Label)e.Item.FindControl("lbldDepart")).Text;
                            txtName.Text = ((Label)e.Item.FindControl("lbldName")).Text;
                            txtAward.Text = ((Label)e.Item.FindControl("lbldAwardtype")).Text;
                            BindDataGrid();
                            break;
                        }
                    case "Delete":
                        {
                            _objAwards = new clsAwardsBZ();
                            // The row is identified to DeleteAwards only by its token number text.
                            _objAwards.DeleteAwards(((Label)e.Item.FindControl("lbldTokenNo")).Text);
                            MessageAlert("Record Deleted");
                            BindDataGrid();
                            break;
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
        /// Description :  This method is used to to handle the item data bind.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrdAwards_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows carry lnkDelete, so header, footer and pager rows are skipped.
                // The link is looked up in column index 2; if it is not found there, the null
                // result throws into the catch.
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                    {
                        // Returning the result of fnconfirmation from onclick lets a false answer
                        // cancel the click, so no Delete command posts back.
                        string strConformation = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", strConformation);
                    }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Description :  This method is used to handle the page index changed event.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgrdAwards_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            //Bind the procedure data
            dgrdAwards.CurrentPageIndex = e.NewPageIndex;
            // CurrentPageIndex has to be set before rebinding, because the DataGrid picks the
            // page's rows at bind time.
            BindDataGrid();
        }
        /// <summary>
        /// Description :  This method is used to savs the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            // The text fields are checked as one joined string. A rejection returns before any
            // business call, so nothing is written.
            if (!(sec.PreventSqlInjection(txtAmount.Text + txtAward.Text + txtDepart.Text + txtdesig.Text + txtName.Text + txtTokenNo.Text)))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            _objAwards = new clsAwardsBZ();
            // A caption other than "Add New" or "Update" saves nothing, but the grid is still
            // rebound at the end.
            if (btnAddNew.Text == "Add New")
            {
                _objAwards.AddAwards(txtTokenNo.Text, txtName.Text, FormatGivenDate(txtDate.Text), txtdesig.Text, txtDepart.Text, txtAward.Text, txtAmount.Text);
                BindDataGrid();
                MessageAlert("Record saved");
            }

            else if (btnAddNew.Text == "Update")
            {
                _objAwards.AddAwards(txtTokenNo.Text, txtName.Text, FormatGivenDate(txtDate.Text), txtdesig.Text, txtDepart.Text, txtAward.Text, txtAmount.Text);
                BindDataGrid();
                MessageAlert("Record saved");
            }
            BindDataGrid();
        }
        /// <summary>
        /// Description :  This method is used to Autofill tokenno.
        /// </summary>

        private void AutoFill_tokenno()
        {
            // If the "tokenno" session entry is missing, ToString throws here, and nothing in this
            // method catches it.
            txtTokenNo.Text = Session["tokenno"].ToString();
            
            using (SqlDataReader dr = _objAdvance.GetOSRegister(Session["tokenno"].ToString()))
            {
                if (dr.Read())
                {
                    string sd = dr["BillPresentedDate"].ToString();
                    // Keeps the first 10 characters of the stored value; a shorter value throws
                    // ArgumentOutOfRangeException. When no row is read, txtDate keeps its value.
                    txtDate.Text = sd.Substring(0, 10);
                }
            }
        }
        /// <summary>
        /// Swaps the first two parts of a three-part date and joins them with '/'. For example,
        /// "31-12-2000" or "31.12.2000" becomes "12/31/2000". Any other part count, including empty
        /// input, gives "".
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {

            string[] _parts = _strDate.Trim().Split('/', '-', '.');
            if (_parts.Length == 3)
            {
                return _parts[1] + "/" + _parts[0] + "/" + _parts[2];

            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Description :  This method is used to Clear the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            // txtTokenNo is kept because it holds the session's token number. The caption is not
            // reset, so a cleared form still saves in the mode last set.
            txtName.Text = "";
            txtDate.Text = "";
            txtdesig.Text = "";
            txtDepart.Text = "";
            txtAward.Text = "";
            txtAmount.Text = "";
        }


    }
}
