<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ChequeMenus" %>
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
  <li><asp:LinkButton ID="lbtnChequeEntry" runat="server" CausesValidation="False" OnClick="lbtnChequeEntry_Click">Cheque Entry</asp:LinkButton></li>
  <li><asp:LinkButton ID="lbtnChequePrepare" runat="server" CausesValidation="False" OnClick="lbtnChequePrepare_Click">Cheque Data Generate</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkChequeprt" runat="server" CausesValidation="False" OnClick="lnkChequeprt_Click">Cheque Printing</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkpaochequeprt" runat="server" CausesValidation="False" OnClick="lnkpaochequeprt_Click">Cheque Printing (PAO)</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkpaochequenew" runat="server" CausesValidation="False" OnClick="lnkpaochequenew_Click">Cheque Printing (PAO, new)</asp:LinkButton></li>
  <li><asp:LinkButton ID="LnkPaoCheckSBI" runat="server" CausesValidation="False" OnClick="LnkPaoCheckSBI_Click">Cheque Printing (SBI)</asp:LinkButton></li>
  <li><asp:LinkButton ID="LnkPaoSouthSBI" runat="server" CausesValidation="False" OnClick="LnkPaoSouthSBI_Click">Cheque Printing (SBI, PAO South)</asp:LinkButton></li>
  <li><asp:LinkButton ID="lbtnChequeCancel" runat="server" CausesValidation="False" OnClick="lbtnChequeCancel_Click">Cheque Cancellation</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnlalterchqname" runat="server" CausesValidation="False" OnClick="lnlalterchqname_Click">Alter Cheque Name</asp:LinkButton></li>
  <li><asp:LinkButton ID="ChequeRevalidation" runat="server" CausesValidation="False" OnClick="ChequeRevalidation_Click">Cheque Revalidation</asp:LinkButton></li>
  <li><asp:LinkButton ID="ChequeRealisation" runat="server" CausesValidation="False" OnClick="ChequeRealisation_Click">Cheque Realisation</asp:LinkButton></li>
  <li><asp:LinkButton ID="lblBillStatus" runat="server" CausesValidation="False" OnClick="lblBillStatus_Click">Bill Status</asp:LinkButton></li>
  <li><asp:LinkButton ID="lblresetbillstatus" runat="server" CausesValidation="False" OnClick="lblresetbillstatus_Click">Reset Bill Status</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnlchkreport" runat="server" CausesValidation="False" OnClick="lnlchkreport_Click">Cheque Report</asp:LinkButton></li>
  <li><a href="../Admin/UnEncahsedChq.aspx">Unencashed Cheques (T.N.T.C. 121)</a></li>
  <li><asp:LinkButton ID="InputDateAssign" runat="server" CausesValidation="False" OnClick="InputDateAssign_Click">Input Date Assign</asp:LinkButton></li>
</ul>
