/*
 * Shows one employee's FBF claim history, keyed by the GPF number and suffix held in session. On
 * every load, AutoFill_IdSuffix copies session values into the header text boxes and looks up the
 * employee's name, designation, department and sanction order. BindDataGrid then queries the FBF
 * detail again from those text boxes and binds the grid. While the grid binds,
 * dgrdfbfvolume_ItemDataBound turns each row's claim-type code into readable text. Any exception
 * is caught and its message shown in ErrorLabel1.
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
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;

namespace bravoDor.WebUI.PreAudit
{
    public class FBFVolume : Page
    {
        CommonBZ _objcommon;

        protected TopHeader TopHeader1;
        protected Label lblGPFNo;
        protected TextBox txtGPFNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblGPFSuffix;
        protected TextBox txtGPFSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblGODate;
        protected TextBox txtGODate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblGONo;
        protected TextBox txtGONo;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected Label lblEmpName;
        protected TextBox txtEmpName;
        protected Label lblDesig;
        protected TextBox txtDesig;
        protected Label lblDept;
        protected TextBox txtDept;
        protected DataGrid dgrdfbfvolume;
        protected ValidationSummary valid;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {

            // AutoFill_IdSuffix must run first, because BindDataGrid reads the GPF number and
            // suffix from the text boxes it fills; both run on every request, postbacks included.
            AutoFill_IdSuffix();
            BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
        }

        protected override void OnInit(EventArgs e)
        {
            // Wiring the handler here attaches ItemDataBound before Page_Load calls DataBind, so
            // every row gets its claim-type text.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            dgrdfbfvolume.ItemDataBound += new DataGridItemEventHandler(dgrdfbfvolume_ItemDataBound);
        }

        private void AutoFill_IdSuffix()
        {
            _objcommon = new CommonBZ();

            try
            {
                // A missing session key makes ToString throw NullReferenceException, which the
                // catch below reports; text boxes set before the failure keep their new values.
                txtTokenNo.Text = Session["tokenno"].ToString();
                txtGPFNo.Text = Session["GpfNo"].ToString();

                // Only the text before the first space is kept as the suffix, so "ABC DEF" gives
                // "ABC"; a value with no space is used whole.
                string[] gpfNoSuffix = Session["GpfSuffix"].ToString().Split(' ');
                txtGPFSuffix.Text = gpfNoSuffix[0].ToString();
    
                using (SqlDataReader dr = _objcommon.GetPersonalDetail(txtGPFNo.Text, txtGPFSuffix.Text))
                {
                    // Only the first row is read; if none comes back, the name, designation and
                    // department boxes are left as they were.
                    if (dr.Read())
                    {
                        txtEmpName.Text = dr["EmpName"].ToString();
                        txtDesig.Text = dr["EmpDesignation"].ToString();
                        txtDept.Text = dr["Dept"].ToString();
                    }
                }


                DataTable dt = _objcommon.GetFBFDetail(txtGPFNo.Text,txtGPFSuffix.Text);


                if (dt.Rows.Count > 0)
                {
                    // Each row overwrites the same two boxes, so the sanction order and date of
                    // the last returned row are the ones shown.
                    foreach (DataRow dRow in dt.Rows)
                    {
                        txtGONo.Text = dRow["SanctionOrder"].ToString();
                        txtGODate.Text = dRow["SanctionDate"].ToString();

                    }
                }
            }

            catch (Exception ex)
            {
                // The page still renders, with the exception message in place of the missing data.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {

                _objcommon = new CommonBZ();
                dgrdfbfvolume.Visible = true;
                // Takes the number and suffix from the text boxes set by AutoFill_IdSuffix, so the
                // FBF detail is queried a second time on each load.
                dgrdfbfvolume.DataSource = _objcommon.GetFBFDetail(txtGPFNo.Text, txtGPFSuffix.Text);
                dgrdfbfvolume.DataBind();

                // The footer is shown only when the grid is empty: 0 items gives ShowFooter true,
                // and 3 items gives false.
                dgrdfbfvolume.ShowFooter = (dgrdfbfvolume.Items.Count > 0 ? false : true);

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }private void dgrdfbfvolume_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            // Header, footer and pager rows are skipped, since only data rows hold the
            // lbldTypeofClaim label.
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                DataGridItem dr = e.Item;
                string typeofclaim = ((Label)dr.FindControl("lbldTypeofClaim")).Text;

                // Code "1" becomes "Immediate Relief"; any other text, including empty, becomes
                // "Final Settlement", so "2" shows as "Final Settlement".
                if (typeofclaim.Equals("1"))
                {
                    ((Label)dr.FindControl("lbldTypeofClaim")).Text = "Immediate Relief";
                }
                else
                {
                    ((Label)dr.FindControl("lbldTypeofClaim")).Text = "Final Settlement";   
                }
                


              }

        }
    }

}
