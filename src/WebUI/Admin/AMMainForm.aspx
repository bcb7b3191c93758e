<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.AMMainForm" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Accounts Modification</title></head>
<body>
<form id="frmAMModule" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Accounts Modification" /></h3>
<table>
<tr><td colspan="2"><asp:RadioButtonList ID="radBillType" runat="server" RepeatDirection="Horizontal">
  <asp:ListItem Value="1" Selected="True">Payment</asp:ListItem><asp:ListItem Value="0">Receipt</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token / Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:RequiredFieldValidator ID="reqTokenNo" runat="server" ControlToValidate="txtTokenNo" ErrorMessage="Enter Token / Challan No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAMDate" runat="server" Text="AM Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtAMDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="reqAMDate" runat="server" ControlToValidate="txtAMDate" ErrorMessage="Enter AM Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtAMDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAMSourceSign" runat="server" Text="Source Sign" /></td>
  <td><asp:DropDownList ID="drpSourcesign" runat="server" />
  <asp:RequiredFieldValidator ID="redSourcesign" runat="server" ControlToValidate="drpSourcesign" ErrorMessage="Select Source Sign" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Destination Sign" /></td>
  <td><asp:DropDownList ID="drpDessign" runat="server" />
  <asp:RequiredFieldValidator ID="reqdrpDessign" runat="server" ControlToValidate="drpDessign" ErrorMessage="Select Destination Sign" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblOverwrite" runat="server" Text="Overwrite" /></td>
  <td><asp:RadioButtonList ID="radAMFlag" runat="server" RepeatDirection="Horizontal">
  <asp:ListItem Value="0">Yes</asp:ListItem><asp:ListItem Value="1" Selected="True">No</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
