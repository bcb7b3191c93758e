/*
 * Edits the challan numbering settings for the session's TO code: challan year, last challan
 * number and last token number. On the first request PopulateChallan_Details loads any existing
 * row and switches the save button to "Update". btnSave_Click reads the button's text and calls
 * either the insert or the update method, so the button text is what decides between adding and
 * changing the row. Clear resets that text to "Save".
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
using System.Data.SqlClient;

namespace bravoDor.WebUI.Masters
{
    public partial class ChallanSetting : System.Web.UI.Page
    {
        MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both message labels and the error label are reset on every request, so a message
            // shows only for the postback that set it.
            lblMessage.Text = "";
            lblMessage1.Text = "";
            ErrorLabel1.Visible = false;
            if (!this.IsPostBack)
            {
                try
                {
                    PopulateChallan_Details();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
        }

        private void PopulateChallan_Details()
        {
            try
            {
                // Only the first row returned is used. With no rows the fields stay blank and the
                // button keeps its markup text.
                SqlDataReader dr = bz.GetChallan_Details(Session["TOCode"].ToString());
                DataTable dt = new DataTable();
                dt.Load(dr);

                if (dt.Rows.Count >= 1)
                {
                
                        txtChallanYear.Text = dt.Rows[0]["ChallanYear"].ToString();
                        txtChallanNo.Text = dt.Rows[0]["LastChallanNo"].ToString();
                        txtTOCode.Text = Session["TOCode"].ToString();
                        // The TO code always comes from the session, so the box is locked once a
                        // record exists. Saving and updating also read the session value, not this
                        // box.
                        txtTOCode.Enabled = false;
                    
                        txtTokenNo.Text = dt.Rows[0]["LastTokenNo"].ToString();
                   
                    btnSave.Text = "Update";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        public void SaveRecord()
        {

            // Convert.ToInt32 and Convert.ToInt64 throw on blank or non-numeric text. The
            // exception is caught in btnSave_Click, so no business call is made.
            if (bz.Challan_DetailsIns(Convert.ToInt32(txtChallanYear.Text), Convert.ToInt64(txtChallanNo.Text), Session["TOCode"].ToString(), Convert.ToInt64(txtTokenNo.Text)))
            {

                lblMessage1.Text = "Saved successfully.";

            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }
        public void UpdateRecord(string EcsBatchChange)
        {

            if (bz.Challan_DetailsUpt(Convert.ToInt32(txtChallanYear.Text), Convert.ToInt64(txtChallanNo.Text), Session["TOCode"].ToString(), Convert.ToInt64(txtTokenNo.Text)))
            {
                lblMessage1.Text = "Updated successfully.";
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // ecsbatchnochange
            string EcsBatchChange = "";
            try
            {
                // The button text is kept in view state across postbacks. It acts as the page's
                // mode, and any other text makes the click do nothing.
                if (btnSave.Text.ToUpper() == "SAVE")
                {

                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord(EcsBatchChange);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            txtChallanNo.Text = string.Empty;
            txtChallanYear.Text = string.Empty;
            txtTokenNo.Text = string.Empty;
            txtTOCode.Text = string.Empty;
            // Returning the button to "Save" makes the next click insert a new record, even if a
            // record was loaded before.
            btnSave.Text = "Save";

        }
    }
}
