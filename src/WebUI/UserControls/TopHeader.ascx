<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.TopHeader" %>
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
    <asp:LinkButton ID="lnkmainmenu1" runat="server" CausesValidation="False" Visible="False" OnClick="lnkmainmenu1_Click">Main Menu</asp:LinkButton>
    <asp:LinkButton ID="lnkhelp" runat="server" CausesValidation="False">Help</asp:LinkButton>
    <asp:LinkButton ID="lnkPassword" runat="server" CausesValidation="False" OnClick="lnkPassword_Click">Change Password</asp:LinkButton>
    <asp:LinkButton ID="lbtnLogout" runat="server" CausesValidation="False" OnClick="lbtnLogout_Click">Logout</asp:LinkButton>
  </td>
</tr>
</table>
<asp:Panel ID="pnlAuditorlinks" runat="server">
<ul>
  <li><asp:LinkButton ID="lbtnBillProcess" runat="server" CausesValidation="False" OnClick="lbtnBillProcess_Click">Bill Process</asp:LinkButton></li>
  <li><asp:LinkButton ID="lbtnModifyBill" runat="server" CausesValidation="False" OnClick="lbtnModifyBill_Click">Modify Bill</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkInput" runat="server" CausesValidation="False" OnClick="lnkInput_Click">Input</asp:LinkButton></li>
  <li><asp:LinkButton ID="lbtnWages" runat="server" CausesValidation="False" OnClick="lbtnPassOrder_Click">Pass Order</asp:LinkButton></li>
  <li><asp:LinkButton ID="lbtnBillPassing" runat="server" CausesValidation="False" OnClick="lbtnBillPassing_Click">Bill Passing</asp:LinkButton></li>
  <li><asp:LinkButton ID="lbtnOnlineBills" runat="server" CausesValidation="False" OnClick="lbtnOnlineBills_Click">Online Bills</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnlbillstatus" runat="server" CausesValidation="False" OnClick="lnlbillstatus_Click">Bill Status</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkEditTokenNo" runat="server" CausesValidation="False" Visible="False" OnClick="lnkEditTokenNo_Click">Edit Token No</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkResetBillStatus" runat="server" CausesValidation="False" Visible="False" OnClick="lnkResetBillStatus_Click">Reset Bill Status</asp:LinkButton></li>
</ul>
<div id="Audit" runat="server">
<ul>
  <li><asp:LinkButton ID="lnkbtnBillReceive" runat="server" CausesValidation="False" OnClick="lnkbtnBillReceive_Click">Bill Receive</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkbtnBillRegister" runat="server" CausesValidation="False" OnClick="lnkbtnBillRegister_Click">Bill Register</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkBillregisterBAS" runat="server" CausesValidation="False" OnClick="lnkBillregisterBAS_Click">Bill Register (Audit Section)</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkUnitRegister" runat="server" CausesValidation="False" OnClick="lnkUnitRegister_Click">Unit Bill Register</asp:LinkButton></li>
  <li><asp:HyperLink ID="lnkPreAuditReports" runat="server" NavigateUrl="~/PreAuditReports/InputForm.aspx">Pre-Audit Reports</asp:HyperLink></li>
  <li><asp:LinkButton ID="lnkbtnVolume" runat="server" CausesValidation="False" OnClick="lnkbtnVolume_Click">Volume</asp:LinkButton></li>
  <li><asp:LinkButton ID="LinkBtnDCRA" runat="server" CausesValidation="False" OnClick="LinkBtnDCRA_Click">DCRG Final Settlement</asp:LinkButton></li>
  <li><asp:LinkButton ID="LinkBtnGPF" runat="server" CausesValidation="False" OnClick="LinkBtnGPF_Click">GPF Final Settlement</asp:LinkButton></li>
  <li><asp:LinkButton ID="LinkMHChange" runat="server" CausesValidation="False" Visible="False" OnClick="LinkMHChange_Click">Approve MH Code Change</asp:LinkButton></li>
</ul>
</div>
</asp:Panel>
<asp:Panel ID="PnlAM" runat="server" Visible="False">
<ul>
  <li><asp:LinkButton ID="linkAM" runat="server" CausesValidation="False" OnClick="linkAM_Click">Accounts Modification</asp:LinkButton></li>
  <li><a href="../Admin/AMMainForm.aspx">Modify Bill / Challan</a></li>
  <li><asp:LinkButton ID="lnkAMReceipt" runat="server" CausesValidation="False" OnClick="lnkAMReceipt_Click">AM Receipt</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkAMCRChallan" runat="server" CausesValidation="False" OnClick="lnkAMCRChallan_Click">AM CR Challan</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkAMFunds" runat="server" CausesValidation="False" OnClick="lnkAMFunds_Click">AM Funds</asp:LinkButton></li>
</ul>
</asp:Panel>
