<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ContingencyVoucher" %>
<table>
<tr><td><asp:Label ID="lblVoucherNo" runat="server" Text="Voucher No" /></td>
  <td><asp:TextBox ID="txtVoucherNo" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="reqVoucherNo" runat="server" ControlToValidate="txtVoucherNo" ValidationGroup="Voucher" ErrorMessage="Enter Voucher No" Text="*" /></td>
  <td><asp:Label ID="lblvamount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" />
  <asp:RequiredFieldValidator ID="reqAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="Voucher" ErrorMessage="Enter Voucher Amount" Text="*" /></td>
  <td><asp:Label ID="lblOfficeName" runat="server" Text="Office Name" /></td>
  <td><asp:TextBox ID="txtOfficeName" runat="server" MaxLength="100" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add Voucher" ValidationGroup="Voucher" OnClick="btnAdd_Click" /></td></tr>
</table>
<asp:DataGrid ID="dgrdVouchers" runat="server" AutoGenerateColumns="False" DataKeyField="VoucherId">
<Columns>
  <asp:BoundColumn DataField="VoucherNo" HeaderText="Voucher No" />
  <asp:BoundColumn DataField="Amount" HeaderText="Amount" />
  <asp:BoundColumn DataField="OfficeName" HeaderText="Office Name" />
  <asp:ButtonColumn CommandName="Delete" Text="Delete" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblgtotal" runat="server" />
