<%@ Page Language="C#" AutoEventWireup="false" Inherits="bravoDor.WebUI.Login" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LoginFooter" Src="~/UserControls/LoginFooter.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Login</title></head>
<body>
<form id="frmLogin" runat="server">
<table>
<tr><td colspan="2"><uc1:ErrorLabel ID="ErrorLabel1" runat="server" /> <asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td>Language</td><td><asp:DropDownList ID="drplanguage" runat="server" AutoPostBack="True">
  <asp:ListItem Value="English">English</asp:ListItem><asp:ListItem Value="Tamil">Tamil</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblUserName" runat="server" Text="User ID" /></td>
  <td><asp:TextBox ID="txtUserID" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvUserID" runat="server" ControlToValidate="txtUserID" ErrorMessage="Enter User ID" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPassword" runat="server" Text="Password" /></td>
  <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter Password" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSecPassword" runat="server" Text="Secondary Password" /></td>
  <td><asp:TextBox ID="txtSecondaryPwd" runat="server" />
  <asp:RequiredFieldValidator ID="rfvSecondaryPwd" runat="server" ControlToValidate="txtSecondaryPwd" ErrorMessage="Enter Secondary Password" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblcaptcha" runat="server" Text="Enter the code" /></td>
  <td><cc1:CaptchaControl ID="CaptchaControl1" runat="server" /> <asp:TextBox ID="txtimgcode" runat="server" />
  <asp:RequiredFieldValidator ID="rfvCaptcha" runat="server" ControlToValidate="txtimgcode" ErrorMessage="Enter the code" Text="*" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="cmdLogin" runat="server" ImageUrl="~/images/login.svg" AlternateText="Login" />
  <asp:Button ID="Button1" runat="server" Text="Clear" CausesValidation="False" OnClick="Button1_Click1" /></td></tr>
<tr><td colspan="2"><asp:ValidationSummary ID="errsummary" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblAppversion" runat="server" /> <asp:Label ID="Label1" runat="server" Text="Application version" />
  <asp:Label ID="Label2" runat="server" /> <asp:Label ID="lblLocation" runat="server" /></td></tr>
</table>
<uc1:LoginFooter ID="LoginFooter1" runat="server" />
</form>
</body>
</html>
