<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.CPSTransaction" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>CPS Employee-wise Report</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>Month</td><td><asp:DropDownList ID="ddlMonth" runat="server" /> <asp:DropDownList ID="ddlYear" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnReport" runat="server" Text="Report" OnClick="btnReport_Click" />
  <asp:Button ID="btnDownload" runat="server" Text="CPS Download" OnClick="btnDownload_Click" />
  <asp:Button ID="btnNPGPFDownload" runat="server" Text="NPGPF Download" OnClick="btnNPGPFDownload_Click" />
  <asp:Label ID="lblerror" runat="server" ForeColor="Red" /></td></tr>
</table>
<uc1:ReportPage ID="ReportPage1" runat="server" ReportFileName="cpstransaction" ReportHeading="CPS Employee-wise Report" />
</form>
</body>
</html>
