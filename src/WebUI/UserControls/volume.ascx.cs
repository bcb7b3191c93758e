/*
 * Offers a drop-down of volume pages for the bill type and DPCode held in session, loaded from
 * CommonBZ.VolumePagesGet on first load. Each item takes its text from VolumeDesc and its value
 * from FormUrl. Picking an item redirects to that URL, and the back link returns to the audit
 * default page.
 */
namespace bravoDor.WebUI.UserControls
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using bravoDor.Common;
    using bravoDor.BusinessRules;
    using bravoDor.WebUI;

    public partial class volume : System.Web.UI.UserControl
    {
        CommonBZ common = new CommonBZ();
        protected BillInfo billinfo1;
        protected PersonalDetails per;
        /// <summary>
        /// Holds the bill type only for the first-load binding; it is not kept across postbacks.
        /// </summary>
        private string btype;
        protected System.Web.UI.WebControls.RequiredFieldValidator RfdSuffix2;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDeductionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvMcNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected System.Web.UI.WebControls.Label lblvolume;
        protected System.Web.UI.WebControls.DropDownList drpvolume;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.Image imgback;
        protected System.Web.UI.WebControls.LinkButton lnkbtnback;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string dpcode;
            DataTable dtable;
            if (!this.Page.IsPostBack)
            {
                // Without BillTypeForVolume the list stays unbound. With it, Session["DPCode"]
                // must also be set, because ToString is called on it.
                if (Session["BillTypeForVolume"] != null)
                {
                    dpcode = Session["DPCode"].ToString();
                    btype= Session["BillTypeForVolume"].ToString();                   
                    dtable = common.VolumePagesGet(btype, dpcode);
                    drpvolume.DataSource = dtable;
                    drpvolume.DataTextField = "VolumeDesc";
                    drpvolume.DataValueField = "FormUrl";
                    drpvolume.DataBind();

                    // The placeholder is inserted after DataBind, so it sits at index 0 and is not
                    // replaced by the bound rows.
                    drpvolume.Items.Insert(0, new ListItem("--Select--", "0"));

                    drpvolume.SelectedIndex = 0;
                }

            }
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        protected void drpvolume_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the --Select-- placeholder, so choosing it does not redirect.
            if (drpvolume.SelectedIndex > 0)
            {
                Response.Redirect(drpvolume.SelectedValue);
            }
            
        }

        protected void lnkbtnback_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../audit/AuditDefault.aspx");
        }
    }
}
