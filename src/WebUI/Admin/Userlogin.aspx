<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.UserLogin.UserLogin" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Online User Login</title></head>
<body>
<form id="frmUserLogin" runat="server">
<table>
<tr><td colspan="2"><uc1:ErrorLabel ID="ErrorLabel1" runat="server" /> <asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td>Language</td><td><asp:DropDownList ID="drplanguage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drplanguage_SelectedIndexChanged">
  <asp:ListItem Value="English">English</asp:ListItem><asp:ListItem Value="Tamil">Tamil</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblUserName" runat="server" Text="User ID" /></td>
  <td><asp:TextBox ID="txtUserID" runat="server" MaxLength="6" />
  <asp:RequiredFieldValidator ID="rfvUserID" runat="server" ControlToValidate="txtUserID" ErrorMessage="Enter User ID" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPassword" runat="server" Text="Password" /></td>
  <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter Password" Text="*" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="cmdLogin" runat="server" ImageUrl="~/images/login.svg" AlternateText="Login" OnClick="cmdLogin_Click" />
  <asp:Button ID="Button1" runat="server" Text="Clear" CausesValidation="False" OnClick="Button1_Click" /></td></tr>
<tr><td colspan="2"><asp:ValidationSummary ID="errsummary" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblAppversion" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
