/*
 * Lists ECS credit history in GridView1 for a from/to date range and the session's TOCode,
 * rebinding on the button click and on each grid page change.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Linq;

namespace bravoDor.WebUI.Admin
{
    public partial class ECSHistory : System.Web.UI.Page
    {
        CommonBZ common = new CommonBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                // Turns dd/MM/yyyy text into MM/dd/yyyy by swapping the first two fields. Blank
                // input gives an empty string, and non-blank text shorter than 10 characters
                // throws, which BindGrid shows in ErrorLabel1.
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }
        public void BindGrid(string TOCode)
        {
            try
            {
                DataSet dsResult = common.ECSCreditHistoryDetails(FormateGivenDate(txtFromDate.Text),FormateGivenDate(txtToDate.Text),Session["TOCode"].ToString());
                // CopyToDataTable throws on an empty sequence, so an empty result is replaced by a
                // cloned table with the same columns and no rows.
                DataTable dtfinal = dsResult.Tables[0].Rows.Count > 0 ? dsResult.Tables[0].AsEnumerable().Distinct().CopyToDataTable() : dsResult.Tables[0].Clone();
                GridView1.DataSource = dtfinal;
                GridView1.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            BindGrid(Session["TOCode"].ToString());
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The query is rerun with whatever dates are in the text boxes now.
            GridView1.PageIndex = e.NewPageIndex;
            BindGrid(Session["TOCode"].ToString());
        }
    }
}
