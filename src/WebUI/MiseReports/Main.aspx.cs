/*
 * Code-behind whose only method is an empty Page_Load; it declares the fields through which the
 * page reaches its report header, error label and footer controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.DataAccess;
using bravoDor.WebUI.UserControls;



namespace bravoDor.WebUI.MiseReports
{
    public class Main : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected MiseReportsHeader StripHeader1;
       
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;


        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
