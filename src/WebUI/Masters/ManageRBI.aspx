<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ManageRBI" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>RBI Details</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<asp:Panel ID="PnlUpdation" runat="server">
<h3><asp:Label ID="Label4" runat="server" Text="RBI Details" /></h3>
<table>
<tr><td><asp:Label ID="Label13" runat="server" Text="ECS Code" /></td><td><asp:TextBox ID="txtEcsCode" runat="server" MaxLength="5" /></td></tr>
<tr><td><asp:Label ID="Label14" runat="server" Text="User No" /></td><td><asp:TextBox ID="txtUserNo" runat="server" MaxLength="7" /></td></tr>
<tr><td><asp:Label ID="Label15" runat="server" Text="User Name" /></td><td><asp:TextBox ID="txtUserName" runat="server" MaxLength="40" /></td></tr>
<tr><td><asp:Label ID="Label16" runat="server" Text="Sponsor Bank Code" /></td><td><asp:TextBox ID="txtSpon_Bbcode" runat="server" MaxLength="9" /></td></tr>
<tr><td><asp:Label ID="Label17" runat="server" Text="User Account No" /></td><td><asp:TextBox ID="txtUserActNo" runat="server" MaxLength="15" /></td></tr>
<tr><td><asp:Label ID="Label18" runat="server" Text="Ledger No" /></td><td><asp:TextBox ID="txtLedgerNo" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblifsc" runat="server" Text="IFSC" /></td><td><asp:TextBox ID="txtifsccode" runat="server" MaxLength="11" /></td></tr>
</table>
<asp:Label ID="lblError" runat="server" ForeColor="Red" /><asp:Label ID="lblSuccess" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
