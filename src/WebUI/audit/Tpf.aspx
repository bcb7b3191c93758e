<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Tpf" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>TPF Bill</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td>TPF Number</td><td><asp:TextBox ID="txtTPFNumber" runat="server" MaxLength="10" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTPFNumber" ErrorMessage="Enter TPF Number" Text="*" /></td></tr>
<tr><td>Name</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="30" /><asp:RequiredFieldValidator ID="rvdName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name" Text="*" /></td></tr>
<tr><td>Date of Birth</td><td><asp:TextBox ID="txtDOB" runat="server" MaxLength="10" /><asp:RequiredFieldValidator ID="rfvDateofBirth" runat="server" ControlToValidate="txtDOB" ErrorMessage="Enter Date of Birth" Text="*" /><asp:RegularExpressionValidator ID="revSanctionDate" runat="server" ControlToValidate="txtDOB" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td>Date of Retirement</td><td><asp:TextBox ID="txtDOR" runat="server" MaxLength="10" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDOR" ErrorMessage="Enter Date of Retirement" Text="*" /></td></tr>
<tr><td>Nature</td><td><asp:DropDownList ID="cboPFloanNature" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboPFloanNature_SelectedIndexChanged" /></td></tr>
<tr><td>Pay</td><td><asp:TextBox ID="txtPay" runat="server" /><asp:RequiredFieldValidator ID="rfvBasic" runat="server" ControlToValidate="txtPay" ErrorMessage="Enter Pay" Text="*" /><asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtPay" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Category</td><td><asp:DropDownList ID="cboPFcategory" runat="server" Enabled="False" /></td></tr>
<tr><td>Purpose</td><td><asp:DropDownList ID="cboPFloanPurpose" runat="server" /></td></tr>
<tr><td>Sanction Order No</td><td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" /></td></tr>
<tr><td>Sanction Date</td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" /><asp:RequiredFieldValidator ID="rfvtxtSancDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label21" runat="server" Text="AG Amount" /></td><td><asp:TextBox ID="txtAGamt" runat="server" Text="0" /><asp:RangeValidator ID="rvdAgAmt" runat="server" ControlToValidate="txtAGamt" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Subscriptions</td><td><asp:TextBox ID="txtSubs" runat="server" Text="0" /><asp:RangeValidator ID="rvdSubs" runat="server" ControlToValidate="txtSubs" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Refunds</td><td><asp:TextBox ID="txtRefund" runat="server" Text="0" /><asp:RangeValidator ID="rvdRefund" runat="server" ControlToValidate="txtRefund" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>IDA</td><td><asp:TextBox ID="txtIDA" runat="server" Text="0" /><asp:RangeValidator ID="rvdIDA" runat="server" ControlToValidate="txtIDA" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label22" runat="server" Text="Withdrawals" /></td><td><asp:TextBox ID="txtWdl" runat="server" Text="0" /><asp:RangeValidator ID="rvdWdl" runat="server" ControlToValidate="txtWdl" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Pending Loan</td><td><asp:TextBox ID="txtpendingloanamt" runat="server" Text="0" AutoPostBack="True" CausesValidation="False" OnTextChanged="txtpendingloanamt_TextChanged" /><asp:RangeValidator ID="Rangevalidator1" runat="server" ControlToValidate="txtpendingloanamt" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label23" runat="server" Text="Balance" /> <asp:Label ID="Label10" runat="server" /></td><td><asp:TextBox ID="txtBalance" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtbal" runat="server" ControlToValidate="txtBalance" ErrorMessage="Enter Balance" Text="*" /><asp:RangeValidator ID="rvtxtBal" runat="server" ControlToValidate="txtBalance" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Admissible Amount</td><td><asp:TextBox ID="txtAdmissibleAmt" runat="server" /><asp:RangeValidator ID="rvdSanctionedAmt" runat="server" ControlToValidate="txtAdmissibleAmt" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Consolidated Amount</td><td><asp:TextBox ID="txtconamt" runat="server" Text="0" /><asp:RangeValidator ID="Rangevalidator2" runat="server" ControlToValidate="txtconamt" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>No. of Instalments</td><td><asp:TextBox ID="txtnoinstall" runat="server" Text="0" /><asp:RangeValidator ID="Rangevalidator3" runat="server" ControlToValidate="txtnoinstall" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a number" Text="*" /></td></tr>
<tr><td>Commencement Date</td><td><asp:TextBox ID="txtCommencmentDt" runat="server" MaxLength="10" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtCommencmentDt" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td>Sanctioned Amount</td><td><asp:TextBox ID="txtSanctionAmt" runat="server" /></td></tr>
</table>
<asp:Label ID="lblmonthlyrecovery" runat="server" Visible="False" />
<asp:Button ID="btnAdNew" runat="server" Text="Add TPF Details" OnClick="btnAdNew_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
</asp:Panel>
<asp:DataGrid ID="dgrdTPFDetails" runat="server" AutoGenerateColumns="False" DataKeyField="TPFId">
<Columns>
  <asp:BoundColumn DataField="TPFNo" HeaderText="TPF No" />
  <asp:BoundColumn DataField="EmpName" HeaderText="Name" />
  <asp:BoundColumn DataField="sancamt" HeaderText="Sanctioned" />
  <asp:BoundColumn DataField="admissiableamt" HeaderText="Admissible" />
  <asp:BoundColumn DataField="billNature" HeaderText="Nature" />
  <asp:BoundColumn DataField="sanctiondate" HeaderText="Sanction Date" />
  <asp:BoundColumn DataField="dor" HeaderText="Retirement" />
  <asp:BoundColumn DataField="BalAmt" HeaderText="Balance" />
  <asp:ButtonColumn CommandName="Delete" Text="Delete" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
