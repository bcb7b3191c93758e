<%-- Stand-in for the report server's viewer page (…/ReportServer/Pages/ReportViewer.aspx?<report path>&<parameters>):
     it renders no report; it shows which report was asked for and with which parameters. --%>
<%@ Page Language="C#" %>
<script runat="server">
    string reportPath = "";
    System.Collections.Generic.List<string[]> parameters = new System.Collections.Generic.List<string[]>();

    protected void Page_Load(object sender, EventArgs e)
    {
        string query = Request.Url.Query.TrimStart('?');
        foreach (string item in query.Split('&'))
        {
            if (item.Length == 0)
                continue;
            int eq = item.IndexOf('=');
            string name = HttpUtility.UrlDecode(eq < 0 ? item : item.Substring(0, eq));
            string value = eq < 0 ? "" : HttpUtility.UrlDecode(item.Substring(eq + 1));
            if (eq < 0 && reportPath.Length == 0)
                reportPath = name;
            else
                parameters.Add(new string[] { name, value });
        }
        if (reportPath.Length == 0 && parameters.Count > 0)
        {
            reportPath = parameters[0][0];
            parameters.RemoveAt(0);
        }
    }
</script>
<html>
<head><title>Report: <%= HttpUtility.HtmlEncode(reportPath) %></title></head>
<body>
<h3>Report <span id="reportPath"><%= HttpUtility.HtmlEncode(reportPath) %></span></h3>
<table id="parameters" border="1" cellpadding="3" cellspacing="0">
<tr><th>Parameter</th><th>Value</th></tr>
<% foreach (string[] p in parameters) { %>
<tr><td><%= HttpUtility.HtmlEncode(p[0]) %></td><td><%= HttpUtility.HtmlEncode(p[1]) %></td></tr>
<% } %>
</table>
</body>
</html>
