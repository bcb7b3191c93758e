<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SAReports.BLeaf" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>BLeaf</title></head>
<body>
<form id="frmBLeaf" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
