<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.Deductions" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Deductions</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Deductions</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table>
<tr><td><asp:Label ID="lblEmpIdNo" runat="server" Text="EmpID No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblDeducDate" runat="server" Text="Deduction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtDeducDate" runat="server" MaxLength="10" AutoPostBack="True" OnTextChanged="txtDeducDate_TextChanged" /></td>
  <td><asp:Label ID="lblMcNo" runat="server" Text="MC No" /></td><td><asp:TextBox ID="txtMcNo" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblDeducCode" runat="server" Text="Deduction" /></td><td><asp:DropDownList ID="ddlDeducCode" runat="server" /></td>
  <td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTokenDate" runat="server" Text="Token Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtTokenDate" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblSerialNo" runat="server" Text="Serial No" /></td><td><asp:TextBox ID="txtSerialNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPayMode" runat="server" Text="Pay Mode" /></td><td><asp:RadioButtonList ID="radPayMode" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="radPayMode_SelectedIndexChanged">
  <asp:ListItem Value="M" Selected="True">Monthly</asp:ListItem><asp:ListItem Value="P">Period</asp:ListItem></asp:RadioButtonList></td>
  <td><asp:Label ID="lblNoOfDays" runat="server" Text="No of Days" /></td><td><asp:TextBox ID="txtNoOfDays" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblGuideLetterReference" runat="server" Text="Guide Letter Reference" /></td><td><asp:TextBox ID="txtGuideLetterReference" runat="server" MaxLength="3" /></td>
  <td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblReason" runat="server" Text="Reason" /></td><td><asp:TextBox ID="txtReason" runat="server" MaxLength="200" /></td>
  <td><asp:Label ID="lblNextDate" runat="server" Text="Next Date (dd/mm/yyyy)" Visible="False" /></td><td><asp:TextBox ID="txtNextDate" runat="server" Visible="False" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="Add New" OnClick="btnAdd_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgrdDeductions" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Deduction"><ItemTemplate><asp:Label ID="lbldDeducCode" runat="server" Text='<%# Eval("DeducCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Pay Mode"><ItemTemplate><asp:Label ID="lbldPayMode" runat="server" Text='<%# Eval("PayMode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Days"><ItemTemplate><asp:Label ID="lbldNoOfDays" runat="server" Text='<%# Eval("NoOfDays") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token Date"><ItemTemplate><asp:Label ID="lbldTokenDate" runat="server" Text='<%# Eval("TokenDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Serial No"><ItemTemplate><asp:Label ID="lbldSerialNo" runat="server" Text='<%# Eval("SerialNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Reason"><ItemTemplate><asp:Label ID="lbldReason" runat="server" Text='<%# Eval("Reason") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Guide Letter"><ItemTemplate><asp:Label ID="lbldGuideLetterReference" runat="server" Text='<%# Eval("GuideLetterReference") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="lblGrossTotal" runat="server" Text="Gross" /> <asp:Label ID="txtGrossTotal" runat="server" />
<asp:Label ID="lblTotal" runat="server" Text="Total Deductions" /> <asp:Label ID="txtTotal" runat="server" />
<asp:Label ID="lblNetTotal" runat="server" Text="Net" /> <asp:Label ID="txtNetTotal" runat="server" />
<asp:Button ID="btnApply" runat="server" Text="Apply The Same For Next Month" OnClick="btnApply_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
