<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.BillRegister.BillRegisterBAS" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Register (Audit Section)</title></head>
<body>
<form id="BillRegisterBAS" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Bill Register (Audit Section)</h3>
<table>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter From Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="From Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtToDate" ErrorMessage="Enter To Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="To Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td></td><td><asp:Button ID="btnFDReport" runat="server" Text="F.D Report" OnClick="btnFDReport_Click" />
  <asp:Button ID="btnNFDReport" runat="server" Text="N.F.D Report" OnClick="btnNFDReport_Click" /></td></tr>
</table>
<asp:ValidationSummary ID="valid" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
