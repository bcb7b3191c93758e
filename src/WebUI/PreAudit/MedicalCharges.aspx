<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.MedicalCharges" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Medical Charges</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Medical Charges</h3>
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblGPFNo" runat="server" Text="GPF No" /></td><td><asp:TextBox ID="txtGPFNo" runat="server" AutoPostBack="True" OnTextChanged="txtGPFNo_TextChanged" /></td>
  <td><asp:Label ID="lblGPFSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtGPFSuffix" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Date" /></td><td><asp:TextBox ID="txtDate" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblToWhom" runat="server" Text="To Whom" /></td><td><asp:DropDownList ID="ddltowhom" runat="server"><asp:ListItem>Self</asp:ListItem><asp:ListItem>Spouse</asp:ListItem><asp:ListItem>Son</asp:ListItem><asp:ListItem>Daughter</asp:ListItem><asp:ListItem>Father</asp:ListItem><asp:ListItem>Mother</asp:ListItem></asp:DropDownList></td>
  <td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblPeriodFrom" runat="server" Text="Period From (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtPeriodFrom" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvFrom" runat="server" ControlToValidate="txtPeriodFrom" ErrorMessage="Enter Period From" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPeriodFrom" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Period From must be dd/mm/yyyy" Text="*" /></td>
  <td><asp:Label ID="lblPeriodTo" runat="server" Text="Period To (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtPeriodTo" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTo" runat="server" ControlToValidate="txtPeriodTo" ErrorMessage="Enter Period To" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtPeriodTo" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Period To must be dd/mm/yyyy" Text="*" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:ValidationSummary ID="valid" runat="server" />
<asp:DataGrid ID="dgrdMedicalCharges" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="TokenNo" HeaderText="Token No" />
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Date"><ItemTemplate><asp:Label ID="lbldDate" runat="server" Text='<%# Eval("Date") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To Whom"><ItemTemplate><asp:Label ID="lbldToWhom" runat="server" Text='<%# Eval("ToWhom") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="From"><ItemTemplate><asp:Label ID="lbldPeriodFrom" runat="server" Text='<%# Eval("PeriodFrom") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To"><ItemTemplate><asp:Label ID="lbldPeriodTo" runat="server" Text='<%# Eval("PeriodTo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
