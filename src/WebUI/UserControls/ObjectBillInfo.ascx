<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ObjectBillInfo" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<table>
<tr><td colspan="4"><asp:Label ID="lblFormTitle" runat="server" Font-Bold="True" /><asp:Label ID="lblSpace" runat="server" Text=" - " />
  <asp:Label ID="lblFormDetailedTitle" runat="server" Font-Bold="True" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTokenNo" ValidationGroup="BillInfo" ErrorMessage="Enter Token No" Text="*" /></td>
  <td>Bill Sub Category-1</td>
  <td><asp:DropDownList ID="cboBillSubCategory1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillSubCategory1_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /> <asp:Label ID="lblBillTypeDesc" runat="server" /></td>
  <td>Bill Sub Category-2</td>
  <td><asp:DropDownList ID="cboBillSubCategory2" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="DO Code" /></td>
  <td colspan="3"><asp:TextBox ID="txtDrawingOfficer" runat="server" ReadOnly="True" /> <asp:Label ID="lblDODesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td colspan="3"><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /> <asp:Label ID="lblDPDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td colspan="3"><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td colspan="4"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<uc1:CheckList ID="CheckList1" runat="server" />
