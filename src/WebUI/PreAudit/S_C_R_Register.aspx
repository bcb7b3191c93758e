<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.S_C_R_Register" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<!DOCTYPE html>
<html>
<head><title>S.C.R. Register</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="SCRRegister" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>S.C.R. Register</h3>
<uc1:volume ID="Volume1" runat="server" />
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillDate" runat="server" Text="Bill Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtBillDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblGONO" runat="server" Text="G.O. No" /></td><td><asp:TextBox ID="txtGONO" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblGOdate" runat="server" Text="G.O. Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtGODate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblSanctionAmount" runat="server" Text="Sanction Amount" /></td><td><asp:TextBox ID="txtSanctionAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPaidAmount" runat="server" Text="Paid Amount" /></td><td><asp:TextBox ID="txtPaidAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSubject" runat="server" Text="Subject" /></td><td><asp:TextBox ID="txtSubject" runat="server" MaxLength="150" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgrdSCRRegister" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Bill Date"><ItemTemplate><asp:Label ID="lbldDate" runat="server" Text='<%# Eval("Date") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="G.O. No"><ItemTemplate><asp:Label ID="lbldGONO" runat="server" Text='<%# Eval("GONO") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="G.O. Date"><ItemTemplate><asp:Label ID="lbldGODate" runat="server" Text='<%# Eval("GODate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Sanction Amount"><ItemTemplate><asp:Label ID="lbldSanctionAmount" runat="server" Text='<%# Eval("SanctionAmount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Paid Amount"><ItemTemplate><asp:Label ID="lbldPaidAmount" runat="server" Text='<%# Eval("PaidAmount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Subject"><ItemTemplate><asp:Label ID="lbldSubject" runat="server" Text='<%# Eval("Subject") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
