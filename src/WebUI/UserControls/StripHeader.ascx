<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.StripHeader" %>
<script type="text/javascript">
function fnOpenWindow(url) { window.open(url, 'help', 'width=640,height=480,scrollbars=yes,resizable=yes'); return false; }
</script>
<table width="100%">
<tr>
  <td><asp:Label ID="lblCurrentDate" runat="server" /></td>
  <td><asp:Label ID="Label2" runat="server" Text="User :" /> <asp:Label ID="lblUserID" runat="server" /></td>
  <td><asp:Label ID="Label4" runat="server" Text="Office :" /> <asp:Label ID="lblTOCode" runat="server" /></td>
  <td align="right">
    <asp:LinkButton ID="lbtnAdminMain" runat="server" CausesValidation="False" OnClick="lbtnAdminMain_Click">Main Menu</asp:LinkButton>
    <asp:LinkButton ID="lnkhelp" runat="server" CausesValidation="False">Help</asp:LinkButton>
    <asp:LinkButton ID="lnkPassword" runat="server" CausesValidation="False" OnClick="lnkPassword_Click">Change Password</asp:LinkButton>
    <asp:LinkButton ID="lbtnLogout" runat="server" CausesValidation="False" OnClick="lbtnLogout_Click">Logout</asp:LinkButton>
  </td>
</tr>
</table>
