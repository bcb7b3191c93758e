<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SAReports.BList27b" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>BList27b</title></head>
<body>
<form id="frmblist27b" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
