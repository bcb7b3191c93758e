<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.OnlineUser.OnBillStatus" %>
<%@ Register TagPrefix="uc1" TagName="OnlineUserMenus" Src="~/UserControls/OnlineUserMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Online Bill Status</title></head>
<body>
<form id="frmonlinebillstatus" runat="server">
<uc1:OnlineUserMenus ID="OnlineUserMenus1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Online Bill Status" /></h3>
Token No <asp:TextBox ID="txtQueryTokenNo" runat="server" MaxLength="15" /> <asp:Button ID="btnSubmitbyToken" runat="server" Text="Submit" OnClick="btnSubmitbyToken_Click" />
<asp:Panel ID="pnlTokenDetails" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDoCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillPresDt" runat="server" Text="Presented On" /></td><td><asp:TextBox ID="txtBillPresDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblEcs" runat="server" Text="ECS" /></td><td><asp:DropDownList ID="CboEcs" runat="server" Enabled="False">
  <asp:ListItem Value="0">Non ECS</asp:ListItem><asp:ListItem Value="1">ECS Non Salary</asp:ListItem><asp:ListItem Value="2">ECS Salary</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblBillStatus" runat="server" Text="Bill Status" /></td><td><asp:TextBox ID="txtBillStatus" runat="server" ReadOnly="True" /></td></tr>
</table>
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
