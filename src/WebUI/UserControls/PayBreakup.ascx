<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.PayBreakup" %>
<table>
<tr><td colspan="5"><asp:Label ID="lblColHead1" runat="server" Text="Pay Breakup" Font-Bold="True" /></td></tr>
<tr><td>Head</td><td>Code</td><td>Amount</td><td>Part</td><td></td></tr>
<tr><td><asp:DropDownList ID="cboDesc" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDesc_SelectedIndexChanged" /></td>
  <td><asp:TextBox ID="txtCode" runat="server" MaxLength="4" Columns="5" AutoPostBack="True" OnTextChanged="txtCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" ValidationGroup="PayBreakup" ErrorMessage="Enter Code" Text="*" />
  <asp:RegularExpressionValidator ID="revCode" runat="server" ControlToValidate="txtCode" ValidationGroup="PayBreakup" ValidationExpression="[0-9A-Za-z]{4}" ErrorMessage="Enter Four digits" Text="*" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PayBreakup" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtAmount" ValidationGroup="PayBreakup" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:DropDownList ID="cboAccountPart" runat="server" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="PayBreakup" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDone" runat="server" Text="Done" CausesValidation="False" Visible="False" /></td></tr>
</table>
<asp:DataGrid ID="dgRefP2" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
<asp:BoundColumn DataField="SlNo" HeaderText="Sl.No" />
<asp:BoundColumn DataField="Code" HeaderText="DP Code" />
<asp:BoundColumn DataField="Desc" HeaderText="Description" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
<asp:BoundColumn DataField="Part" HeaderText="Part" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
