using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;

namespace bravoDor.WebUI
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
    {
        private string logName = "bravoDor";	
		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{
            // The event source must exist before Application_Error can write entries; the same
            // name is used for both source and log.
            if (!EventLog.Exists(logName))
            {
                EventLog.CreateEventSource(logName, logName);
            }
		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{
			//Assuming that no one can login this application without Selecting PPOno we are setting empty value
			Session["USRPPONO"] = "";
        }

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}
        /// <summary>
        /// Runs on every request; rebuilds the user from the forms ticket so that role checks see
        /// the groups stored in the ticket.
        /// </summary>
        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
            if ((HttpContext.Current.User != null) && HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (HttpContext.Current.User.Identity is FormsIdentity)
                {
                    FormsIdentity id = (FormsIdentity)HttpContext.Current.User.Identity;
                    FormsAuthenticationTicket ticket = id.Ticket;

                    // Get the stored user-data, in this case, groups
                    string userData = ticket.UserData;
                    // UserData is expected to be a comma-separated role list; an empty UserData
                    // gives a single empty role.
                    string[] roles = userData.Split(',');
                    // Create the IPrincipal object 
                    // store it in the HttpContext.User object.
                    HttpContext.Current.User = new GenericPrincipal(id, roles);
                }
            }
        }
        /// <summary>
        /// Every unhandled error is logged with the request path and the full exception text.
        /// </summary>
        protected void Application_Error(Object sender, EventArgs e)
        {
            string logMsg = "URL = " + Request.Path +
                " Error :" + Server.GetLastError().ToString();
             EventLog auditLog = new EventLog(logName, ".", logName);
             auditLog.WriteEntry(logMsg, EventLogEntryType.Error);       
        }

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
