<%@ Page Language="C#" AutoEventWireup="false" Inherits="bravoDor.WebUI.OnlineMain.OnlineMain" %>
<%@ Register TagPrefix="uc1" TagName="OnlineUserMenus" Src="~/UserControls/OnlineUserMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Online Bill Submission</title></head>
<body>
<form id="frmOnlineMain" runat="server">
<uc1:OnlineUserMenus ID="OnlineUserMenus1" runat="server" />
<h3>Online Bill Submission</h3>
<table>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:DropDownList ID="cboBillType" runat="server" AutoPostBack="True" />
  <asp:RequiredFieldValidator ID="billrequired" runat="server" ControlToValidate="cboBillType" ErrorMessage="Select Bill Type" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="Drawing Officer" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" AutoPostBack="True" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter DP Code" Text="*" />
  <asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" />
  <asp:DropDownList ID="drpsubdpcode" runat="server" AutoPostBack="True" />
  <asp:Label ID="lblDPDescription" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" MaxLength="12" />
  <asp:RequiredFieldValidator ID="rfvBillAmount" runat="server" ControlToValidate="txtBillAmount" ErrorMessage="Enter Bill Amount" Text="*" />
  <asp:RangeValidator ID="rvdBillAmount" runat="server" ControlToValidate="txtBillAmount" Type="Double" MinimumValue="0" MaximumValue="999999999999" ErrorMessage="Enter a valid Bill Amount" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblEcs" runat="server" Text="ECS" /></td>
  <td><asp:DropDownList ID="CboEcs" runat="server">
    <asp:ListItem Value="0">Non ECS</asp:ListItem><asp:ListItem Value="1">ECS Non Salary</asp:ListItem><asp:ListItem Value="2">ECS Salary</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Link Code" /></td>
  <td><asp:TextBox ID="txtLinkCode" runat="server" /> <asp:Button ID="btnLinkCodeGet" runat="server" Text="Get" CausesValidation="False" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblBudgetlabel" runat="server" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
</form>
</body>
</html>
