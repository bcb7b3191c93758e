<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MAccountReport.SPF8009PayReport" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>SPF8009PayReport</title></head>
<body>
<form id="Form1" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
