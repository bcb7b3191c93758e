<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Counter" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Counter Token Correction</title></head>
<body>
<form id="MCounter" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Counter Token Correction" /></h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:DropDownList ID="CboTokenYear" runat="server"><asp:ListItem>2025</asp:ListItem><asp:ListItem Selected="True">2026</asp:ListItem><asp:ListItem>2027</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtTokenNo" runat="server" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" MaxLength="6" />
<asp:DropDownList ID="cboBillType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" />
<asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cbodpcode_SelectedIndexChanged" />
<asp:DropDownList ID="drpsubdpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpsubdpcode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblEcs" runat="server" Text="ECS" /></td><td><asp:DropDownList ID="CboEcs" runat="server"><asp:ListItem Value="0">No</asp:ListItem><asp:ListItem Value="1">Yes</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCounterID" runat="server" Text="Counter ID" /></td><td><asp:TextBox ID="txtCounterID" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" OnSelectedIndexChanged="dgItems_SelectedIndexChanged" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
