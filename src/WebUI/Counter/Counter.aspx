<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Counter.Counter" %>
<%@ Register TagPrefix="uc1" TagName="CounterMenus" Src="~/UserControls/CounterMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Edit Token Entry</title></head>
<body>
<form id="form1" runat="server">
<uc1:CounterMenus ID="CounterMenus1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Edit Token Entry" /></h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:RequiredFieldValidator ID="RequiredVal_TokenNo" runat="server" ControlToValidate="txtTokenNo" ErrorMessage="Enter Token No" Text="*" />
  <asp:RegularExpressionValidator ID="RegxV_TokenNo" runat="server" ControlToValidate="txtTokenNo" />
  <asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" />
  <asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cbodpcode_SelectedIndexChanged" />
  <asp:DropDownList ID="drpsubdpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpsubdpcode_SelectedIndexChanged" />
  <asp:RegularExpressionValidator ID="RegxV_DPCode" runat="server" ControlToValidate="txtDPCode" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:TextBox ID="txtBillType" runat="server" Visible="False" />
  <asp:DropDownList ID="cboBillType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblEcs" runat="server" Text="ECS" /></td>
  <td><asp:DropDownList ID="CboEcs" runat="server" AutoPostBack="True" OnSelectedIndexChanged="CboEcs_SelectedIndexChanged">
    <asp:ListItem Value="0">Non ECS</asp:ListItem>
    <asp:ListItem Value="1">ECS (file without header)</asp:ListItem>
    <asp:ListItem Value="2">ECS (file with HD header)</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredVal_BillAmount" runat="server" ControlToValidate="txtBillAmount" ErrorMessage="Enter Bill Amount" Text="*" />
  <asp:RegularExpressionValidator ID="RegxV_BillAmount" runat="server" ControlToValidate="txtBillAmount" /></td></tr>
<tr><td><asp:Label ID="lblCounterID" runat="server" Text="Counter ID" /></td>
  <td><asp:TextBox ID="txtCounterID" runat="server" ReadOnly="True" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" /></td></tr>
</table>
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
