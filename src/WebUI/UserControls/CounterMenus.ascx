<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.CounterMenus" %>
<script type="text/javascript">
function fnOpenWindow(url) { window.open(url, 'help', 'width=640,height=480,scrollbars=yes,resizable=yes'); return false; }
</script>
<table width="100%">
<tr>
  <td><asp:Label ID="lblCurrentDate" runat="server" /></td>
  <td><asp:Label ID="Label2" runat="server" Text="User :" /> <asp:Label ID="lblUserID" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="Level :" /> <asp:Label ID="lbtnlevel" runat="server" /></td>
  <td><asp:Label ID="Label4" runat="server" Text="Office :" /> <asp:Label ID="lblTOCode" runat="server" /></td>
  <td><asp:Label ID="Label1" runat="server" Text="Mode :" /> <asp:Label ID="lblFormMode" runat="server" /></td>
  <td align="right">
    <asp:LinkButton ID="lnkhelp" runat="server" CausesValidation="False">Help</asp:LinkButton>
    <asp:LinkButton ID="lnkPassword" runat="server" CausesValidation="False" OnClick="lnkPassword_Click">Change Password</asp:LinkButton>
    <asp:LinkButton ID="lbtnLogout" runat="server" CausesValidation="False" OnClick="lbtnLogout_Click">Logout</asp:LinkButton>
  </td>
</tr>
</table>
<ul>
  <li><asp:LinkButton ID="lnkBillAcceptNew" runat="server" CausesValidation="False" OnClick="lnkBillAcceptNew_Click">Bill Accept New</asp:LinkButton></li>
  <li><asp:LinkButton ID="LinkButton2" runat="server" CausesValidation="False" OnClick="lnkBillAccept_Click">Bill Accept</asp:LinkButton></li>
  <li><asp:LinkButton ID="LnkBillAcceptOnline" runat="server" CausesValidation="False" OnClick="LnkBillAcceptOnline_Click">Online Bill Accept</asp:LinkButton></li>
  <li><asp:LinkButton ID="EditTokenEntry" runat="server" CausesValidation="False" OnClick="lnkedittoken_Click">Edit Token Entry</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkBillStatus" runat="server" CausesValidation="False" OnClick="lnkBillStatus_Click">Bill Status</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkBillReturn" runat="server" CausesValidation="False" OnClick="lnkBillReturn_Click">Bill Return</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkChequeissue" runat="server" CausesValidation="False" OnClick="lnkChequeissue_Click">Cheque Issue</asp:LinkButton></li>
  <li><a href="../Counter/CounterReport.aspx">Reports</a></li>
</ul>
