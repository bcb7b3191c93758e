<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.earth.Marriage" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Marriage Advance</title></head>
<body>
<form id="Marriage" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<h3>Marriage Advance</h3>
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td colspan="2"><uc1:GPFNumber ID="GPFNumber1" runat="server" />
  <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Earlier advances" CausesValidation="False" OnClick="ImageButton1_Click" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="100" />
  <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td>
  <td><asp:DropDownList ID="drpDesignation" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="drpDesignation" InitialValue="--Select--" ErrorMessage="Select Designation" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSanctionOrderNo" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrderNo" ErrorMessage="Enter Sanction Order No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Sanction Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSex" runat="server" Text="Sex" /></td>
  <td><asp:DropDownList ID="cboSex" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboSex_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="requiredsex" runat="server" ControlToValidate="cboSex" ErrorMessage="Select Sex" Text="*" />
  <asp:Label ID="lblloanAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblToWhom" runat="server" Text="To Whom" /></td><td><asp:DropDownList ID="cboWhom" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDateofMarriage" runat="server" Text="Date of Marriage (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtMarriageDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvMarriageDate" runat="server" ControlToValidate="txtMarriageDate" ErrorMessage="Enter Date of Marriage" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtMarriageDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date of Marriage should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAmtSanctioned" runat="server" Text="Amount Sanctioned" /></td>
  <td><asp:TextBox ID="txtAmt" runat="server" AutoPostBack="True" OnTextChanged="txtAmt_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblInstallMents" runat="server" Text="No. of Instalments" /></td><td><asp:TextBox ID="txtInstallments" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:ValidationSummary ID="valid" runat="server" />
<asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
<asp:Button ID="btnView" runat="server" Text="Loans and Advances Register" CausesValidation="False" OnClick="btnView_Click" />
<iframe id="I1" runat="server" width="100%" height="400"></iframe>
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
