/*
 * Sends a stored signature image back as the HTTP response instead of page markup. A code arrives
 * either from the "doc" query string on load or from the text box through the button handler. Both
 * paths call ReadData, which asks DOSignatureBZ for the row that matches that code and the
 * session's TOCode. When a row comes back, its imageType becomes the content type, its DOSignature
 * bytes are written and the response is ended; with no row the page renders as usual.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

namespace bravoDor.WebUI
{
    /// <summary>
    /// Summary description for DOSignatureView.
    /// </summary>
    public class DOSignatureView : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button btnGo;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.Label lblDOCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDOCode;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            string var = Request.QueryString["doc"];
            // Only a non-empty query value starts a lookup, and it is trimmed first.
            if (!string.IsNullOrEmpty(var))
            {
                ReadData(var.Trim());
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


        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // The typed code is passed as entered, without the trimming applied to the
            // query-string value.
            ReadData(txtDOCode.Text);
        }
        private void ReadData(string DOCode)
        {
            DOSignatureBZ objDOSignBZ = new DOSignatureBZ();
            // The using block disposes the reader whether or not a row was found.
            using (SqlDataReader oReader = objDOSignBZ.DOSignatureGet(DOCode,Session["TOCode"].ToString()))
            if (oReader.Read())
            {
                Response.ContentType = oReader["imageType"].ToString();
                Response.BinaryWrite((byte[])oReader["DOSignature"]);
                // Ending the response here stops the rest of the page from rendering, so no HTML
                // follows the image bytes.
                Response.End();
            }
        }

    }
}
