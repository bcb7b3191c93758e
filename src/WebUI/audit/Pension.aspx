<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Pension" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Bank" Src="~/UserControls/Bank.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YesNo" Src="~/UserControls/YesNo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pension Bill</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Pension1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Group / Individual" /></td>
  <td><asp:DropDownList ID="cboGroup" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboGroup_SelectedIndexChanged">
  <asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">Group</asp:ListItem><asp:ListItem Value="2">Individual</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblSacntionOrderNo" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrderNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator4" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td colspan="2"><uc1:Bank ID="Bank1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBankAccountNo" runat="server" Text="Bank Account No" /></td><td><asp:TextBox ID="txtBanckAccountNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPpoNo" runat="server" Text="PPO No" /></td><td><asp:TextBox ID="txtPpoNo" runat="server" />
  <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" OnClick="ImageButton1_Click" />
  <asp:RequiredFieldValidator ID="rfvppo" runat="server" ControlToValidate="txtPpoNo" ErrorMessage="Enter PPO Number" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name of the Pensioner" /></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td><asp:Label ID="LblDateOfRetirement" runat="server" Text="Date of Retirement" /></td><td><asp:TextBox ID="txtDateofRetirement" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDateofRetirement" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblDateOfCommencement" runat="server" Text="Date of Commencement" /></td><td><asp:TextBox ID="txtDateOfCommencement" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtDateOfCommencement" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblReemployed" runat="server" Text="Re-employed" /></td><td><uc1:YesNo ID="YesNo2" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblHf" runat="server" Text="Health Fund" /></td><td><uc1:YesNo ID="YesNo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFsf" runat="server" Text="FSF" /></td><td><uc1:YesNo ID="YesNo5" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDoublePension" runat="server" Text="Double Pension" /></td>
  <td><asp:DropDownList ID="cboDoublePension" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDoublePension_SelectedIndexChanged">
  <asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="2">No</asp:ListItem></asp:DropDownList></td></tr>
<tr><td colspan="2"><uc1:Bank ID="Bank2" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDAccountNo" runat="server" Text="DP Account No" /></td><td><asp:TextBox ID="txtDPAccountNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCatagory" runat="server" Text="Category" /></td>
  <td><asp:DropDownList ID="cboCatagory" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboCatagory_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDeathDate" runat="server" Text="Date of Death" /></td><td><asp:TextBox ID="txtDeathDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtDeathDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblMonth" runat="server" Text="Pension Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" />
  <asp:Label ID="lblYear" runat="server" /><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblActualPension" runat="server" Text="Actual Pension" /></td><td><asp:TextBox ID="txtActualPension" runat="server" onkeypress="return numeralsOnly(event)" />
  <asp:CompareValidator ID="cfvActualPension" runat="server" ControlToValidate="txtActualPension" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
  <asp:RequiredFieldValidator ID="rfvActualPension" runat="server" ControlToValidate="txtActualPension" ErrorMessage="Enter Actual Pension" /></td></tr>
<tr><td><asp:Label ID="lblECS" runat="server" Text="Payment" /></td>
  <td><asp:DropDownList ID="CboECS" runat="server"><asp:ListItem Value="1">Cheque</asp:ListItem><asp:ListItem Value="2">ECS</asp:ListItem></asp:DropDownList></td></tr>
<tr><td colspan="2"><asp:Label ID="lbldeductions" runat="server" Text="Deductions" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="PHF" /></td><td><asp:TextBox ID="txtPHF" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtPHF_TextChanged" />
  <asp:CompareValidator ID="cfvPHF" runat="server" ControlToValidate="txtPHF" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="PFSF" /></td><td><asp:TextBox ID="txtPFSF" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtPFSF_TextChanged" />
  <asp:CompareValidator ID="cfvPFSF" runat="server" ControlToValidate="txtPFSF" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="FA" /></td><td><asp:TextBox ID="txtFA" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtFA_TextChanged" />
  <asp:CompareValidator ID="cfvFA" runat="server" ControlToValidate="txtFA" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="IT" /></td><td><asp:TextBox ID="txtIT" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtIT_TextChanged" />
  <asp:CompareValidator ID="cfvIT" runat="server" ControlToValidate="txtIT" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="CR" /></td><td><asp:TextBox ID="txtCR" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtCR_TextChanged" />
  <asp:CompareValidator ID="cfvCR" runat="server" ControlToValidate="txtCR" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Others" /></td><td><asp:TextBox ID="txtOthers" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtOthers_TextChanged" />
  <asp:CompareValidator ID="cfvOthers" runat="server" ControlToValidate="txtOthers" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="lblTotalDeduction" runat="server" Text="Total Deduction" /></td><td><asp:TextBox ID="txtTotalDeduction" runat="server" Text="0" /></td></tr>
</table>
</asp:Panel>
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
