// A small stand-in for Microsoft.Reporting.WebForms (the report viewer control): only the members the
// application calls. The viewer shows the server report it was given in an iframe pointing at
// <ReportServerUrl>/Pages/ReportViewer.aspx?<ReportPath>&<name>=<value>..., the report server's page.
using System;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public interface IReportServerCredentials
    {
        WindowsIdentity ImpersonationUser { get; }
        ICredentials NetworkCredentials { get; }
        bool GetFormsCredentials(out Cookie authCookie, out string userName, out string password, out string authority);
    }

    public class ReportParameter
    {
        private string name;
        private string value;

        public ReportParameter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        internal string Name
        {
            get { return name; }
        }

        internal string Value
        {
            get { return value; }
        }
    }

    public class ServerReport
    {
        private ReportViewer owner;
        private IReportServerCredentials reportServerCredentials;
        private Uri reportServerUrl;
        private string reportPath = string.Empty;
        private ReportParameter[] parameters = new ReportParameter[0];

        internal ServerReport(ReportViewer owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The credentials are stored but never used by this stub, while the real ServerReport
        /// authenticates its requests to the report server with them.
        /// </summary>
        public IReportServerCredentials ReportServerCredentials
        {
            get { return reportServerCredentials; }
            set { reportServerCredentials = value; }
        }

        public Uri ReportServerUrl
        {
            get { return reportServerUrl; }
            set { reportServerUrl = value; }
        }

        public string ReportPath
        {
            get { return reportPath; }
            set { reportPath = value; }
        }

        public void SetParameters(ReportParameter[] parameters)
        {
            this.parameters = parameters;
        }

        public void Refresh()
        {
            StringBuilder url = new StringBuilder();
            url.Append(reportServerUrl.ToString().TrimEnd('/'));
            url.Append("/Pages/ReportViewer.aspx?");
            url.Append(HttpUtility.UrlEncode(reportPath));
            foreach (ReportParameter p in parameters)
            {
                url.Append("&" + HttpUtility.UrlEncode(p.Name) + "=" + HttpUtility.UrlEncode(p.Value));
            }
            owner.ReportUrl = url.ToString();
        }
    }

    public class ReportViewer : WebControl
    {
        private ServerReport serverReport;
        private ProcessingMode processingMode = ProcessingMode.Local;
        private bool showCredentialPrompts = true;

        public ReportViewer()
        {
            serverReport = new ServerReport(this);
        }

        public ServerReport ServerReport
        {
            get { return serverReport; }
        }

        /// <summary>
        /// Kept but ignored here: this viewer always shows the server report, while the real
        /// control processes a local report in Local mode.
        /// </summary>
        public ProcessingMode ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        public bool ShowCredentialPrompts
        {
            get { return showCredentialPrompts; }
            set { showCredentialPrompts = value; }
        }

        // the address of the report shown, kept across postbacks
        internal string ReportUrl
        {
            get { return (string)ViewState["ReportUrl"]; }
            set { ViewState["ReportUrl"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Iframe; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ReportUrl);
            base.AddAttributesToRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (ReportUrl != null) base.Render(writer);
        }
    }
}
