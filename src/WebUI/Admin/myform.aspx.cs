/*
 * Code-behind for a page holding one form and one checkbox; its load handler is empty, so nothing
 * runs server-side.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace bravoDor.WebUI.Admin
{
    public class myform : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected CheckBox CheckBox1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
