<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SAReports.BList27E" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>BList27E</title></head>
<body>
<form id="frmBList27e" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
