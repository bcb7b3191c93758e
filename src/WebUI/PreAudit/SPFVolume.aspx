<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.SPFVolume" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>SPF Volume</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>SPF Volume</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblGPFNo" runat="server" Text="GPF No" /></td><td><asp:TextBox ID="txtGPFNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblGPFSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtGPFSuffix" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblEmpName" runat="server" Text="Employee Name" /></td><td><asp:TextBox ID="txtEmpName" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDesig" runat="server" Text="Designation" /></td><td><asp:TextBox ID="txtDesig" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDept" runat="server" Text="Department" /></td><td><asp:TextBox ID="txtDept" runat="server" ReadOnly="True" /></td></tr>
<tr><td>Sanction Order No</td><td><asp:TextBox ID="txtGONo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblGODate" runat="server" Text="Sanction Date" /></td><td><asp:TextBox ID="txtGODate" runat="server" ReadOnly="True" /></td></tr>
</table>
<asp:DataGrid ID="dgrdspfvolume" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="TokenNo" HeaderText="Token No" />
<asp:BoundColumn DataField="SanctionOrder" HeaderText="Sanction Order" />
<asp:BoundColumn DataField="SanctionDate" HeaderText="Sanction Date" />
<asp:TemplateColumn HeaderText="Scheme"><ItemTemplate><asp:Label ID="lbldspfid" runat="server" Text='<%# Eval("spfid") %>' /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Withdrawal"><ItemTemplate><asp:Label ID="lbldTypeWD" runat="server" Text='<%# Eval("TypeWD") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
