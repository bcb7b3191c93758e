<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.PayDeductions" %>
<table>
<tr><td colspan="5"><asp:Label ID="lblColHead1" runat="server" Text="Deductions" Font-Bold="True" /></td></tr>
<tr><td>Code</td><td>Head</td><td>RSA No</td><td>Amount</td><td></td></tr>
<tr><td><asp:TextBox ID="txtCode" runat="server" MaxLength="2" Columns="3" AutoPostBack="True" OnTextChanged="txtCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" ValidationGroup="PayDeductions" ErrorMessage="Enter Code" Text="*" /></td>
  <td><asp:DropDownList ID="cboDesc" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDesc_SelectedIndexChanged" />
  <asp:Label ID="lblDeductionDPCode" runat="server" /></td>
  <td><asp:DropDownList ID="cboRSANo" runat="server" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="PayDeductions" ErrorMessage="Enter Amount" Text="*" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="PayDeductions" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDone" runat="server" Text="Done" CausesValidation="False" Visible="False" /></td></tr>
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
</Columns>
</asp:DataGrid>
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
