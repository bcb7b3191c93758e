<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.DDOLogin" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DDO Login</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>DDO Login</h3>
<table>
<tr><td><asp:Label ID="lblTreasuryCode" runat="server" Text="Treasury" /></td>
  <td><asp:DropDownList ID="ddlTOCode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlTOCode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDDOCode" runat="server" Text="DDO" /></td>
  <td><asp:DropDownList ID="ddlDOCode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlDOCode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblPassword" runat="server" Text="Password" /></td>
  <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" OnTextChanged="txtPassword_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblNewPassword" runat="server" Text="New Password" /></td>
  <td><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="cmdLogin" runat="server" ImageUrl="~/images/login.svg" AlternateText="Login" OnClick="cmdLogin_Click" />
  <asp:Button ID="Button1" runat="server" Text="Clear" CausesValidation="False" OnClick="Button1_Click" /></td></tr>
<tr><td colspan="2"><asp:ValidationSummary ID="errsummary" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblAppversion" runat="server" /> <asp:Label ID="Label2" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
