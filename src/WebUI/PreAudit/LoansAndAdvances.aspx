<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.LoansAndAdvances" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Loans and Advances</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Loans and Advances</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table>
<tr><td><asp:Label ID="lblEmpIdNo" runat="server" Text="EmpID No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblNatureOfLoan" runat="server" Text="Nature of Loan" /></td><td><asp:DropDownList ID="drpNatureOfLoan" runat="server" /></td>
  <td><asp:Label ID="lblSerialNo" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrderNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblorderdate" runat="server" Text="Order Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtorderdate" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblAmountSanctioned" runat="server" Text="Amount Sanctioned" /></td><td><asp:TextBox ID="txtAmountSanctioned" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAmountOfRecovery" runat="server" Text="Amount of Recovery" /></td><td><asp:TextBox ID="txtAmountOfRecovery" runat="server" /></td>
  <td><asp:Label ID="lblNoOfInstallments" runat="server" Text="No of Instalments" /></td><td><asp:TextBox ID="txtNoOfInstallments" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblLoanCode" runat="server" Text="Loan Code" /></td><td><asp:DropDownList ID="ddlLoanCode" runat="server" /></td>
  <td><asp:Label ID="lblCommencementOfRecovery" runat="server" Text="Commencement of Recovery" /></td><td><asp:TextBox ID="txtCommencementOfRecovery" runat="server" MaxLength="10" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgrdLoansAndAdvances" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Nature"><ItemTemplate><asp:Label ID="lbldNatureOfLoan" runat="server" Text='<%# Eval("NatureOfLoan") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Sanction Order"><ItemTemplate><asp:Label ID="lbldSanctionOrderNo" runat="server" Text='<%# Eval("SanctionOrderNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Serial No"><ItemTemplate><asp:Label ID="lbldLoanSerialNo" runat="server" Text='<%# Eval("LoanSerialNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount Sanctioned"><ItemTemplate><asp:Label ID="lbldAmountSanctioned" runat="server" Text='<%# Eval("AmountSanctioned") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Recovery"><ItemTemplate><asp:Label ID="lbldAmountOfRecovery" runat="server" Text='<%# Eval("AmountOfRecovery") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Instalments"><ItemTemplate><asp:Label ID="lbldNoOfInstallments" runat="server" Text='<%# Eval("NoOfInstallments") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Loan Code"><ItemTemplate><asp:Label ID="lbldLoanCode" runat="server" Text='<%# Eval("LoanCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Commencement"><ItemTemplate><asp:Label ID="lbldCommencementOfRecovery" runat="server" Text='<%# Eval("CommencementOfRecovery") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
