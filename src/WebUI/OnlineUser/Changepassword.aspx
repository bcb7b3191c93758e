<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.OnlineUser.ChangePassword" %>
<%@ Register TagPrefix="uc1" TagName="OnlineUserMenus" Src="~/UserControls/OnlineUserMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Change Password</title></head>
<body>
<form id="frmChangePassword" runat="server">
<uc1:OnlineUserMenus ID="OnlineUserMenus1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Change Password" /></h3>
<table>
<tr><td><asp:Label ID="lblUserName" runat="server" Text="User ID" /></td><td><asp:TextBox ID="txtUserName" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Old Password" /></td><td><asp:TextBox ID="txtoldPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtoldPassword" ErrorMessage="Enter Old Password" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPassword" runat="server" Text="New Password" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="redpassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter New Password" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSecpassword" runat="server" Text="Secondary Password" /></td><td><asp:TextBox ID="txtSecondarypassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="reqsecpassword" runat="server" ControlToValidate="txtSecondarypassword" ErrorMessage="Enter Secondary Password" Text="*" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Green" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
