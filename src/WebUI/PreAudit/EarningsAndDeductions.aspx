<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.EarningsAndDeductions" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Earnings</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Earnings</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table>
<tr><td><asp:Label ID="lblEmpIdNo" runat="server" Text="EmpID No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Date" /> (dd/mm/yyyy)</td><td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblMcNo" runat="server" Text="MC No" /></td><td><asp:TextBox ID="txtMcNo" runat="server" MaxLength="4" AutoPostBack="True" OnTextChanged="txtMcNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblPayBreakUp" runat="server" Text="Pay Break Up" /></td><td><asp:DropDownList ID="ddlPayBreakUp" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblReason" runat="server" Text="Reason" /></td><td><asp:TextBox ID="txtReason" runat="server" MaxLength="10" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="Add New" OnClick="btnAdd_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgrdPayBreakUp" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Pay Break Up"><ItemTemplate><asp:Label ID="lbldPayBreakUp" runat="server" Text='<%# Eval("PayBreakUp") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Reason"><ItemTemplate><asp:Label ID="lbldReason" runat="server" Text='<%# Eval("Reason") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="lblTotal" runat="server" Text="Total" /> <asp:Label ID="txtTotal" runat="server" />
<asp:Button ID="btnApply" runat="server" Text="Apply the Same For Next Month" OnClick="btnApply_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
