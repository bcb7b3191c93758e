<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.AdminDefault" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Administration</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Administration</h3>
<table>
<tr><td><asp:Label ID="lblLoggedUsers" runat="server" Text="Logged in users" /></td>
  <td><asp:DropDownList ID="cboLoginUsers" runat="server" /> <asp:Button ID="btnResetUser" runat="server" Text="Reset" OnClick="btnResetUser_Click" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Secondary passwords" /></td>
  <td><asp:Button ID="btnSecPwd" runat="server" Text="Generate" OnClick="btnSecPwd_Click" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Master forms" /></td>
  <td><asp:DropDownList ID="cboMasters" runat="server" /> <asp:Button ID="btnMasterFormGo" runat="server" Text="Go" OnClick="btnMasterFormGo_Click" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:DataGrid ID="dgUsersList" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
