<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.PensionBreakup" %>
<table>
<tr><td colspan="4"><asp:Label ID="lblColHead1" runat="server" Text="Pension Breakup" Font-Bold="True" /></td></tr>
<tr><td>Code</td><td>Amount</td><td>Remarks</td><td></td></tr>
<tr><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="11" Columns="12" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtDPCode" ValidationGroup="PensionBreakup" ErrorMessage="Enter Code" Text="*" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PensionBreakup" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="revAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PensionBreakup" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:TextBox ID="txtRemarks" runat="server" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="PensionBreakup" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDone" runat="server" Text="Done" CausesValidation="False" Visible="False" /></td></tr>
</table>
<asp:DataGrid ID="dgRefP2" runat="server" AutoGenerateColumns="False" ShowFooter="True" OnSelectedIndexChanged="dgRefP2_SelectedIndexChanged">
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
