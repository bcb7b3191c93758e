<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.Pleaders" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pleaders Fees</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Pleaders Fees</h3>
<uc1:volume ID="Volume1" runat="server" />
<table>
<tr><td><asp:Label ID="lblCaseNo" runat="server" Text="Case No" /></td><td><asp:TextBox ID="txtCaseNo" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblSubject" runat="server" Text="Subject" /></td><td><asp:TextBox ID="txtSubject" runat="server" MaxLength="50" AutoPostBack="True" OnTextChanged="txtSubject_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgrdPleaders" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Date"><ItemTemplate><asp:Label ID="lbldDate" runat="server" Text='<%# Eval("Date") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Case No"><ItemTemplate><asp:Label ID="lbldCaseNo" runat="server" Text='<%# Eval("CaseNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Subject"><ItemTemplate><asp:Label ID="lbldSubject" runat="server" Text='<%# Eval("Subject") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
