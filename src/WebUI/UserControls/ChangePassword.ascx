<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ChangePassword" %>
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Change Password" /></h3>
<table>
<tr><td><asp:Label ID="lblUserName" runat="server" Text="User Name" /></td><td><asp:TextBox ID="txtUserName" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Old Password" /></td><td><asp:TextBox ID="txtoldPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtoldPassword" ErrorMessage="Enter the Old Password" /></td></tr>
<tr><td><asp:Label ID="lblPassword" runat="server" Text="New Password" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="redpassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter the New Password" /></td></tr>
<tr><td><asp:Label ID="lblSecpassword" runat="server" Text="Confirm Password" /></td><td><asp:TextBox ID="txtConfirmpassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="reqsecpassword" runat="server" ControlToValidate="txtConfirmpassword" ErrorMessage="Confirm the New Password" />
  <asp:CompareValidator ID="passwordcompare" runat="server" ControlToValidate="txtConfirmpassword" ControlToCompare="txtPassword" ErrorMessage="Passwords do not match" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
<asp:Label ID="lblInformation" runat="server" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
