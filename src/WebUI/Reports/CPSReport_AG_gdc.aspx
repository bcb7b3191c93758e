<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.CPSReport_AG_gdc" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>CPS AG / GDC Report</title></head>
<body>
<form id="Form1" runat="server">
<uc1:ReportPage ID="ReportPage1" runat="server" ReportFileName="cpsaggdc" ReportHeading="CPS AG / GDC Report" />
</form>
</body>
</html>
