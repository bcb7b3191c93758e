/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bravoDor.SystemFrameworks
{
    public class CheckListSys
    {
        public CheckListSys()
        {
        }
    }
}
