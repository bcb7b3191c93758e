<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Refp2" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Ref P2</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="P2 Report Lines" /></h3>
<table>
<tr><td><asp:Label ID="lblCODE" runat="server" Text="Code" /></td><td><asp:TextBox ID="txtCODE" runat="server" MaxLength="3" />
<asp:RequiredFieldValidator ID="reqcode" runat="server" ControlToValidate="txtCODE" ErrorMessage="Enter the code" /></td></tr>
<tr><td><asp:Label ID="lblNATR" runat="server" Text="Nature" /></td><td><asp:TextBox ID="txtNATR" runat="server" MaxLength="1" />
<asp:RequiredFieldValidator ID="rfvNATR" runat="server" ControlToValidate="txtNATR" ErrorMessage="Enter the nature" /></td></tr>
<tr><td><asp:Label ID="lblSUBJECT" runat="server" Text="Subject" /></td><td><asp:TextBox ID="txtSUBJECT" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvtxtSUBJECT" runat="server" ControlToValidate="txtSUBJECT" ErrorMessage="Enter the subject" /></td></tr>
<tr><td><asp:Label ID="lblSortOrderNo" runat="server" Text="Sort Order" /></td><td><asp:TextBox ID="txtSortOrderNo" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Code"><ItemTemplate><asp:Label ID="dgrdlblCode" runat="server" Text='<%# Eval("CODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Nature"><ItemTemplate><asp:Label ID="dgrdlblNature" runat="server" Text='<%# Eval("NATR") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Subject"><ItemTemplate><asp:Label ID="dgrdlblSubject" runat="server" Text='<%# Eval("SUBJECT") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Sort Order"><ItemTemplate><asp:Label ID="dgrdlblSortOrderNo" runat="server" Text='<%# Eval("SortOrderNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
