/*
 * Lists financial year records in a paged grid and adds a new year typed into a text box through
 * MasterBZ. The grid is bound on the first request, after a successful save and on every page
 * change, each time from a fresh Fin_YearGetForManage call. Load_GridView clears both message
 * labels, so a caller must set its own message after it runs.
 */
namespace bravoDor.WebUI.Masters
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using SystemFrameworks;
    using BusinessRules;

    public partial class ManageFin_Year :System.Web.UI.Page
    {
        Security sec = new Security();
        /// <summary>
        /// Business-layer object that supplies both the insert call and the grid data for this
        /// page.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the grid keeps its rows from view state, so it is fetched here only on
            // the first request.
            if (!IsPostBack)
            {
                Load_GridView();
                
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try{
            lblError.Text = "";
            lblSuccess.Text = "";
            if(txtYear.Text.Trim() != "")
            {
                Boolean b = false;
                // Only the trimmed text is sent, and a true result is treated as success.
                b = bz.Fin_YearInsForManage(txtYear.Text.Trim());
                if ( b == true)
                {
                    // Rebinding comes first because Load_GridView blanks lblSuccess, so the
                    // message has to be set after it.
                    Load_GridView();
                    lblSuccess.Text = "Financial Year Details Updated Successfully........";
                 }
                else
                {
                    lblError.Text = "Error: In Updation of  Financial Year Details";
                }
            }
            else
            {
                lblError.Text = "Enter Financial Year";
            }
            }
            catch(Exception ex)
            {
                lblError.Text = ex.Message;
            }
            
            
            
        }

        private void Load_GridView()
        {
            try
            {
                lblError.Text = "";
                lblSuccess.Text = "";
                DataSet ds = new DataSet();
                ds = bz.Fin_YearGetForManage();
                grdFin_Year.DataSource = ds.Tables[0];
                grdFin_Year.DataBind();
            }
            catch(Exception ex)
            {
                lblError.Text = ex.Message;
            }
            
        }
        protected void grdFin_Year_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                lblError.Text = "";
                DataSet ds = new DataSet();
                ds = bz.Fin_YearGetForManage();
                grdFin_Year.DataSource = ds.Tables[0];
                // PageIndex is set before DataBind so the grid renders the requested page;
                // clicking page 3 binds with NewPageIndex 2, since the index is zero-based.
                grdFin_Year.PageIndex = e.NewPageIndex;
                grdFin_Year.DataBind();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
    }
}
