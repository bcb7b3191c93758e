/*
 * Shows the TNTC70A report in frame1, filtered by a BAS code, a unit code, a date range and the
 * office code. On the first request, Page_Load fills the two drop-down lists from a MasterBZ
 * instance. Later, btnView_Click reads the selected values and swaps both dates from
 * day/month/year to month/day/year. It then writes the report viewer address to the frame's src,
 * and any exception is written HTML-encoded to the response.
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
using bravoDor.DataAccess;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.MiseReports
{
    public class TNTC70A : System.Web.UI.Page
    {

        #region VARIABLES DECLARED

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected System.Web.UI.WebControls.TextBox txtTODate;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate0;
        protected System.Web.UI.WebControls.Label lblBAS;
        protected System.Web.UI.WebControls.DropDownList DDLBAS;
        protected System.Web.UI.WebControls.RequiredFieldValidator RfvBAS;
        protected System.Web.UI.WebControls.Label lblUnit;
        protected System.Web.UI.WebControls.DropDownList DDLUnit;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvunit;
        protected System.Web.UI.WebControls.Button btnView;
        protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        //Instantiate the MasterBZ object
        MasterBZ BZ = new MasterBZ();

        #endregion VARIABLES DECLARED

        #region PAGE LOAD HANDLER
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Binding only on the first request lets ViewState keep the user's choices across the
            // postback. Rebinding on every load would rebuild DDLBAS and DDLUnit and drop the
            // selection before btnView_Click reads it.
            if (!IsPostBack)
            {
                bindBAS();
                bindUnit();
            }
        }
        #endregion

        #region METHODS

        //this method will bind the BAS code
        public void bindBAS()
        {
            DataSet ds;
            // A DataSet bound without a DataMember uses its first table, which must have Desc and
            // BASCode columns or DataBind throws. The description is shown, and the code is sent
            // as the BAS parameter.
            ds = BZ.BASGet();
            DDLBAS.DataSource = ds;
            DDLBAS.DataTextField = "Desc";
            DDLBAS.DataValueField = "BASCode";
            DDLBAS.DataBind();

        }
        //this method will bind the Unit code
        public void bindUnit()
        {
            DataSet ds;
            // Same binding as bindBAS, but against UnitCodeGet, so the first table needs Desc and
            // UnitCode columns. The UnitCode value becomes the Unit parameter of the report query.
            ds = BZ.UnitCodeGet();
            DDLUnit.DataSource = ds;
            DDLUnit.DataTextField = "Desc";
            DDLUnit.DataValueField = "UnitCode";
            DDLUnit.DataBind();
        }


        //This method will reformat the date
        private string FormateGivenDate(string _strDate)
        {
            string _strReturnDate = "";
            // Same positional swap as the other report pages, so 07/04/yyyy returns 04/07/yyyy and
            // blank input returns an empty string. Non-blank text under ten characters throws
            // ArgumentOutOfRangeException, which btnView_Click catches.
            if (_strDate.Trim().Length > 0)
            {
                _strReturnDate = _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            return _strReturnDate;
        }

        #endregion

        #region CONTROL HANDLERS
        protected void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Date slicing, a missing Session["TOCode"] or an empty list all throw inside this
                // try. SelectedItem is null when a list has no items, so .Value fails. In each
                // case frame1 keeps its previous src.
                string strFromDate = FormateGivenDate(txtFromDate.Text);
                string strToDate = FormateGivenDate(txtTODate.Text);
                string strVillagecode = Session["TOCode"].ToString();
                // The query carries the BAS and unit codes from the lists' Value fields, then the
                // swapped dates, then the office code.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fTNTC70A&rs:Command=Render&BAS=" + DDLBAS.SelectedItem.Value + "&Unit=" + DDLUnit.SelectedItem.Value + "&FromDate=" + strFromDate + "&TODate=" + strToDate + "&TOCode=" + strVillagecode + "";

            }
            catch (Exception ex)
            {
                Response.Write(Server.HtmlEncode(ex.Message));
            }
        }
        #endregion
    }
}
