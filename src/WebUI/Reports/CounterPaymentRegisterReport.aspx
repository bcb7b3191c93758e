<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.CounterPaymentRegisterReport" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Reports</title></head>
<body>
<form id="frmCounterPayRegister" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
