<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.AuditResetBillStatus" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Reset Bill Status</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Reset Bill Status" /></h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" />
  <asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cbodpcode_SelectedIndexChanged" />
  <asp:DropDownList ID="drpsubdpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpsubdpcode_SelectedIndexChanged" /></td></tr>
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
<tr><td><asp:Label ID="lblCounterID" runat="server" Text="Counter ID" /></td>
  <td><asp:TextBox ID="txtCounterID" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillStatus" runat="server" Text="Bill Status" /></td><td><asp:DropDownList ID="drpBillStatus" runat="server" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="lblSetBillStatus" runat="server" Text="New Status" /></td><td><asp:DropDownList ID="drpSetBillStatus" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
