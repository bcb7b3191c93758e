<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ReportMenuItems" %>
<ul>
  <li><asp:LinkButton ID="lnkInput1" runat="server" CausesValidation="False" OnClick="lnkInput1_Click">Input - I</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkInput2" runat="server" CausesValidation="False" OnClick="lnkInput2_Click">Input - II</asp:LinkButton></li>
  <li><asp:LinkButton ID="Lnkvalidate" runat="server" CausesValidation="False" OnClick="Lnkvalidate_Click">Validation Errors</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkReceiptFunds" runat="server" CausesValidation="False" OnClick="lnkReceiptFunds_Click">Receipt Funds</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkPayFunds" runat="server" CausesValidation="False" OnClick="lnkPayFunds_Click">Pay Funds</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkPayDeposit" runat="server" CausesValidation="False" OnClick="lnkPayDeposit_Click">Pay Deposit</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkReceiptDeposit" runat="server" CausesValidation="False" OnClick="lnkReceiptDeposit_Click">Receipt Deposit</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkRBDMonthly" runat="server" CausesValidation="False" OnClick="lnkRBDMonthly_Click">RBD Monthly</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkReceiptchitta" runat="server" CausesValidation="False" OnClick="lnkReceiptchitta_Click">Receipt Chitta</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkStamp" runat="server" CausesValidation="False" OnClick="lnkStamp_Click">Stamp Chitta</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkDepositchitta" runat="server" CausesValidation="False" OnClick="lnkDepositchitta_Click">Deposit Chitta</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkchkreport" runat="server" CausesValidation="False" OnClick="lnkchkreport_Click">Cheque Scroll Report</asp:LinkButton></li>
  <li><asp:LinkButton ID="Linkbutton1" runat="server" CausesValidation="False" OnClick="Linkbutton1_Click">Revenue Receipts</asp:LinkButton></li>
</ul>
