<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.SuperUserHeader" %>
<table width="100%">
<tr>
  <td><asp:Label ID="lblCurrentDate" runat="server" /></td>
  <td><asp:Label ID="Label2" runat="server" Text="User :" /> <asp:Label ID="lblUserID" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="Level :" /> <asp:Label ID="lbtnlevel" runat="server" Text="( Super User )" /></td>
  <td><asp:Label ID="Label1" runat="server" Text="Mode :" /> <asp:Label ID="lblFormMode" runat="server" /></td>
  <td align="right">
    <a href="../SuperUser/SPDefault.aspx">DO Budget Check</a> <a href="../SuperUser/AssignBills.aspx">Bill Status</a>
    <asp:LinkButton ID="lbtnLogout" runat="server" CausesValidation="False" OnClick="lbtnLogout_Click">Logout</asp:LinkButton>
  </td>
</tr>
</table>
