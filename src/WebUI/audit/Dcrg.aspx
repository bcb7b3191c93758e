<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Dcrg" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DCRG</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Dcrg1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td>Service</td><td><asp:RadioButtonList ID="radService" runat="server" RepeatDirection="Horizontal">
  <asp:ListItem Value="0" Selected="True">Retirement</asp:ListItem><asp:ListItem Value="1">Death</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><asp:Label ID="lblDCRGType" runat="server" Text="DCRG Type" /></td>
  <td><asp:DropDownList ID="ddlDCRGType" runat="server"><asp:ListItem Value="R">Retirement Gratuity</asp:ListItem><asp:ListItem Value="D">Death Gratuity</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblTapalDate" runat="server" Text="Tapal Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtTapalDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvDeductionDate" runat="server" ControlToValidate="txtTapalDate" ErrorMessage="Enter Tapal Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtTapalDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" />
  Tapal No <asp:TextBox ID="txtTapalNo" runat="server" MaxLength="20" AutoPostBack="True" OnTextChanged="txtTapalNo_TextChanged" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTapalNo" ErrorMessage="Enter Tapal Number" Text="*" /></td></tr>
<tr><td>PPO No</td><td><asp:TextBox ID="txtPPONumber" runat="server" MaxLength="15" />
  <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" OnClick="ImageButton1_Click" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtName" runat="server" MaxLength="40" /></td></tr>
<tr><td><asp:Label ID="lblSanctionOrderNo" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrderNo" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDateOfRetirement" runat="server" Text="Date of Retirement (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDateOfRetirement" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtDateOfRetirement" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lbldeathdate" runat="server" Text="Date of Death" /></td><td><asp:TextBox ID="txtDateofDeath" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblDeduction" runat="server" Text="Deductions" /></td>
  <td><asp:TextBox ID="txtDeductions" runat="server" Text="0" />
  <asp:RangeValidator ID="rngtxtdeductions" runat="server" ControlToValidate="txtDeductions" Type="Integer" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Deductions must be a number" Text="*" />
  Gross <asp:TextBox ID="txtGrossAmount" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
