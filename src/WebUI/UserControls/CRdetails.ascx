<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.CRDetails" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<table>
<tr><td><asp:Label ID="lblColHead1" runat="server" Text="Code after MH" Font-Bold="True" /> <asp:Label ID="Label1" runat="server" Text="(11 characters)" /></td>
  <td><asp:Label ID="lblColHead2" runat="server" Text="Amount" Font-Bold="True" /></td>
  <td><asp:Label ID="lblColHead3" runat="server" Text="Remarks" Font-Bold="True" /></td><td></td></tr>
<tr><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="11" Columns="12" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtDPCode" ValidationGroup="CRDetails" ErrorMessage="Enter Code" Text="*" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" Columns="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="CRDetails" ErrorMessage="Enter Amount" Text="*" />
  <asp:RegularExpressionValidator ID="revAmount" runat="server" ControlToValidate="txtAmount" ValidationGroup="CRDetails" ValidationExpression="\d+" ErrorMessage="Amount: digits only" Text="*" /></td>
  <td><asp:TextBox ID="txtRemarks" runat="server" Columns="30" /></td>
  <td><asp:Button ID="btnAdd" runat="server" Text="Add" ValidationGroup="CRDetails" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDone" runat="server" Text="Done" CausesValidation="False" Visible="False" /></td></tr>
</table>
<asp:DataGrid ID="dgRefP2" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="dgRefP2_SelectedIndexChanged">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
<asp:BoundColumn DataField="SlNo" HeaderText="Sl.No" />
<asp:BoundColumn DataField="Code" HeaderText="DP Code" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
<asp:BoundColumn DataField="Remarks" HeaderText="Remarks" />
</Columns>
</asp:DataGrid>
Total: <asp:Label ID="lblBreakupTotal" runat="server" />
<asp:Label ID="lblHint" runat="server" ForeColor="Red" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
