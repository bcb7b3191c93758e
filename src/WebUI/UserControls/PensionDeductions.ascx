<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.PensionDeductions" %>
<table>
<tr><td colspan="6"><asp:Label ID="lblColHead1" runat="server" Text="Pension Deductions" Font-Bold="True" /></td></tr>
<tr><td>Head</td><td>RSA No</td><td>SA No</td><td>Service Code</td><td>Amount</td><td></td></tr>
<tr><td><asp:DropDownList ID="cboDesc" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDesc_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="cboDesc" ValidationGroup="PensionDeductions" ErrorMessage="Select Head" Text="*" />
  <asp:Label ID="lblDeductionDPCode" runat="server" /></td>
  <td><asp:DropDownList ID="cboRSANo" runat="server" /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" Columns="4" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" /></td>
  <td><asp:TextBox ID="txtServiceCode" runat="server" Columns="6" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PensionDeductions" ErrorMessage="Enter Amount" Text="*" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="PensionDeductions" OnClick="btnAdd_Click" /></td></tr>
</table>
<asp:DataGrid ID="dgRefP2" runat="server" AutoGenerateColumns="False" ShowFooter="True" OnSelectedIndexChanged="dgRefP2_SelectedIndexChanged">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
<asp:BoundColumn DataField="SlNo" HeaderText="Sl.No" />
<asp:BoundColumn DataField="Code" HeaderText="DP Code" />
<asp:BoundColumn DataField="Desc" HeaderText="Description" />
<asp:BoundColumn DataField="RSANo" HeaderText="RSA No" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
<asp:BoundColumn DataField="SANo" HeaderText="SA No" />
<asp:BoundColumn DataField="ServiceCode" HeaderText="Service Code" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblBreakupTotal" runat="server" />
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
