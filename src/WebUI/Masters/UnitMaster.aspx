<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.UnitMaster" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Unit Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Unit Master</h3>
<table>
<tr><td><asp:Label ID="lblUnitCode" runat="server" Text="Code" /></td><td><asp:TextBox ID="txtUnitcode" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblDescription" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDescription" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" OnClick="btnDel_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Code"><ItemTemplate><asp:Label ID="dglblUnitcode" runat="server" Text='<%# Eval("UnitCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="dglblDESC" runat="server" Text='<%# Eval("UnitDESC") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
