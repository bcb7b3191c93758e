<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.DuplicateEmployeeAcnoDetails" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Duplicate Employee Names and Account Numbers</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Duplicate Employee Names and Account Numbers</h3>
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Month" /></td>
  <td><asp:DropDownList ID="drpMonth" runat="server">
    <asp:ListItem Value="0">--Month--</asp:ListItem><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem>
    <asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem>
    <asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem>
    <asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem>
    <asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Year" /></td>
  <td><asp:DropDownList ID="drpYear" runat="server">
    <asp:ListItem Value="0">--Year--</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /></td></tr>
<tr><td colspan="2"><asp:HyperLink ID="lnkEmployeeReport" runat="server" Target="_blank">Duplicate Employee Names</asp:HyperLink></td></tr>
<tr><td colspan="2"><asp:HyperLink ID="lnkAccountNoDetails" runat="server" Target="_blank">Duplicate Account Numbers</asp:HyperLink></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" /> <asp:Label ID="lblMessage1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
