<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.chequeInput" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Input Verification</title></head>
<body>
<form id="frmSAReportHome" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Input Verification</h3>
<table>
<tr><td><asp:Label ID="Label2" runat="server" Text="Verify" /></td>
  <td><asp:DropDownList ID="cbostatus" runat="server">
    <asp:ListItem Value="v" Selected="True">Token</asp:ListItem>
    <asp:ListItem Value="c">Challan</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token / Challan No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="17" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTokenNo" ErrorMessage="Enter Token / Challan No" Text="*" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<uc1:ReportPage ID="ReportPage1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
