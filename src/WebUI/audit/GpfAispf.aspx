<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.GpfAispf" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>GPF / AIS PF</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Panel ID="Panel11" runat="server">
<asp:Label ID="lblTapalDate" runat="server" Text="Tapal Date (dd/mm/yyyy)" /> <asp:TextBox ID="txtTapalDate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvtxtTapalDate" runat="server" ControlToValidate="txtTapalDate" ErrorMessage="Enter Tapal Date" Text="*" />
<asp:Label ID="lblTapalNo" runat="server" Text="Tapal No" /> <asp:TextBox ID="txtTapalNo" runat="server" MaxLength="20" AutoPostBack="True" OnTextChanged="txtTapalNo_TextChanged" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtTapalNo" ErrorMessage="Enter Tapal No" Text="*" />
</asp:Panel>
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:LinkButton ID="lbtnLookUp" runat="server" Text="Look up" CausesValidation="False" OnClick="lbtnLookUp_Click" />
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtName" runat="server" MaxLength="100" />
  <asp:RequiredFieldValidator ID="rvdName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name" Text="*" /></td>
  <td><asp:Label ID="Label2" runat="server" Text="Date of Birth" /> <asp:Label ID="lblDOBformat" runat="server" Text="(dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDOB" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvDateofBirth" runat="server" ControlToValidate="txtDOB" ErrorMessage="Enter Date of Birth" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtDOB" ValidationExpression="\d{2}/\d{2}/\d{4}" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Date of Retirement" /> <asp:Label ID="Label17" runat="server" Text="(dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDOR" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDOR" ErrorMessage="Enter Date of Retirement" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDOR" ValidationExpression="\d{2}/\d{2}/\d{4}" Text="*" /></td>
  <td><asp:Label ID="Label12" runat="server" Text="Commencement Date" /> <asp:Label ID="Label16" runat="server" Text="(dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtCommencmentDt" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="Label11" runat="server" Text="Nature" /></td>
  <td><asp:DropDownList ID="cboPFloanNature" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboPFloanNature_SelectedIndexChanged" /></td>
  <td><asp:Label ID="Label4" runat="server" Text="Pay" /></td><td><asp:TextBox ID="txtPay" runat="server" />
  <asp:RequiredFieldValidator ID="rfvBasic" runat="server" ControlToValidate="txtPay" ErrorMessage="Enter Pay" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label13" runat="server" Text="Category" /></td><td><asp:DropDownList ID="cboPFcategory" runat="server" /></td>
  <td><asp:Label ID="Label14" runat="server" Text="Purpose" /></td><td><asp:DropDownList ID="cboPFloanPurpose" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" /></td>
  <td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvtxtSancDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" Text="*" /></td></tr>
<tr><td colspan="4"><asp:Label ID="Label21" runat="server" Text="Balance = A + B + C + D - E" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="A. AG amount" /></td><td><asp:TextBox ID="txtAGamt" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtBalAmtCalc_TextChanged" />
  <asp:RangeValidator ID="rvdAgAmt" runat="server" ControlToValidate="txtAGamt" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
  <td><asp:Label ID="Label6" runat="server" Text="B. Subscriptions" /></td><td><asp:TextBox ID="txtSubs" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtBalAmtCalc_TextChanged" />
  <asp:RangeValidator ID="rvdSubs" runat="server" ControlToValidate="txtSubs" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="C. Refunds" /></td><td><asp:TextBox ID="txtRefund" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtBalAmtCalc_TextChanged" />
  <asp:RangeValidator ID="rvdRefund" runat="server" ControlToValidate="txtRefund" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
  <td><asp:Label ID="Label8" runat="server" Text="D. IDA" /></td><td><asp:TextBox ID="txtIDA" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtBalAmtCalc_TextChanged" />
  <asp:RangeValidator ID="rvdIDA" runat="server" ControlToValidate="txtIDA" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label22" runat="server" Text="E." /> <asp:Label ID="Label9" runat="server" Text="Withdrawals" /></td>
  <td><asp:TextBox ID="txtWdl" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtBalAmtCalc_TextChanged" />
  <asp:RangeValidator ID="rvdWdl" runat="server" ControlToValidate="txtWdl" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
  <td><asp:Label ID="lblPrevloanamt" runat="server" Text="Pending Loan" /></td><td><asp:TextBox ID="txtpendingloanamt" runat="server" AutoPostBack="True" OnTextChanged="txtpendingloanamt_TextChanged" />
  <asp:RangeValidator ID="Rangevalidator1" runat="server" ControlToValidate="txtpendingloanamt" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label23" runat="server" /> <asp:Label ID="Label10" runat="server" Text="Balance" /></td>
  <td><asp:TextBox ID="txtBalance" runat="server" AutoPostBack="True" OnTextChanged="txtBalance_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvtxtbal" runat="server" ControlToValidate="txtBalance" ErrorMessage="Enter Balance" Text="*" />
  <asp:RangeValidator ID="rvtxtBal" runat="server" ControlToValidate="txtBalance" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
  <td><asp:Label ID="Label15" runat="server" Text="Admissible Amount" /></td><td><asp:TextBox ID="txtAdmissibleAmt" runat="server" />
  <asp:RangeValidator ID="rvdSanctionedAmt" runat="server" ControlToValidate="txtAdmissibleAmt" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblConamt" runat="server" Text="Consolidated Amount" /></td><td><asp:TextBox ID="txtconamt" runat="server" />
  <asp:RangeValidator ID="Rangevalidator2" runat="server" ControlToValidate="txtconamt" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
  <td><asp:Label ID="Label19" runat="server" Text="Instalments" /></td><td><asp:TextBox ID="txtnoinstall" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtnoinstall_TextChanged" />
  <asp:RangeValidator ID="Rangevalidator3" runat="server" ControlToValidate="txtnoinstall" Type="Integer" MinimumValue="0" MaximumValue="999" Text="*" />
  <asp:Label ID="lblmonthlyrecovery" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnView" runat="server" Text="GPF Advance Register" CausesValidation="False" OnClick="btnView_Click" />
<iframe id="I1" runat="server" width="100%" height="400"></iframe>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
