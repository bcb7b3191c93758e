/*
 * Parses date text with United States culture rules, so numeric dates are read month first, then
 * day.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Globalization;
namespace bravoDor.SystemFrameworks
{
    public class Converttodate
    {
        public Converttodate()
        {
        }
        public DateTime cvtdate(string dt1)
        {
            CultureInfo enUS = new CultureInfo("en-US");
            return Convert.ToDateTime(dt1,enUS);

        }
    }
}
