/*
 * Lists the vouchers stored for the token in Session["tokenno"], lets the user add and delete them
 * through EarthBZ, and keeps a grand total. Each change runs FillDataGrid, which reloads dttable
 * and rebinds the grid, then CalGrandTotal, which sums the Amount column into _gtotal,
 * ViewState["gTotal"] and lblgtotal. Both must run in that order within one request. Errors are
 * rethrown as ApplicationException with only the message, except in the grid command handler,
 * which writes the message to the response.
 */
namespace bravoDor.WebUI.UserControls
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using bravoDor.BusinessRules;

    /// <summary>
    ///		Summary description for ContingencyVoucher.
    /// </summary>
    public class ContingencyVoucher : System.Web.UI.UserControl
    {
        private bravoDor.BusinessRules.EarthBZ objVouchers = new bravoDor.BusinessRules.EarthBZ();
        private DataTable dttable;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqVoucherNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqAmount;
        /// <summary>
        /// Starts at zero each request because the control is created afresh; CalGrandTotal adds
        /// onto it, so a second call in the same request would count the rows twice.
        /// </summary>
        protected double _gtotal;
        protected System.Web.UI.WebControls.Label lblVoucherNo;
        protected System.Web.UI.WebControls.TextBox txtVoucherNo;
        protected System.Web.UI.WebControls.Label lblvamount;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.Label lblOfficeName;
        protected System.Web.UI.WebControls.TextBox txtOfficeName;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Label lblgtotal;
        protected System.Web.UI.WebControls.DataGrid dgrdVouchers;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                FillDataGrid();

                //============ TO CALCULATE GRAND TOTAL============= 
                CalGrandTotal();                
                
            }

            // Added on every request, postbacks included.
            this.Attributes.Add("onload", "ShowContencyVoucher();");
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
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdVouchers.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdVouchers_ItemCommand);

        }
        #endregion

        public void ctrlVisible()
        {
            dgrdVouchers.Visible = true;
        }
        //===========for finding the grand total================
        public string GetGrandTotal
        {

            get
            {
                // Gives "0" until a total has been computed.
                if (this.ViewState["gTotal"] == null)
                {
                    return "0";
                }
                else
                {
                    return this.ViewState["gTotal"].ToString();
                }
            }
        }

        /// <summary>
        /// Example: amounts 100 and 250 give 350, shown as "Grand Total:- 350". With no rows the
        /// total resets to 0; if dttable was not filled in this request, the null access is
        /// rethrown as ApplicationException.
        /// </summary>
        public void CalGrandTotal()
        {
            lblgtotal.Visible = true;
            try
            {
                if (dttable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dttable.Rows)
                    {
                        _gtotal += Convert.ToDouble(dr["Amount"].ToString());
                        this.ViewState["gTotal"] = _gtotal;
                    }
                }
                else
                {
                    _gtotal = 0;
                    this.ViewState["gTotal"] = _gtotal;
                }

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            lblgtotal.Text = "Grand Total:- " + _gtotal.ToString();

        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {

                // The amount must be a whole number; text such as "12.50" makes Convert.ToInt32
                // throw, and the inputs are then left as they were.
                objVouchers.InsertVouchers(Convert.ToInt64(Session["tokenno"]), Convert.ToInt32(txtAmount.Text.Trim()),
                    txtVoucherNo.Text.Trim(), txtOfficeName.Text.Trim());
                txtVoucherNo.Text = "";
                txtAmount.Text = "";
                txtOfficeName.Text = "";
                FillDataGrid();
                CalGrandTotal();
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

        private void FillDataGrid()
        {
            try
            {
                dttable = objVouchers.DisplayVouchers(Convert.ToInt64(Session["tokenno"]));
                dgrdVouchers.DataSource = dttable;
                dgrdVouchers.DataBind();
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

        private void DeleteVoucher(string VoucherId)
        {
            try
            {
                objVouchers.DeleteVouchers(Convert.ToInt64(Session["tokenno"]), Convert.ToInt64(VoucherId));
                FillDataGrid();
                CalGrandTotal();
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }

        }

        private void dgrdVouchers_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                // Only the "Delete" command is handled; the voucher id is the grid's data key for
                // the clicked row.
                if (e.CommandName == "Delete")
                {
                    DeleteVoucher(dgrdVouchers.DataKeys[e.Item.ItemIndex].ToString());
                }

            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }  

       

    }
}
