<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.BankChallanAccept" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<asp:Panel ID="pnlBankChallan" runat="server" Visible="False">
<table>
<tr><td>Challan No</td><td><asp:Label ID="clblChallanNo" runat="server" /></td></tr>
<tr><td>DO Code</td><td><asp:Label ID="clblDOCode" runat="server" /></td></tr>
<tr><td>Remitter Name</td><td><asp:Label ID="clblRemittername" runat="server" /></td></tr>
<tr><td>DP Code</td><td><asp:Label ID="clbldpcode" runat="server" /></td></tr>
<tr><td>Amount</td><td><asp:Label ID="clblAmount" runat="server" /></td></tr>
<tr><td>Challan Date</td><td><asp:Label ID="clbldate" runat="server" /></td></tr>
<tr><td>Remarks</td><td><asp:Label ID="clblRemarks" runat="server" /></td></tr>
<tr><td>Transaction Date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtTransDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtTransDate" ValidationGroup="BankChallanAccept" ErrorMessage="Enter Transaction Date" Text="*" />
  <asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtTransDate" ValidationGroup="BankChallanAccept" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td>Payment Mode</td><td><asp:RadioButtonList ID="radPaymentMode" runat="server" RepeatDirection="Horizontal">
  <asp:ListItem Value="0" Selected="True">Cash</asp:ListItem><asp:ListItem Value="1">DD</asp:ListItem><asp:ListItem Value="2">Cheque</asp:ListItem>
  </asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnAccept" runat="server" Text="Accept" ValidationGroup="BankChallanAccept" OnClick="btnAccept_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
</asp:Panel>
