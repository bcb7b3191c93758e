/*
 * Declares the Acknowledgement page class with no members of its own, so requests get only the
 * base Page behavior.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;


namespace bravoDor.WebUI.Query
{
    public class Acknowledgement : System.Web.UI.Page
    {
        

    }
}
