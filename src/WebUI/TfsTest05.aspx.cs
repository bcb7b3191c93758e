/*
 * Page code-behind that declares the form control and a Page_Load with no body, so the page adds
 * no server-side behaviour of its own.
 */
namespace bravoDor.WebUI
{
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class TfsTest05 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
