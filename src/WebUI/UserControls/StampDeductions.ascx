<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.StampDeductions" %>
<table>
<tr><td colspan="3"><asp:Label ID="lblColHead1" runat="server" Text="Stamp Deductions" Font-Bold="True" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="DP Code" /> <asp:DropDownList ID="ddlDPCode" runat="server" /></td>
  <td>Amount <asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="StampDeductions" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="revAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="StampDeductions" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="StampDeductions" OnClick="btnAdd_Click" />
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
