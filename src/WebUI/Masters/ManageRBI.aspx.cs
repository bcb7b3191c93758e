/*
 * Shows and saves one set of RBI contact details for the treasury office whose code is held in
 * session under TOCode. On the first request Page_Load reads the record through RBIContGet and
 * copies seven columns of its first row into text boxes. btnUpdate_Click sends the trimmed box
 * values back through RBIContIns. Both paths expect TOCode in session and show any exception text
 * in lblError.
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

    public partial class ManageRBI: System.Web.UI.Page
    {
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The boxes are filled only on the first request, so on postbacks they keep what
                // the user typed.
                if (!IsPostBack)
                {
                    lblError.Text = "";
                    lblSuccess.Text = "";
                    DataSet ds = new DataSet();
                    ds = bz.RBIContGet(Session["TOCode"].ToString());
                    // With no row the boxes stay empty, so the first save starts from blank
                    // fields; any rows after the first are ignored.
                    if(ds.Tables[0].Rows.Count >= 1)
                    {
                        txtEcsCode.Text = ds.Tables[0].Rows[0]["ECSCODE"].ToString();
                        txtUserNo.Text = ds.Tables[0].Rows[0]["USER_NO"].ToString();
                        txtUserName.Text = ds.Tables[0].Rows[0]["USER_NAME"].ToString();
                        txtSpon_Bbcode.Text = ds.Tables[0].Rows[0]["SPON_BBCOD"].ToString();
                        txtUserActNo.Text = ds.Tables[0].Rows[0]["USERACTNO"].ToString();
                        txtLedgerNo.Text = ds.Tables[0].Rows[0]["LEDGERNO"].ToString();
                        txtifsccode.Text = ds.Tables[0].Rows[0]["ifsc"].ToString();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                lblSuccess.Text = "";
                Boolean b = false;
                // Argument order matters: the office code goes seventh, between the ledger number
                // and the IFSC code.
                b = bz.RBIContIns(txtEcsCode.Text.Trim(), txtUserNo.Text.Trim(), txtUserName.Text.Trim(), txtSpon_Bbcode.Text.Trim(), txtUserActNo.Text.Trim(),txtLedgerNo.Text.Trim(),Session["TOCode"].ToString(),txtifsccode.Text.Trim());
                if (b == true)
                {
                    lblSuccess.Text = "RBI Details Updated Successfully........";
                }
                else
                {
                    lblError.Text = "Error: In Updation of RBI Details";
                }

            }
            catch(Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
    }
}
