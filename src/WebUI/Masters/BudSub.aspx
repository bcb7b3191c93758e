<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.BudSub" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Budget Sub Heads</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Budget Sub Heads" /></h3>
<table>
<tr><td><asp:Label ID="lblMHCODE" runat="server" Text="MH Code (11)" /></td><td><asp:TextBox ID="txtMHCODE" runat="server" MaxLength="11" /></td></tr>
<tr><td><asp:Label ID="lblADHD" runat="server" Text="ADHD" /></td><td><asp:TextBox ID="txtADHD" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblDESC" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDESC" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDESC1" runat="server" Text="Description 1" /></td><td><asp:TextBox ID="txtDESC1" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDESC2" runat="server" Text="Description 2" /></td><td><asp:TextBox ID="txtDESC2" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="MH Code"><ItemTemplate><asp:Label ID="dMHCode" runat="server" Text='<%# Eval("MHCODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="dlblDesc" runat="server" Text='<%# Eval("DESC") %>' /> <asp:Label ID="dlblDesc1" runat="server" Text='<%# Eval("DESC1") %>' /> <asp:Label ID="dlblDesc2" runat="server" Text='<%# Eval("DESC2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="ADHD"><ItemTemplate><asp:Label ID="dlblADHD" runat="server" Text='<%# Eval("ADHD") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
