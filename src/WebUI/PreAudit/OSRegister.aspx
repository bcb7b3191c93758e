<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.OSRegister" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>O.S. Register</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>O.S. Register</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<h4>Advance</h4>
<table>
<tr><td><asp:Label ID="lblBasNo" runat="server" Text="BAS No" /></td><td><asp:DropDownList ID="drpBasNo" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblUnitNo" runat="server" Text="Unit No" /></td><td><asp:DropDownList ID="drpUnitNo" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillDate" runat="server" Text="Bill Date" /></td><td><asp:TextBox ID="txtBillDate" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblSerialNo" runat="server" Text="M.S. No" /></td><td><asp:TextBox ID="txtSerialNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblEmpGPFNo" runat="server" Text="GPF No" /></td><td><asp:TextBox ID="txtEmpGPFNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblEmpName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtEmpName" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblOrderNo" runat="server" Text="Order No" /></td><td><asp:TextBox ID="txtOrderNo" runat="server" MaxLength="18" /></td></tr>
<tr><td><asp:Label ID="lblOrderDate" runat="server" Text="Order Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtOrderDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblReason" runat="server" Text="Reason" /></td><td><asp:TextBox ID="txtReason" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /> <asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
<h4>Adjustment</h4>
<table>
<tr><td><asp:Label ID="lblTokenNoDet" runat="server" Text="Adjustment Token No" /></td><td><asp:TextBox ID="txtTokenNoDet" runat="server" AutoPostBack="True" OnTextChanged="txtTokenNoDet_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblAmountDet" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmountDet" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblChallenNO" runat="server" Text="Challan No" /></td><td><asp:TextBox ID="txtChallenNO" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblChallenAmt" runat="server" Text="Challan Amount" /></td><td><asp:TextBox ID="txtChallenAmt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAdjustmentDate" runat="server" Text="Adjustment Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtAdjustmentDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblExcessPayment" runat="server" Text="Excess Payment" /></td><td><asp:TextBox ID="txtExcessPayment" runat="server" OnTextChanged="txtExcessPayment_TextChanged" /></td></tr>
</table>
<asp:Button ID="btnadd" runat="server" Text="Add New" OnClick="btnadd_Click" /> <asp:Button ID="btncancel" runat="server" Text="Clear" CausesValidation="False" OnClick="btncancel_Click" />
<asp:DataGrid ID="dgrdDetailed" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenDET" runat="server" Text='<%# Eval("TokenDET") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmountDet" runat="server" Text='<%# Eval("AmountDet") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Challan No"><ItemTemplate><asp:Label ID="lbldChallenNo" runat="server" Text='<%# Eval("ChallenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Date"><ItemTemplate><asp:Label ID="lbldDate" runat="server" Text='<%# Eval("Date") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Challan Amount"><ItemTemplate><asp:Label ID="lbldChallenAmt" runat="server" Text='<%# Eval("ChallenAmt") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Excess Payment"><ItemTemplate><asp:Label ID="lbldExcessPayment" runat="server" Text='<%# Eval("ExcessPayment") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Adjustment Date"><ItemTemplate><asp:Label ID="lbldAdjustmentDate" runat="server" Text='<%# Eval("AdjustmentDate") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
