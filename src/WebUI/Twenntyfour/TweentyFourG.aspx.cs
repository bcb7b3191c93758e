/*
 * Loads and saves one header record keyed by the session value TOCode. On the first request the
 * page fetches the record through AdminBZ.GetITHeader and copies the first row into the text
 * boxes, or leaves them empty when nothing comes back. It stores "U" or "I" in the hidden field
 * hidval, so the choice between update and insert survives the postback. btnsave_Click sends that
 * flag, every field and TOCode to AdminBZ.GForm and reports its boolean result. Cancel returns to
 * the admin home page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using System.Transactions;
using System.Data.OleDb;

namespace bravoDor.WebUI.Twenntyfour
{
    public partial class TweentyFourG : System.Web.UI.Page
    {
        /// <summary>
        /// A new instance is created on each request, so nothing held here carries over between
        /// page load and postback; only controls and Session do.
        /// </summary>
        AdminBZ ObjG = new AdminBZ();
        DataTable dtForm = new DataTable();
        Security objsec = new Security();
        /// <summary>
        /// Holds the reader from GetITHeader just long enough for dtForm.Load to read it into the
        /// table.
        /// </summary>
        SqlDataReader drform;
        string mode;
        protected void Page_Load(object sender, EventArgs e)
        {
            // These client-side key handlers are attached on every request, postbacks included. A
            // false return from numeralsOnly cancels the keystroke.
            txtPincode.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtCode.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtstd.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtresPin.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtresCode.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtresstd.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtresMobile.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            txtFinance.Attributes.Add("onkeypress", "return numeralsOnly(event)");


            // Fields are filled only on the first load. On a postback, running this block would
            // overwrite the user's edits before btnsave_Click reads them.
            if (!IsPostBack)
            {
                try
                {

                    // If TOCode is missing from Session, ToString throws, and the catch below
                    // shows the message instead of filling the form.
                    drform = ObjG.GetITHeader(Session["TOCode"].ToString());
                    dtForm.Load(drform);

                    // Only row 0 is read; any further rows returned are ignored.
                    if (dtForm.Rows.Count != 0)
                    {
                        // "U" marks an existing record; the save handler forwards this value as
                        // the first GForm argument.
                        hidval.Value = "U";

                        txtAccount.Text = dtForm.Rows[0]["AccountsOfficeIdentificationNo"].ToString();
                        txtoffice.Text = dtForm.Rows[0]["Aoname"].ToString();
                        txtAddress1.Text = dtForm.Rows[0]["AOAddressLine1"].ToString();
                        txtAddress2.Text = dtForm.Rows[0]["AOAddressLine2"].ToString();
                        txtAddress3.Text = dtForm.Rows[0]["AOAddressLine3"].ToString();
                        txtAddress4.Text = dtForm.Rows[0]["AOAddressLine4"].ToString();

                        txtCity.Text = dtForm.Rows[0]["AOCity"].ToString();
                        txtstate.Text = dtForm.Rows[0]["AOState"].ToString();
                        txtPincode.Text = dtForm.Rows[0]["AOPin"].ToString();
                        txtCode.Text = dtForm.Rows[0]["StdCode"].ToString();
                        txtstd.Text = dtForm.Rows[0]["PhoneNo"].ToString();
                        txtEmail.Text = dtForm.Rows[0]["EmailID"].ToString();

                        txtresname.Text = dtForm.Rows[0]["ResponsibalePersonName"].ToString();
                        txtreDestination.Text = dtForm.Rows[0]["ResponsibalePersonDesignation"].ToString();

                        txtresAddress1.Text = dtForm.Rows[0]["ResponsibalePersonAddress1"].ToString();
                        txtresAddress2.Text = dtForm.Rows[0]["ResponsibalePersonAddress2"].ToString();
                        txtresAddress3.Text = dtForm.Rows[0]["ResponsibalePersonAddress3"].ToString();
                        txtresAddress4.Text = dtForm.Rows[0]["ResponsibalePersonAddress4"].ToString();
                        txtresCity.Text = dtForm.Rows[0]["ResponsibalePersonCity"].ToString();
                        txtresCode.Text = dtForm.Rows[0]["ResponsibalePersonStdCode"].ToString();
                        txtresstd.Text = dtForm.Rows[0]["ResponsibalePersonPhoneno"].ToString();
                        txtresEmail.Text = dtForm.Rows[0]["ResponsibalePersonEmailID"].ToString();
                        txtresMobile.Text = dtForm.Rows[0]["ResponsibalePersonMobileno"].ToString();

                        txtStateName.Text = dtForm.Rows[0]["StateName"].ToString();

                        txtministry.Text = dtForm.Rows[0]["MinistryDepartmentName"].ToString();
                        txtSubMinistry.Text = dtForm.Rows[0]["SubMinistryName"].ToString();

                        txtresPin.Text = dtForm.Rows[0]["ResponsiblepersonPin"].ToString();
                        txtFinance.Text = dtForm.Rows[0]["Financialyear"].ToString();
                        txtresState.Text = dtForm.Rows[0]["ResponsibalePersonState"].ToString();
                        txtCategory.Text = dtForm.Rows[0]["AOCategory"].ToString();
                        txtPAO.Text = dtForm.Rows[0]["PAORegistrationNo"].ToString();

                        btnsave.Text = "UPDATE";
                    }
                    else
                    {
                        btnsave.Text = "SAVE";
                        hidval.Value = "I";
                    }
                }
                catch (Exception ex)
                {
                    // The error message is shown. If the exception came before hidval was set,
                    // both hidval and the button caption keep their markup values.
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }

        }
        protected void btnsave_Click(object sender, EventArgs e)
        {
            try
            {
                bool Gans = false;

                // Arguments are positional and must match GForm's parameter order, which differs
                // from the order the data was loaded in. For example, txtFinance and txtCategory
                // come before txtresPin and the responsible person's address lines.
                Gans = ObjG.GForm(hidval.Value, txtAccount.Text, txtoffice.Text, txtAddress1.Text, txtAddress2.Text, txtAddress3.Text,
                    txtAddress4.Text, txtCity.Text, txtstate.Text, txtPincode.Text, txtCode.Text, txtstd.Text, txtEmail.Text,
                txtresname.Text, txtreDestination.Text, txtFinance.Text, txtCategory.Text, txtresPin.Text, txtresAddress1.Text, txtresAddress2.Text, txtresAddress3.Text, txtresAddress4.Text, txtresCity.Text, txtresState.Text, txtresCode.Text, txtresstd.Text, txtresEmail.Text, txtresMobile.Text, txtStateName.Text, txtministry.Text, txtSubMinistry.Text, txtPAO.Text,
                Session["TOCode"].ToString());

                // A false result only shows "Data not saved". Exceptions from GForm or a missing
                // TOCode go to ErrorLabel1 instead.
                if (Gans == true)
                {
                    lblError.Text = "Data has been saved Sucessfully";
                }
                else
                {
                    lblError.Text = "Data not saved";
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message.ToString();
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // The relative path goes up from the Twenntyfour folder into the sibling Admin folder.
            Response.Redirect("../Admin/AdminHome.aspx");
        }
    }
}
