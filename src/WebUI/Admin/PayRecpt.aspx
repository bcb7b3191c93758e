<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.PayRecpt" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Payment and Receipt Report</title></head>
<body>
<form id="frmPayRecpt" runat="server">
<h3>Payment and Receipt Date-wise B. List</h3>
<table>
<tr><td><asp:Label ID="Label3" runat="server" Text="STO" /></td>
  <td><asp:DropDownList ID="DrpStocode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DrpStocode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Year" /></td><td><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btngenerate" runat="server" Text="Generate" OnClick="btngenerate_Click" /></td></tr>
</table>
<uc1:ReportPage ID="ReportPage1" runat="server" />
</form>
</body>
</html>
