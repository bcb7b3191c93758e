/*
 * Keeps one signature image for each DO code under the TOCode held in session, and every data call
 * reads Session["TOCode"].ToString(), so that value must be present. On first load the drop-down
 * is filled from GetAllDOCodes and the text box is matched to it. After that, SyncDOCodeAndDOCombo
 * keeps the text box and drop-down in step whichever one changes. SignatureGet sets the save
 * button caption to Update or Save depending on whether a row exists, and btnSave_Click reads that
 * caption to choose between DOSignatureUpt and DOSignatureIns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
using System.IO;

namespace bravoDor.WebUI.Masters
{
    public partial class DOSignature : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of each request so that an earlier rejection message does not
            // stay on screen; the save and delete handlers show it again when they reject input.
            ErrorLabel1.Visible = false;
            if (!IsPostBack)
            {
                try
                {
                    // Binding must come first, because the sync reads SelectedItem from the filled
                    // list; if the list is empty, SelectedItem is null and the resulting exception
                    // ends up in the catch below.
                    BindDDOCodes();
                    SyncDOCodeAndDOCombo();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        #region Methods
        /// <summary>
        /// Shared by BindDDOCodes, SignatureGet and btnDel_Click; SaveRecord and UpdateRecord
        /// create their own local instance instead.
        /// </summary>
        private DOSignatureBZ sign = new DOSignatureBZ();
        private Security sec = new Security();

        private void BindDDOCodes()
        {
            using (SqlDataReader dr = sign.GetAllDOCodes(Session["TOCode"].ToString()))
            {
            cboDrawingOfficer.DataSource = dr;
            // DOCode becomes each item's value, which is what SyncDOCodeAndDOCombo matches the
            // typed code against.
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            }
        }
        /// <summary>
        /// The button caption doubles as the record-exists flag, so this must run whenever the
        /// current code changes.
        /// </summary>
        private void SignatureGet()
        {
            using (SqlDataReader dr = sign.DOSignatureGet(txtDOCode.Text.ToString(), Session["TOCode"].ToString()))
            {
            if (dr.Read())
            {
                btnSave.Text = "Update";
            }
            else
            {
                btnSave.Text = "Save";
            }
            }
        }

        #endregion

        #region EventHandler

            protected void btnSave_Click(object sender, EventArgs e)
            {
                // Rejected codes stop here before validation or any database call.
                if (!sec.PreventSqlInjection(txtDOCode.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
                if (validate())
                {
                    // Re-queried just before the caption is tested, so the choice between insert
                    // and update reflects the database now rather than when the page was last
                    // rendered.
                    SignatureGet();
                    if (btnSave.Text == "Update")
                    {
                        UpdateRecord();
                    }
                    else 
                    {
                        SaveRecord();
                    }
                }
            }
        #endregion EventHandler
        private bool validate()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // Only checks that a file name was chosen; whether the content is a real image is
            // decided later by ImageType.
            if (SignImage.Value == "")
            {
                lblMessage1.Text = "Select Image File name ";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves record to the underline database
        /// </summary>
        private void SaveRecord()
        {
            // The upload's ContentLength sizes the buffer that the single Read call below is
            // given.
            int file_len = SignImage.PostedFile.ContentLength;
            string file_type;
            Stream sImage = SignImage.PostedFile.InputStream;
            byte[] arr_image = new byte[file_len];
            sImage.Read(arr_image, 0, file_len);
            file_type = ImageType(arr_image);
            // A null type means the bytes did not decode as an image, so nothing is written.
            if (file_type == null)
            {
                lblMessage1.Text = "Select Image File name ";
                return;
            }
            DOSignatureBZ sign = new DOSignatureBZ();
            bool result = sign.DOSignatureIns(txtDOCode.Text, arr_image ,file_type,Session["TOCode"].ToString());
            if (result == true)
            {
                lblMessage.Text = "Data Saved";
            }
            else
            {
                lblMessage1.Text = "Saving failed";
            }
        }

         /// <summary>
        /// Updates record in the underline database
        /// </summary>
        private void UpdateRecord()
        {
            // Mirrors SaveRecord step for step, differing only in calling DOSignatureUpt and in
            // its messages.
            int file_len = SignImage.PostedFile.ContentLength;
            string file_type;
            Stream sImage = SignImage.PostedFile.InputStream;
            byte[] arr_image = new byte[file_len];
            sImage.Read(arr_image, 0, file_len);
            file_type = ImageType(arr_image);
            if (file_type == null)
            {
                lblMessage1.Text = "Select Image File name ";
                return;
            }
            bool result ;
            DOSignatureBZ sign = new DOSignatureBZ();
            result = sign.DOSignatureUpt(txtDOCode.Text, arr_image, file_type , Session["TOCode"].ToString());
            if (result == true)
            {
                lblMessage.Text = "Data Updated";
            }
            else
            {
                lblMessage1.Text = "Updation failed";
            }
        }

        protected void txtDOCode_TextChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // Uppercased before the lookup, so typing "ab1" looks up "AB1".
            txtDOCode.Text = txtDOCode.Text.ToUpper();
            SignatureGet();
            // Runs after SignatureGet, so an unknown code is queried first and only then cleared
            // by the sync with a "not valid" message.
            SyncDOCodeAndDOCombo();
        }

        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // Clearing the text box makes the sync copy the newly selected value into it, and only
            // then is the signature looked up.
            txtDOCode.Text = "";
            SyncDOCodeAndDOCombo();
            SignatureGet();
        }
        /// <summary>
        /// This function synchronize Drawing officer code and Drawing officer
        /// selected in the drop down list
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage1.Text = "";
            if (txtDOCode.Text == ""  ||  txtDOCode.Text == null)
            {
                // Only this branch records the code in Session["gDOCode"].
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                // FindByValue returns null when no item matches, and IndexOf then gives -1. For
                // example, "X9" that is not in the list shows "X9 is not valid.", deselects the
                // drop-down and empties the text box.
                ListItem item = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int index = cboDrawingOfficer.Items.IndexOf(item);
                if (index >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = index;
                }
                else
                {
                    lblMessage1.Text = txtDOCode.Text + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }
        }
        protected void btnDel_Click(object sender, EventArgs e)            
        {
            if (!sec.PreventSqlInjection(txtDOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }            
            if (sign.DOSignatureMasDel(txtDOCode.Text, Session["TOCode"].ToString()) == true)
            {
                lblMessage.Text = "Deleted successfully.";
            }
            else
            {
                lblMessage.Text = "Deletion failed...";
            }
            // The code is cleared whether or not the delete succeeded.
            ClearForm();
        }
        private void ClearForm()
        {
            txtDOCode.Text = null;
        }
        /// <summary>
        /// The type of the image read from its own bytes, or null when they are no image
        /// </summary>
        private string ImageType(byte[] image)
        {
            try
            {
                // Decoding the bytes with System.Drawing validates them as an image; undecodable
                // data throws and is caught below, which leads to null.
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(image)))
                {
                    foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
                    {
                        // The decoded image's RawFormat GUID is matched against the installed
                        // decoders to obtain a MIME type such as "image/png"; if no decoder
                        // matches, the loop ends and null is returned.
                        if (codec.FormatID == img.RawFormat.Guid)
                        {
                            return codec.MimeType;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
