<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.ResetPassword" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Reset Password</title></head>
<body>
<form id="frmResetPassword" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Reset Password" /></h3>
<table>
<tr><td><asp:Label ID="lblUserName" runat="server" Text="User" /></td>
  <td><asp:DropDownList ID="drpUserId" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpUserId_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="reqUserId" runat="server" ControlToValidate="drpUserId" ErrorMessage="Select User" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="New Password" /></td>
  <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="reqUserpwd" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter Password" Text="*" />
  <asp:CheckBox ID="chkEnableSecPassword" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblTocode" runat="server" Text="Office" /></td><td><asp:TextBox ID="txtTOCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Green" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
