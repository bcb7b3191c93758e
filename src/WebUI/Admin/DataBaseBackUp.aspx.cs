/*
 * Lets an admin pick a server drive and back up the database into an Atbps_DailyBackup folder on
 * it. Page_Load fills the drive list once. btnSearch_Click creates the folder, on Windows grants
 * the service SID modify rights on it, and pulls one value out of the connection string. It then
 * passes the drive, that value and the second list's choice to AdminBZ.TakeBackup. Success is
 * reported by an alert and lblMessage1; failure or an exception is reported in lblMessage.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using bravoDor.SystemFrameworks;
using System.Text;
using System.Security.AccessControl;
using System.Security.Principal;

namespace bravoDor.WebUI.Admin
{
    public partial class DataBaseBackUp : System.Web.UI.Page
    {
        AdminBZ admin = new AdminBZ();
        string Atbps_DailyBackup;
        /// <summary>
        /// Set on each click in btnSearch_Click; a new page object serves each request, so it keeps
        /// no value between postbacks.
        /// </summary>
        string thisDir;
        string connectionString = SqlHelper.GetConnectionString;
         
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first request: on postbacks view state keeps the items, and adding them
            // again would list every drive twice.
            if (!IsPostBack)
            {
                try
                {
                    string[] strdrivename = System.Environment.GetLogicalDrives();
                    for (int i = 0; i < strdrivename.Length; i++)
                    {
                        ddldrive.Items.Add(strdrivename[i].ToString());
                    }
                    ddldrive.SelectedIndex = 0;
                    lblMessage.Text = "";
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Directory.CreateDirectory builds any missing parents and does nothing when the folder
        /// already exists, so repeat backups to the same drive succeed.
        /// </summary>
        public void CreateFolder(string folderName, string parentdirectory)
        {
            if (!Directory.Exists(parentdirectory))
            {
                Directory.CreateDirectory(parentdirectory);
            }
            Directory.CreateDirectory(Path.Combine(parentdirectory, folderName));
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                thisDir = ddldrive.SelectedValue.ToString();
                // Items were added as plain strings, so Text and Value are the same drive root,
                // which ends in a separator; that is why the messages can append the folder name
                // directly.
                string PrimaryDrive = (ddldrive.SelectedItem.Text).ToString();
                string SField = ddldrive0.SelectedValue.ToString();
                CreateFolder("Atbps_DailyBackup", thisDir);
                string directoryName = Path.Combine(thisDir, "Atbps_DailyBackup");
                // the folder ACL exists on Windows only; elsewhere the database server writes as its own user
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    DirectoryInfo dInfo = new DirectoryInfo(directoryName);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    // Grants Modify on the folder to the service SID, inherited by subfolders and
                    // by files created in it, so the backup can write its file there.
                    dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.ServiceSid, null), FileSystemRights.Modify,InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                                                                                                                                           
                    // GetAccessControl returns a copy; the new rule takes effect only once it is
                    // written back here.
                    dInfo.SetAccessControl(dSecurity);
                }

                // Takes the value after the first '=' in the second space-separated token, up to
                // ';'. For "Data Source=srv;Initial Catalog=db" the token is "Source=srv;Initial",
                // giving "srv". A string with no space or '=' there throws, and lblMessage shows
                // the error.
                string[] part = connectionString.Split(' ');
                var part1 = part[1];
                string[] equalsplit = part1.Split('=');
                var equalsplit1 = equalsplit[1];

                string[] semisplit = equalsplit1.Split(';');
                var semisplit1 = semisplit[0];
                connectionString = SqlHelper.GetConnectionString;
                if (admin.TakeBackup(PrimaryDrive,semisplit1,SField))
                {
                    ShowAlert("Database Backup Successfully Saved in " + PrimaryDrive + "Atbps_DailyBackup Folder");
                    lblMessage1.Text = "Database Backup Successfully Saved in " + PrimaryDrive + "Atbps_DailyBackup Folder";
                }
                else
                {
                    lblMessage.Text = "Process failed...";
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }


        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the text cannot end the single-quoted
            // JavaScript string; the script runs when the page loads in the browser.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }
    }
}
