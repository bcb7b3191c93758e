/*
 * Returns the deposit list from a single MmDepoDB instance as an in-memory DataTable, unchanged.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class MmDepoBZ
    {
        MmDepoDB mmdepo = new MmDepoDB();
        // For getting DEPOSIT LIST to
        // rptDeposit

        public DataTable rptDeposit()
        {
            return mmdepo.rptDeposit();
        }

    }
}
