/*
 * Lists the ECS batches for the session's TO code in a paged grid and removes one batch when its
 * row link is clicked. Every bind, whether on first load, on paging or after a removal, calls
 * GVEcsdata, which re-queries the business layer instead of reusing earlier data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Masters
{
    public partial class ECSBatchRemove : System.Web.UI.Page
    {
        MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    GVEcsdata();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }
        public void GVEcsdata()
        {
            SqlDataReader dr = null;
            DataTable dt = new DataTable();
            dr = bz.GetECSBatchData(Session["TOCode"].ToString());
            dt.Load(dr);
            gvecsbatch.DataSource = dt;
            gvecsbatch.DataBind();
        }
        /// <summary>
        /// The grid is bound by hand, so changing the page needs the index set and the data
        /// re-fetched. Exceptions here are not caught.
        /// </summary>
        protected void gvecsbatch_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvecsbatch.PageIndex = e.NewPageIndex;
            GVEcsdata();
        }
        protected void lnkbatch_Click(object sender, EventArgs e)
        {
            try
            {
                LinkButton lnk = (LinkButton)sender;
                // The link's naming container is the grid row that holds it, which gives the token
                // label of the same row.
                GridViewRow gvr = (GridViewRow)lnk.NamingContainer;
                Label lblToken = (Label)gvr.FindControl("lbltoken");
                // Non-numeric token text makes Convert.ToInt64 throw before UpdateBatch is called,
                // and the catch below shows the message.
                long tokenNo = Convert.ToInt64(lblToken.Text);


                bool blresult;
                blresult = bz.UpdateBatch(tokenNo);


                // The grid is refreshed before the alert is registered, so the alert shows over
                // the updated list whatever the result.
                GVEcsdata();
                
                
               
                if (blresult == true)
                {
                    // With addScriptTags set to true, ScriptManager wraps the script in script
                    // tags itself. This also works on partial-page postbacks.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alertmessage", "javascript:alert('Remove Sucessfully')", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alertmessage", "javascript:alert('Remove Faliure')", true);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
    }
}
