<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.SAReports.DLeafplan" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DLeafplan</title></head>
<body>
<form id="frmdleaf" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
