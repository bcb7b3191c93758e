<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.DetailedTourAdvance" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Tour Advance Settlement</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="TourAdvance" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<input type="hidden" id="hidTokenNo" runat="server" />
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Advance" /></td>
  <td><asp:DropDownList ID="advSelect" runat="server"><asp:ListItem Value="1">Tour Advance</asp:ListItem><asp:ListItem Value="0">No Advance</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblSanctionedOrder" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblSanctionedDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" /></td></tr>
<tr><td>Advance Token No</td><td><asp:TextBox ID="txtdTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtdTokenNo_TextChanged" /></td></tr>
<tr><td>GPF No</td><td><asp:TextBox ID="txtGpfNo" runat="server" MaxLength="10" />
  <asp:DropDownList ID="cboGpfSuffix" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboGpfSuffix_SelectedIndexChanged" /></td></tr>
<tr><td>Completion Date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtdtcompletion" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtdtcompletion" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td>Bill Submission Date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtdtsubmission" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtdtsubmission" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td>Gross Amount</td><td><asp:TextBox ID="txtGrossAmount" runat="server" AutoPostBack="True" OnTextChanged="txtGrossAmount_TextChanged" /></td></tr>
<tr><td>Advance Amount</td><td><asp:TextBox ID="txtAdvamount" runat="server" AutoPostBack="True" OnTextChanged="txtAdvamount_TextChanged" /></td></tr>
<tr><td>Net Amount</td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
<tr><td>Challan</td><td><asp:DropDownList ID="drpchallan" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpchallan_SelectedIndexChanged" />
  No <asp:TextBox ID="txtchNumber" runat="server" MaxLength="20" />
  Date <asp:TextBox ID="txtchDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtchDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" />
  Amount <asp:TextBox ID="txtchAmount" runat="server" Text="0" /></td></tr>
</table>
<asp:Button ID="btnTAAnnexure" runat="server" Text="TA Annexure" CausesValidation="False" UseSubmitBehavior="False" />
<asp:Button ID="cmdAdd" runat="server" Text="Add" OnClick="cmdAdd_Click" />
<asp:Button ID="cmdCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="cmdCancel_Click" />
</asp:Panel>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
<asp:TemplateColumn HeaderText="Advance Token"><ItemTemplate> <asp:Label ID="lblAdvTokenNo" runat="server" Text='<%# Eval("AdvTokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="GPF No"><ItemTemplate> <asp:Label ID="lblGpfNo" runat="server" Text='<%# Eval("Gpfno") %>' /> <asp:Label ID="lblGpfSuffix" runat="server" Text='<%# Eval("GpfSuffix") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Advance"><ItemTemplate> <asp:Label ID="lblAdvAmount" runat="server" Text='<%# Eval("AdvAmount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Gross"><ItemTemplate> <asp:Label ID="lblGrossAmount" runat="server" Text='<%# Eval("GrossAmount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Net"><ItemTemplate> <asp:Label ID="lblNetAmount" runat="server" Text='<%# Eval("NetAmount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Challan"><ItemTemplate> <asp:Label ID="lblChallanNo" runat="server" Text='<%# Eval("ChallanNo") %>' /> <asp:Label ID="lblchAmount" runat="server" Text='<%# Eval("ChallanAmount") %>' /> <asp:Label ID="lblchDate" runat="server" Text='<%# Eval("ChallanDate", "{0:dd/MM/yyyy}") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Completion / Submission"><ItemTemplate> <asp:Label ID="lblchdtCompletion" runat="server" Text='<%# Eval("Dtofcompletion", "{0:dd/MM/yyyy}") %>' /> <asp:Label ID="lblchdtSubmission" runat="server" Text='<%# Eval("DtbillSubmission", "{0:dd/MM/yyyy}") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage2" runat="server" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save All" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
