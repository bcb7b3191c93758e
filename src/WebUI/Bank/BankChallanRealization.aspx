<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Bank.BankChallanRealization" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Challan Realization</title></head>
<body>
<form id="BankChallanAccept" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Bank Challan Realization</h3>
<a href="BankChallanAccept.aspx">Challan Accept</a> | <a href="BankChallanRealization.aspx">Challan Realization</a> | <a href="BankScrollReport.aspx">Bank Scroll</a>
<table>
<tr><td><asp:Label ID="lblChallanno" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" />
  <asp:TextBox ID="txtChallanno" runat="server" MaxLength="17" AutoPostBack="True" OnTextChanged="txtChallanno_TextChanged" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtChallanno" ErrorMessage="Enter Challan No" Text="*" /></td></tr>
<tr><td>Realization Date (dd/mm/yyyy)</td>
  <td><asp:TextBox ID="txtTransDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtTransDate" ErrorMessage="Enter Transaction Date" Text="*" />
  <asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtTransDate"
    ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:Panel ID="pnlBankChallan" runat="server" Visible="False">
<table>
<tr><td>Challan No</td><td><asp:Label ID="clblChallanNo" runat="server" /></td></tr>
<tr><td>DO Code</td><td><asp:Label ID="clblDOCode" runat="server" /></td></tr>
<tr><td>Remitter Name</td><td><asp:Label ID="clblRemittername" runat="server" /></td></tr>
<tr><td>DP Code</td><td><asp:Label ID="clbldpcode" runat="server" /></td></tr>
<tr><td>Amount</td><td><asp:Label ID="clblAmount" runat="server" /></td></tr>
<tr><td>Received by Bank</td><td><asp:Label ID="clbldate" runat="server" /></td></tr>
<tr><td>Remarks</td><td><asp:Label ID="clblRemarks" runat="server" /></td></tr>
<tr><td>Payment Mode</td>
  <td><asp:RadioButtonList ID="radPaymentMode" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Selected="True">Cash</asp:ListItem>
    <asp:ListItem Value="1">Demand Draft</asp:ListItem>
    <asp:ListItem Value="2">Cheque</asp:ListItem>
  </asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnAccept" runat="server" Text="Realized" OnClick="btnAccept_Click" />
  <asp:Button ID="btnIgnore" runat="server" Text="Ignore" CausesValidation="False" OnClick="btnIgnore_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
