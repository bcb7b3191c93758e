<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.OnlineUserMenus" %>
<script type="text/javascript">
function fnOpenWindow(url) { window.open(url, 'help', 'width=640,height=480,scrollbars=yes,resizable=yes'); return false; }
</script>
<table width="100%">
<tr>
  <td><asp:Label ID="lblCurrentDate" runat="server" /></td>
  <td><asp:Label ID="Label2" runat="server" Text="User :" /> <asp:Label ID="lblUserID" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="Level :" /> <asp:Label ID="lbtnlevel" runat="server" Text="( Online User )" /></td>
  <td><asp:Label ID="Label1" runat="server" Text="Mode :" /> <asp:Label ID="lblFormMode" runat="server" /></td>
  <td align="right">
    <asp:LinkButton ID="lnkhelp" runat="server" CausesValidation="False">Help</asp:LinkButton>
    <asp:LinkButton ID="lnkPassword" runat="server" CausesValidation="False" OnClick="lnkPassword_Click">Change Password</asp:LinkButton>
    <asp:LinkButton ID="lbtnLogout" runat="server" CausesValidation="False" OnClick="lbtnLogout_Click">Logout</asp:LinkButton>
  </td>
</tr>
</table>
<ul>
  <li><asp:LinkButton ID="lnkBillAccept" runat="server" CausesValidation="False" OnClick="lnkBillAccept_Click">Bill Submission</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkBillStatus" runat="server" CausesValidation="False" OnClick="lnkBillStatus_Click">Bill Status</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkChangePassword" runat="server" CausesValidation="False">Change Password</asp:LinkButton></li>
</ul>
