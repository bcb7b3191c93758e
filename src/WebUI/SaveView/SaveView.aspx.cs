/*
 * Declares the Save page, whose Page_Load does nothing, so a request loads and binds no data
 * beyond the base Page behavior.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.SaveView
{
    public class Save : System.Web.UI.Page
    {


        #region Eventhandlers
        /// <summary>
        /// Gets to initialize the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        
        #endregion

        
       
    }
}
