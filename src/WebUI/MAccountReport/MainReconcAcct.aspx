<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.MAccountReport.MainReconcAcct" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>MainReconcAcct</title></head>
<body>
<form id="frmMainReconcAcct" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
