/*
 * Records travel allowance volume entries for one GPF number and suffix: the form is prefilled
 * from the session token, entries are saved and deleted through TAVolumeBZ, and a paged grid lists
 * the entries for the GPF number and suffix currently in the text boxes. Page_Load refills token,
 * GPF, date and amount from the session token on first load and whenever the main button reads
 * "Add New", then rebinds the grid on every request. The button text acts as shared state: the
 * grid's Edit command switches it to "Update" and locks the GPF boxes, and Clear switches it back.
 * Dates typed in day, month, year order are reordered to month/day/year before saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.SystemFrameworks;

namespace eKaruvvolam.WebUI.PreAudit
{
    public class TAVolume : System.Web.UI.Page
    {
        #region Objects
        /// <summary>
        /// Single business-layer object used for every read, insert and delete of TA volume rows on
        /// this page.
        /// </summary>
        private TAVolumeBZ _objTAVolume = new TAVolumeBZ();
        /// <summary>
        /// Used only for the input check at the start of btnAddNew_Click.
        /// </summary>
        private Security  sec=new Security();
       
        #endregion

        #region Controls
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblGpfNo;
        protected TextBox txtGpfNo;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblGpfSuffix;
        protected TextBox txtGpfSuffix;
        protected Label lbldate;
        protected TextBox txtdate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RegularExpressionValidator amtvalidator;
        protected Label lblFromDate;
        protected TextBox txtfromdate;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblTodate;
        protected TextBox txttodate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblplace;
        protected TextBox txtplace;
        protected Button btnAddNew;
        protected Button btnClear;
        protected DataGrid dgrdtavolume;
        protected ValidationSummary valid;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        #endregion

        #region Eventhandlers
        /// <summary>
        /// Gets to initialize the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
  
        protected void Page_Load(object sender, EventArgs e)
        {
            // A row taken up with Edit keeps its own token, date and amount until it is saved.
            if (!IsPostBack || btnAddNew.Text == "Add New")
            {
                AutoFill_TADetails();
            }
            // Bound on every request with whatever GPF number and suffix the boxes hold, which
            // after a refill are the values read for the session token.
            BindDataGrid(txtGpfNo.Text, txtGpfSuffix.Text);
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
            dgrdtavolume.ItemCommand += new DataGridCommandEventHandler(dgrdtavolume_ItemCommand);
            dgrdtavolume.PageIndexChanged += new DataGridPageChangedEventHandler(dgrdtavolume_PageIndexChanged);
            dgrdtavolume.ItemDataBound+=new DataGridItemEventHandler(dgrdtavolume_ItemDataBound);
        }
        
        #endregion

        #endregion

        protected void dgrdtavolume_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            // Amount, GPF number, suffix, place and token are joined and checked as one string;
            // the date boxes are not part of it. A failed check shows the error label and saves
            // nothing.
            if (!sec.PreventSqlInjection(this.txtAmount.Text+this.txtGpfNo.Text+this.txtGpfSuffix.Text+this.txtplace.Text+this.txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (btnAddNew.Text == "Add New")
            {
                // Convert.ToInt64 throws on an empty or non-numeric token and nothing here catches
                // it; the amount is passed as text and each date goes through FormatGivenDate.
                _objTAVolume.AddTAVolume(Convert.ToInt64(this.txtTokenNo.Text), this.txtGpfNo.Text,this.txtGpfSuffix.Text,
                                        FormatGivenDate(this.txtdate.Text),this.txtAmount.Text,
                                        FormatGivenDate(this.txtfromdate.Text), FormatGivenDate(this.txttodate.Text), this.txtplace.Text);
                
                MessageAlert("Record Saved!");
                BindDataGrid(txtGpfNo.Text, txtGpfSuffix.Text);
                                
            }
            else if (btnAddNew.Text == "Update")
            {

                // The Update branch saves through the same AddTAVolume call with the same
                // arguments as Add New, and the button text stays "Update" afterwards until Clear
                // is pressed.
                _objTAVolume.AddTAVolume(Convert.ToInt64(this.txtTokenNo.Text), this.txtGpfNo.Text, this.txtGpfSuffix.Text,
                                       FormatGivenDate(this.txtdate.Text), this.txtAmount.Text,
                                       FormatGivenDate(this.txtfromdate.Text), FormatGivenDate(this.txttodate.Text), this.txtplace.Text);
                
                MessageAlert("Record Saved!");
                BindDataGrid(txtGpfNo.Text, txtGpfSuffix.Text);
            
            }

        }
        
        private void AutoFill_TADetails()
        {
            SqlDataReader dr = null;
            // ToString throws if tokenno is not in session; only the first row returned is used.
            dr = _objTAVolume.SelectTADetails(Session["tokenno"].ToString());

            if (dr.Read())
            {
                this.txtTokenNo.Text = dr["TokenNo"].ToString();
                this.txtGpfNo.Text = dr["GpfNo"].ToString ();
                this.txtGpfSuffix.Text = dr["GpfSuffix"].ToString();
                this.txtdate.Text = dr["Date"].ToString();
                this.txtAmount.Text = dr["Amount"].ToString();
 
            }
            // Closed whether or not a row was read, so the connection behind the reader is
            // released either way.
            dr.Close();
        }

        private void MessageAlert(string msg)
        {
            // The message is placed inside single quotes in the script, so it must not contain a
            // single quote; the fixed key "Message" means only the first alert registered in a
            // request is emitted.
            string strscript = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strscript);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Only the date range and place are emptied; token, GPF, date and amount are left, and
            // resetting the button text lets the next Page_Load refill them from the session
            // token.
            this.txtfromdate.Text = "";
            this.txttodate.Text = "";
            this.txtplace.Text = "";
            btnAddNew.Text = "Add New";
        }
      
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                //Make Data Grid Visible Only After Data Has Been inserted
                this.dgrdtavolume.DataSource = _objTAVolume.SelectTAVolume(m_idno, m_idsuffix);
                // After DataBind, Items holds only the rows of the current page, so the footer
                // test below looks at that page.
                this.dgrdtavolume.DataBind();

                //if Records Default for add new row
                if (this.dgrdtavolume.Items.Count <= 0)
                    this.dgrdtavolume.ShowFooter = true;
                else
                    this.dgrdtavolume.ShowFooter = false;

            }
            catch (Exception ex)
            {

                // Data errors are shown on the error label instead of being thrown, leaving the
                // grid with its previous contents.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }


        private void dgrdtavolume_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        
                            // With the text at "Update", Page_Load skips its refill on later
                            // postbacks, so the values copied from the row below are not
                            // overwritten.
                            this.btnAddNew.Text = "Update";
                            this.txtGpfNo.Enabled = false;
                            this.txtGpfSuffix.Enabled = false;

                            // Each label ID must exist in the grid's item template; a missing one
                            // makes FindControl return null, and the exception from reading its
                            // Text is caught below.
                            this.txtTokenNo.Text = ((Label)e.Item.FindControl("lbldTokenNo")).Text;
                            this.txtdate.Text = ((Label)e.Item.FindControl("lbldDate")).Text;
                            this.txtfromdate.Text = ((Label)e.Item.FindControl("lbldFormDate")).Text;
                            this.txtAmount.Text = ((Label)e.Item.FindControl("lbldAmount")).Text;
                            this.txttodate.Text = ((Label)e.Item.FindControl("lbldToDate")).Text;
                            this.txtplace.Text = ((Label)e.Item.FindControl("lbldPlace")).Text;
                            BindDataGrid(this.txtGpfNo.Text, this.txtGpfSuffix.Text);
                            break;

                        
                    case "Delete":
                        // The row is deleted by the GPF number and suffix from the text boxes plus
                        // the token shown in that row.
                        _objTAVolume.DeleteTAVolume(this.txtGpfNo.Text, this.txtGpfSuffix.Text,Convert.ToInt64(((Label)e.Item.FindControl("lbldTokenNo")).Text));
                        BindDataGrid(this.txtGpfNo.Text, this.txtGpfSuffix.Text);
                        MessageAlert("Record Deleted!");
                        break;
                    case "Detail":
                        ((Label)e.Item.FindControl("lbldPlace")).Visible= true;
                        break;

                    default:
                        break;
                }
            }

            catch (Exception ex)
            {

                // Any failure from the three commands, including conversion of the token, ends up
                // on the error label.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        
        private void dgrdtavolume_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                // The delete link in cell 2 gets a confirm call whose false result cancels its
                // postback; the Detail check in cell 3 runs only for rows whose delete link text
                // is not "Delete".
                if (((LinkButton)(e.Item.Cells[2].FindControl("lnkDelete"))).Text == "Delete")
                {
                    string m_strScipt = "return fnconfirmation('Are you sure to Delete the Vendor')";
                    ((LinkButton)(e.Item.Cells[2].FindControl("lnkDelete"))).Attributes.Add("onclick", m_strScipt);
                }
                else if (((LinkButton)(e.Item.Cells[3].FindControl("lnkDetail"))).Text == "Detail")
                {
                    ((Label)(e.Item.FindControl("lbldPlace"))).Visible = true;
                    ((Label)(dgrdtavolume.FindControl("lbldPlace"))).Visible=true;
                }
            }
        }
        private void dgrdtavolume_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // A DataGrid does not change pages by itself, so the new index is stored and the grid
            // is rebound for that page.
            this.dgrdtavolume.CurrentPageIndex = e.NewPageIndex;

            BindDataGrid(this.txtGpfNo.Text, this.txtGpfSuffix.Text);
        }
        private string FormatGivenDate(string _strDate)
        {
            // Input with parts separated by '/', '-' or '.' has its first two parts swapped, so
            // "a-b-c" becomes "b/a/c"; any input that does not split into exactly three parts,
            // including empty input, gives an empty string.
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
    }
}
