<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.PensionArrears" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pension Arrear Bill</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Group / Individual" /></td>
  <td><asp:DropDownList ID="cboGroup" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboGroup_SelectedIndexChanged">
  <asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">Group</asp:ListItem><asp:ListItem Value="2">Individual</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblSacntionOrderNo" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrderNo" runat="server" />
  <asp:RequiredFieldValidator ID="rfvAGLrNo" runat="server" ControlToValidate="txtSanctionOrderNo" ErrorMessage="Enter Sanction Order Number" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvAGLtDt" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblPpoNo" runat="server" Text="PPO No" /></td><td><asp:TextBox ID="txtPpoNo" runat="server" OnTextChanged="txtPpoNo_TextChanged" />
  <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name of the Pensioner" /></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td><asp:Label ID="LblDateOfRetirement" runat="server" Text="Date of Retirement" /></td><td><asp:TextBox ID="txtDateofRetirement" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDateofRetirement" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblDateOfCommencement" runat="server" Text="Pension Rs." /></td><td><asp:TextBox ID="txtPensionRS" runat="server" />
  <asp:RequiredFieldValidator ID="rfvPension" runat="server" ControlToValidate="txtPensionRS" ErrorMessage="Enter Pension Rs." />
  <asp:CompareValidator ID="cmpPension" runat="server" ControlToValidate="txtPensionRS" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="lblReemployed" runat="server" Text="Pension days" /></td><td><asp:TextBox ID="txtPensionNoofDays" runat="server" />
  <asp:RequiredFieldValidator ID="rfvPensionDays" runat="server" ControlToValidate="txtPensionNoofDays" ErrorMessage="Enter Pension days" />
  <asp:CompareValidator ID="cmpPensionDays" runat="server" ControlToValidate="txtPensionNoofDays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
  <asp:RangeValidator ID="rngPensionDays" runat="server" ControlToValidate="txtPensionNoofDays" MinimumValue="0" MaximumValue="366" Type="Integer" ErrorMessage="Enter the days" /></td></tr>
<tr><td><asp:Label ID="lblDA" runat="server" Text="DA" /></td><td><asp:TextBox ID="txtDA" runat="server" />
  <asp:RequiredFieldValidator ID="rfvDA" runat="server" ControlToValidate="txtDA" ErrorMessage="Enter DA" />
  <asp:CompareValidator ID="cmpDA" runat="server" ControlToValidate="txtDA" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="lblDANoofDays" runat="server" Text="DA days" /></td><td><asp:TextBox ID="txtDANoOfDays" runat="server" />
  <asp:RequiredFieldValidator ID="rfvDADays" runat="server" ControlToValidate="txtDANoOfDays" ErrorMessage="Enter DA days" />
  <asp:CompareValidator ID="cmpDADays" runat="server" ControlToValidate="txtDANoOfDays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
  <asp:RangeValidator ID="rngDADays" runat="server" ControlToValidate="txtDANoOfDays" MinimumValue="0" MaximumValue="366" Type="Integer" ErrorMessage="Enter the days" /></td></tr>
<tr><td><asp:Label ID="lblMA" runat="server" Text="MA" /></td><td><asp:TextBox ID="txtMA" runat="server" />
  <asp:RequiredFieldValidator ID="rfvMA" runat="server" ControlToValidate="txtMA" ErrorMessage="Enter MA" />
  <asp:CompareValidator ID="cmpMA" runat="server" ControlToValidate="txtMA" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="Label11" runat="server" Text="MA days" /></td><td><asp:TextBox ID="txtMANoOfDays" runat="server" />
  <asp:RequiredFieldValidator ID="rfvMADays" runat="server" ControlToValidate="txtMANoOfDays" ErrorMessage="Enter MA days" />
  <asp:CompareValidator ID="cmpMADays" runat="server" ControlToValidate="txtMANoOfDays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
  <asp:RangeValidator ID="rngMADays" runat="server" ControlToValidate="txtMANoOfDays" MinimumValue="0" MaximumValue="366" Type="Integer" ErrorMessage="Enter the days" /></td></tr>
<tr><td><asp:Label ID="lblCatagory" runat="server" Text="Category" /></td>
  <td><asp:DropDownList ID="cboCatagory" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboCatagory_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDeathDate" runat="server" Text="Date of Death" /></td><td><asp:TextBox ID="txtDeathDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtDeathDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblActualPension" runat="server" Text="Actual Pension" /></td><td><asp:TextBox ID="txtActualPension" runat="server" />
  <asp:CompareValidator ID="cfvActualPension" runat="server" ControlToValidate="txtActualPension" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
  <asp:RequiredFieldValidator ID="rfvActualPension" runat="server" ControlToValidate="txtActualPension" ErrorMessage="Enter Actual Pension" /></td></tr>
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
<tr><td><asp:Label ID="lblFundsRecovery" runat="server" Text="Funds Recovery" /></td><td><asp:TextBox ID="txtFundsRecovery" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtFundsRecovery_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblOthers" runat="server" Text="Others" /></td><td><asp:TextBox ID="txtOthers" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtOthers_TextChanged" />
  <asp:CompareValidator ID="cfvOthers" runat="server" ControlToValidate="txtOthers" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><asp:Label ID="lblTotalDeduction" runat="server" Text="Total Deduction" /></td><td><asp:TextBox ID="txtTotalDeduction" runat="server" Text="0" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblNetAmount" runat="server" Text="Net Amount" /></td><td><asp:TextBox ID="txtNetAmount" runat="server" ReadOnly="True" />
  <asp:CompareValidator ID="cmpNetAmt" runat="server" ControlToValidate="txtNetAmount" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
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
