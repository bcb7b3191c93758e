<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.TNTC70AMaster" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>TNTC 70A Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>TNTC 70A Master</h3>
<table>
<tr><td><asp:Label ID="lblBasCode" runat="server" Text="Bill Audit Section" /></td><td><asp:DropDownList ID="ddlBasCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblUnitCode" runat="server" Text="Unit" /></td><td><asp:DropDownList ID="ddlUnitCode" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" OnClick="btnDel_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="ID"><ItemTemplate><asp:Label ID="dglblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Section / Unit"><ItemTemplate><asp:Label ID="dglblBASCode" runat="server" Text='<%# Eval("BASCode") %>' /> <%# Eval("BASDESC") %> / <asp:Label ID="dglblUnitCode" runat="server" Text='<%# Eval("UnitCode") %>' /> <%# Eval("UnitDESC") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
