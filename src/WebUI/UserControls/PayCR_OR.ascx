<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.PayCR_OR" %>
<table>
<tr><td colspan="3"><asp:Label ID="lblColHead3" runat="server" Text="Cash Recovery / Other Receipts" Font-Bold="True" /></td></tr>
<tr><td>DP Code</td><td>Amount</td><td></td></tr>
<tr><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" Columns="17" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtDPCode" ValidationGroup="PayCR_OR" ErrorMessage="Enter DP Code" Text="*" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PayCR_OR" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="revAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PayCR_OR" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="PayCR_OR" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDone" runat="server" Text="Done" CausesValidation="False" Visible="False" /></td></tr>
</table>
<asp:DataGrid ID="dgRefP2" runat="server" AutoGenerateColumns="False" ShowFooter="True" OnSelectedIndexChanged="dgRefP2_SelectedIndexChanged">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
<asp:BoundColumn DataField="SlNo" HeaderText="Sl.No" />
<asp:BoundColumn DataField="Code" HeaderText="DP Code" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
