<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ReceiptDetails" %>
<table>
<tr><td><asp:Label ID="lblColHead1" runat="server" Text="DP Code" Font-Bold="True" /></td>
  <td><asp:Label ID="lblColHead2" runat="server" Text="Amount" Font-Bold="True" /></td>
  <td><asp:Label ID="lblColHead3" runat="server" Text="Remarks" Font-Bold="True" /></td><td></td></tr>
<tr><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" Columns="16" />
  <asp:DropDownList ID="drpDPCode" runat="server" Visible="False" AutoPostBack="True" OnSelectedIndexChanged="drpDPCode_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtDPCode" ValidationGroup="ReceiptDetails" ErrorMessage="Enter DP Code" Text="*" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="ReceiptDetails" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="revAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="ReceiptDetails" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:TextBox ID="txtRemarks" runat="server" Columns="30" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="ReceiptDetails" OnClick="btnAdd_Click" />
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
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
