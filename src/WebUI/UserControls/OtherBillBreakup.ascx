<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.OtherBillBreakup" %>
<table>
<tr><td colspan="4"><asp:Label ID="lblColHead1" runat="server" Text="Breakup" Font-Bold="True" /></td></tr>
<tr><td>Code</td><td>Amount</td><td>Remarks</td><td></td></tr>
<tr><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="11" Columns="12" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtDPCode" ValidationGroup="OtherBillBreakup" ErrorMessage="Enter Code" Text="*" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="OtherBillBreakup" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="revAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="OtherBillBreakup" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:TextBox ID="txtRemarks" runat="server" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="OtherBillBreakup" OnClick="btnAdd_Click" /></td></tr>
</table>
<asp:DataGrid ID="dgRefP2" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
<asp:BoundColumn DataField="SlNo" HeaderText="Sl.No" />
<asp:BoundColumn DataField="Code" HeaderText="DP Code" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
<asp:BoundColumn DataField="Remarks" HeaderText="Remarks" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblBreakupTotal" runat="server" />
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
