/*
 * Maintains Refp records, each identified in the form by a code and a nature, through one edit
 * form and a paged grid. Lists come from RefpBZ readers loaded into a shared DataTable, which
 * starts empty on every request because the page object is rebuilt each time. Selecting a grid row
 * fills the form, locks the code and nature, and changes the Save button's caption to UPDATE. That
 * caption alone records insert or update mode, and btnSave_Click reads it back. Clear restores
 * insert mode, and both save and delete rebind the grid from RefpBZ afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data;

namespace bravoDor.WebUI.Admin
{
    public class Refp : System.Web.UI.Page
    {
        protected HtmlForm RefpForm;
        protected StripHeader StripHeader1;
        protected Label lblFormTitle;
        protected HiddenField hidval;
        protected Label lblCode;
        protected TextBox txtCode;
        protected RequiredFieldValidator RfvCode;
        protected Label lblSubject;
        protected TextBox txtSub;
        protected Label lblNATR;
        protected DropDownList DDLNature;
        protected Label lblSNO;
        protected TextBox txtSNO;
        protected Label LblErr;
        protected Button btnSave;
        protected Button btnClear;
        protected Button btnDelete;
        protected Button btnsearch;
        protected GridView GVRefp;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        string Mode;

        /// <summary>
        /// Holds the reader returned by the most recent RefpBZ call; each use loads it straight
        /// into dt.
        /// </summary>
        SqlDataReader dr;

        Security ObjSec = new Security();

        RefpBZ objRef = new RefpBZ();
        /// <summary>
        /// Shared by every binding method in a request; methods that reload it clear its rows
        /// first, except where it is still empty.
        /// </summary>
        DataTable dt = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The client-side numeralsOnly script filters key presses in the sort order box; the
            // server still checks the value with int.TryParse on save.
            txtSNO.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            if (!IsPostBack)
            {
                // The nature list is bound before the grid because both use dt and GVRefpbind
                // clears its rows; the drop-down copies its items at DataBind, so it keeps its
                // entries.
                DDLNaturebind();
                GVRefpbind();

            }


        }

        //******************************************
        // Name of the Function : DDLNaturebind
        // Purpose  : For Binding the Nature Details.
        //***************************************************

        public void DDLNaturebind()
        {

            dr = objRef.Get_Nature();
            dt.Load(dr);
            DDLNature.DataSource = dt;
            // No DataValueField is set, so each item's value equals its Nature text;
            // GVRefp_Command relies on this when it finds an item by value.
            DDLNature.DataTextField = "Nature";

            DDLNature.DataBind();
        }

        //******************************************
        // Name of the Function : GVRefpbind
        // Purpose  : For Binding the Refp Details.
        //***************************************************
        public void GVRefpbind()
        {


            dr = objRef.Getrefp2();
            // Rows are cleared so this load does not add to rows from an earlier bind, such as the
            // nature list on first load.
            dt.Rows.Clear();
            dt.Load(dr);
            GVRefp.DataSource = dt;
            GVRefp.DataBind();

        }
        //******************************************
        // Name of the Function : GVRefp_Page
        // Purpose  : For Binding the Refp Details using grid paging.
        //***************************************************

        protected void GVRefp_Page(object sender, GridViewPageEventArgs e)
        {
            // After the page index changes the grid is rebound from the full list, so a search
            // filter is not kept across pages.
            GVRefp.PageIndex = e.NewPageIndex;

            GVRefpbind();
        }

        //******************************************
        // Name of the Function : GVRefp_Command
        // Purpose  : For retrieving the Refp Details using code and Nature.
        //***************************************************
        protected void GVRefp_Command(object sender, GridViewCommandEventArgs e)
        {
            LblErr.Text = "";
            if (e.CommandName == "SelectCode")
            {
                string[] arg = new string[2];
                // The command argument holds the code and the nature separated by a semicolon; for
                // example, A1;X gives code A1 and nature X. An argument without a semicolon throws
                // at arg[1].
                arg = e.CommandArgument.ToString().Split(new Char[] { ';' });

                dr = objRef.Getrefp2bycode(arg[0].ToString(), arg[1].ToString());

                // dt is still empty on this postback, so row 0 is the record just looked up.
                dt.Load(dr);
                if (dt.Rows.Count != 0)
                {
                    txtSub.Text = dt.Rows[0]["SUBJECT"].ToString();
                    txtSNO.Text = dt.Rows[0]["SortOrderNo"].ToString();
                    txtCode.Text = dt.Rows[0]["CODE"].ToString();
                    string DDLtxt = dt.Rows[0]["NATR"].ToString();
                    ListItem DDIL = DDLNature.Items.FindByValue(DDLtxt);
                    // IndexOf returns -1 when no item matches, which clears the selection.
                    DDLNature.SelectedIndex = DDLNature.Items.IndexOf(DDIL);
                    // The code and nature identify the record, so they stay locked while editing;
                    // btnClear_Click unlocks them.
                    txtCode.Enabled = false;
                    DDLNature.Enabled = false;
                    btnSave.Text = "UPDATE";
                }
            }
        }
        //******************************************
        // Name of the Function : btnSave_Click
        // Purpose  : For inserting and updating the Refp Details.
        //***************************************************
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // All three text fields are checked as one string, so one bad value rejects the whole
            // save.
            if (!ObjSec.PreventSqlInjection(txtCode.Text + txtSub.Text + txtSNO.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            bool dataresult = false;
            int intSerialNo = 0;
            // An empty sort order becomes 0 before parsing, so leaving the box blank is allowed.
            if (txtSNO.Text == null || txtSNO.Text == "")
            {
                txtSNO.Text = "0";
            }
            int intSortOrderNo;
            if (!int.TryParse(txtSNO.Text, out intSortOrderNo))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // The button caption decides the mode: UPDATE after a grid selection, Save otherwise.
            if (btnSave.Text == "UPDATE")
            {
                Mode = "U";
                // An update always passes serial number 0 together with the locked code and
                // nature.
                dataresult = objRef.Refp2(intSerialNo, Mode, txtCode.Text, DDLNature.SelectedItem.Text, txtSub.Text, Convert.ToInt32(txtSNO.Text));
                if (dataresult == true)
                {
                    // The code is HTML-encoded before it goes into the label.
                    LblErr.Text = HttpUtility.HtmlEncode(txtCode.Text) + " has been updated Sucessfully";
                    btnSave.Text = "Save";
                    hidval.Value = "";
                    GVRefpbind();

                }
                else
                {
                    // A false result is reported as an already existing code and nature pair.
                    LblErr.Text = HttpUtility.HtmlEncode(txtCode.Text) + " and  " + HttpUtility.HtmlEncode(DDLNature.SelectedItem.Text) + "  Already Exist";
                }
            }
            else if (btnSave.Text == "Save")
            {
                btnSave.Text = "Save";
                Mode = "I";
                // An empty hidden value (after Clear or an update) leaves intSerialNo at 0.
                int.TryParse(hidval.Value, out intSerialNo);
                dataresult = objRef.Refp2(intSerialNo, Mode, txtCode.Text, DDLNature.SelectedItem.Text, txtSub.Text, Convert.ToInt32(txtSNO.Text));
                if (dataresult == true)
                {
                    LblErr.Text = HttpUtility.HtmlEncode(txtCode.Text) + " has been saved Sucessfully";

                    GVRefpbind();

                }
                else
                {
                    LblErr.Text = HttpUtility.HtmlEncode(txtCode.Text) + " and  " + HttpUtility.HtmlEncode(DDLNature.SelectedItem.Text) + "  Already Exist";
                }
            }



        }
        //******************************************
        // Name of the Function : btnDelete_Click
        // Purpose  : For deleting  the Refp Details using code and Nature.
        //Since the Refp(table) maintains serialno as primary key, the deletion depends upon the code and Nature.
        //***************************************************
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            if (!ObjSec.PreventSqlInjection(txtCode.Text + txtSub.Text + txtSNO.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            bool dataresult = false;

            // Deletes by the code and the selected nature's text, the pair shown in the form.
            dataresult = objRef.Getrefp2delete(txtCode.Text, DDLNature.SelectedItem.Text);

            if (dataresult == true)
            {
                LblErr.Text = HttpUtility.HtmlEncode(txtCode.Text) + " has been delete Sucessfully";
                GVRefpbind();
                // On success the subject, nature and sort order are reset, while the code box, its
                // lock and the button caption keep their current state.
                txtSub.Text = "";
                DDLNature.SelectedIndex = 0;
                txtSNO.Text = "";
            }

            else
            {
                LblErr.Text = "Data does not delete";
            }



        }
        //******************************************
        // Name of the Function : GVRefp_RowDeleting
        // Purpose  : For deleting  the Refp Details using code and Nature in grid view.
        //Since the Refp(table) maintains serialno as primary key, the deletion depends upon the code and Nature.
        //***************************************************
        protected void GVRefp_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            LblErr.Text = "";
            // Data key values 0 and 1 are read as the code and the nature, in the order the grid
            // declares its keys.
            string code = GVRefp.DataKeys[e.RowIndex].Values[0].ToString();
            string Nature = GVRefp.DataKeys[e.RowIndex].Values[1].ToString();
            objRef.Getrefp2delete(code, Nature);
            GVRefpbind();
        }
        //******************************************
        // Name of the Function : btnClear_Click
        // Purpose  : For clearing the details in the controls.
        //***************************************************
        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Returns the form to insert mode; the Save caption and the re-enabled code and nature
            // are what btnSave_Click and GVRefp_Command check and change.
            txtSub.Text = "";
            txtSNO.Text = "";
            txtCode.Text = "";
            DDLNature.SelectedIndex = 0;
            hidval.Value = "";
            LblErr.Text = "";
            btnSave.Text = "Save";
            txtCode.Enabled = true;
            DDLNature.Enabled = true;
            GVRefpbind();
        }

        //******************************************
        // Name of the Function : btnsearch_Click
        // Purpose  : For retrieving the Refp Details based on code.
        //***************************************************
        protected void btnsearch_Click(object sender, EventArgs e)
        {
            if (!ObjSec.PreventSqlInjection(txtCode.Text + txtSub.Text + txtSNO.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            LblErr.Text = "";

            // Search loads every record and filters it in memory with a DataView instead of
            // running a new query.
            dr = objRef.Getrefp2();
            dt.Rows.Clear();
            dt.Load(dr);

            DataView dv = new DataView(dt);


            // Quotes are doubled so the typed text stays inside the filter's string literal; for
            // example, O'B becomes Code like '%O''B%' and matches codes containing O'B.
            dv.RowFilter = "Code like '%" + txtCode.Text.Replace("'", "''") + "%'";
            // Only this bind uses the filtered view; paging and later rebinds show the full list
            // again.
            GVRefp.DataSource = dv;
            GVRefp.DataBind();







        }
    }
}
