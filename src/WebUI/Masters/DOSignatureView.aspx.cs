/*
 * Streams a stored drawing-officer signature image back as the response body. Page_Load takes the
 * code from the "doc" query value. The button handler takes it from the text box, but only after a
 * PreventSqlInjection check. Both pass the code to ReadData, which looks up the signature for that
 * code and the session TOCode and writes the row's bytes under the row's content type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;



namespace bravoDor.WebUI.Masters
{
    public partial class DOSignatureView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string doc = Request.QueryString["doc"];                
                if (doc.Length > 0)
                {
                    ReadData(doc.Trim());
                }
            }
            catch(Exception)
            {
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

        private Security sec = new Security();

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDOCode.Text))
            {
                return;
            }
            ReadData(txtDOCode.Text);
        }

        private void ReadData(string DOCode) 
        {
            DOSignatureBZ sign = new DOSignatureBZ();
            using (SqlDataReader dr = sign.DOSignatureGet(DOCode , Session["TOCode"].ToString()))
            {
                // Only the first returned row is used. When no row matches, neither the content
                // type nor any image bytes are written.
                if (dr.Read())
                {
                    Response.ContentType = dr["imageType"].ToString();
                    Response.BinaryWrite((byte[])dr["DOSignature"]);
                }
            }
        }
    }
}
