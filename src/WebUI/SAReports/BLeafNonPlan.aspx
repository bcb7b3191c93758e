<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SAReports.BLeafNonPlan" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>BLeafNonPlan</title></head>
<body>
<form id="frmBLeaf" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
