<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.Input" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Bill Input" /></h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblBill" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:Label ID="txtDOCode" runat="server" /></td>
  <td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" Columns="40" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="Label1" runat="server" Text="NSD" /></td><td><asp:TextBox ID="txtNSD" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblTransType" runat="server" Text="Payment Type" /></td><td><asp:DropDownList ID="cboPaymentType" runat="server" /></td>
  <td><asp:Label ID="lblDOType" runat="server" Text="DO Type" /></td><td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPart" runat="server" Text="Accounts Part" /></td>
  <td><asp:DropDownList ID="cboAccountPart" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboAccountPart_SelectedIndexChanged" /></td>
  <td><asp:Label ID="lblChequeNo" runat="server" Text="Cheque No" /></td><td><asp:TextBox ID="txtChequNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSANo" runat="server" Text="SA No" /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" /> <asp:Label ID="SANO" runat="server" ForeColor="Red" /></td>
  <td colspan="2"><uc1:GPFNumber ID="GPFNumber1" runat="server" /> <asp:HyperLink ID="lnkEmployee" runat="server" /></td></tr>
</table>
