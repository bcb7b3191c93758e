/*
 * Frames a plain-text report. The hosting page fills the heading, report text and file name
 * through the three properties, and the buttons print, save, download or go back. Saving writes
 * the textbox content to name.txt in the AGReports folder one level up. The download button only
 * redirects once that file exists, so the user must save first; user types 6 and 7 lose the
 * back-to-menu button.
 */
namespace bravoDor.WebUI.UserControls
{
    using System;

    public class ReportPage : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblReportTitle;
        protected System.Web.UI.WebControls.ImageButton imgbacktomenu;
        protected System.Web.UI.WebControls.ImageButton imgSave;
        protected System.Web.UI.WebControls.ImageButton imgPrint;
        protected System.Web.UI.WebControls.ImageButton Imagebutton1;
        protected System.Web.UI.WebControls.TextBox txtReportText;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblFileName;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, so the back button stays hidden on postbacks too; a missing
            // userTypeid converts to 0 and leaves it visible.
            short uid = Convert.ToInt16(Session["userTypeid"]);
            if (uid == 6 || uid == 7)
            {
                DisableAction();
            }
            // Put user code to initialize the page here
            if (!Page.IsPostBack)
            {
                // Added only on the first request; control attributes are kept in view state, so
                // the handler survives postbacks. The script gets the report textbox's ClientID,
                // and a false result cancels the image button's postback.
                imgPrint.Attributes.Add("OnClick",
                    "return SendTextForPrint('" + txtReportText.ClientID + "');");
            }
        }

        #region Web Form Designer generated code

        protected override void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        protected void imgSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string reportPath = "";
            try
            {
                lblMessage.Text = "";
                // Path.GetFileName keeps only the last path segment, so folder parts in
                // lblFileName are dropped and the file lands in AGReports; for example, the name
                // "Jan" becomes ../AGReports/Jan.txt.
                reportPath = Server.MapPath("../AGReports/") + System.IO.Path.GetFileName(lblFileName.Text + ".txt");
                if (lblFileName.Text.Length > 0)
                {
                    if (System.IO.File.Exists(reportPath))
                    {
                        // An existing report with the same name is replaced.
                        System.IO.File.Delete(reportPath);
                    }
                    System.IO.StreamWriter writer = System.IO.File.CreateText(reportPath);
                    writer.Write(txtReportText.Text);
                    writer.Close();
                    lblMessage.Text = "Report is saved into " + reportPath;
                }
                else
                {
                    lblMessage.Text = "Please give the File Name";
                }
            }
            catch (Exception ex)
            {
                // Errors, such as missing write permission on the folder, are written into the
                // response rather than into lblMessage.
                Response.Write(ex.Message);
            }
        }

        protected void imgbacktomenu_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The relative URL resolves against the page hosting this control.
            Response.Redirect("../Reports/AGReportMenus.aspx");
        }


        /// <summary>
        /// The ReportData, ReportFileName and ReportHeading properties pass straight through to the
        /// child controls, so values set by the hosting page appear as-is.
        /// </summary>
        public string ReportData
        {
            #region getter/setters
            get { return txtReportText.Text; }
            set { txtReportText.Text = value; }
            #endregion
        }

        public string ReportFileName
        {
            #region getter/setters
            get { return lblFileName.Text; }
            set { lblFileName.Text = value; }
            #endregion
        }

        public string ReportHeading
        {
            #region getter/setters
            get { return lblReportTitle.Text; }
            set { lblReportTitle.Text = value; }
            #endregion
        }

        /// <summary>
        /// Hides only the back-to-menu button; save, print and download stay available.
        /// </summary>
        public void DisableAction()
        {
            imgbacktomenu.Visible = false;
        }
        protected void imgPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
        }
        /// <summary>
        /// The download button uses the same name rule as imgSave_Click. An empty name does
        /// nothing, and a file that was never saved gets a prompt to save first.
        /// </summary>
        protected void Imagebutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string reportPath = "";

            try
            {
                reportPath = Server.MapPath("../AGReports/") + System.IO.Path.GetFileName(lblFileName.Text + ".txt");
                if (lblFileName.Text.Length > 0)
                {
                    if (System.IO.File.Exists(reportPath))
                    {
                        Response.Redirect("../AGReports/" + System.IO.Path.GetFileName(lblFileName.Text + ".txt"));
                    }
                    else
                    {
                        lblMessage.Text = "Please Save the Report";
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
