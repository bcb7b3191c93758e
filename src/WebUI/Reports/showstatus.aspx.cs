/*
 * Shows a paged grid of the rows CommonBZ.GetLastuploaded returns for the month and year chosen in
 * two drop-down lists. Nothing is bound on load; the grid is filled only by the search button or a
 * page change, and each of these fetches the data again.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;

namespace bravoDor.WebUI.Reports
{
    public class showstatus : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList drpdownmnth;
        protected System.Web.UI.WebControls.DropDownList drpdownyr;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid dgItems1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
        public CommonBZ CommBZ = new CommonBZ();

    #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the page-change handler is attached
        /// before postback events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems1_PageIndexChanged);
        }
    #endregion

        #region CONTROL HANDLERS
        protected void Page_Load(object sender, System.EventArgs e)
        {
       
       
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // A new search starts at page 0, because the old index could lie beyond the page count
            // of the new result.
            dgItems1.CurrentPageIndex = 0;
            BindDatagrid();
        }
    #endregion

        #region USER DEFINED METHODS
        private void dgItems1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems1.CurrentPageIndex = e.NewPageIndex;
            BindDatagrid();
        }

        private void BindDatagrid()
        {
            // The DataGrid keeps no data source across postbacks, so every bind fetches again with
            // the current month and year selections.
            dgItems1.DataSource = CommBZ.GetLastuploaded(drpdownmnth.SelectedItem.Value, drpdownyr.SelectedItem.Value);
            dgItems1.DataBind();
        }
        #endregion

    } // END OF CLASS
}
