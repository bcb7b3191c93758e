<%@ Page Language="C#" AutoEventWireup="true" Inherits="eKaruvvolam.WebUI.PreAudit.TAVolume" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>TA Volume</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>TA Volume</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblGpfNo" runat="server" Text="GPF No" /></td><td><asp:TextBox ID="txtGpfNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblGpfSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtGpfSuffix" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lbldate" runat="server" Text="Date" /></td><td><asp:TextBox ID="txtdate" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtfromdate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvFrom" runat="server" ControlToValidate="txtfromdate" ErrorMessage="Enter From Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtfromdate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="From Date must be dd/mm/yyyy" Text="*" /></td>
  <td><asp:Label ID="lblTodate" runat="server" Text="To Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txttodate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTo" runat="server" ControlToValidate="txttodate" ErrorMessage="Enter To Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txttodate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="To Date must be dd/mm/yyyy" Text="*" /></td>
  <td><asp:Label ID="lblplace" runat="server" Text="Place of Visit" /></td><td><asp:TextBox ID="txtplace" runat="server" MaxLength="230" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:ValidationSummary ID="valid" runat="server" />
<asp:DataGrid ID="dgrdtavolume" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDetail" runat="server" CommandName="Detail" CausesValidation="False" Text="Detail" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Date"><ItemTemplate><asp:Label ID="lbldDate" runat="server" Text='<%# Eval("Date") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="From"><ItemTemplate><asp:Label ID="lbldFormDate" runat="server" Text='<%# Eval("FromDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To"><ItemTemplate><asp:Label ID="lbldToDate" runat="server" Text='<%# Eval("ToDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Place"><ItemTemplate><asp:Label ID="lbldPlace" runat="server" Text='<%# Eval("PlaceOfvisit") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
