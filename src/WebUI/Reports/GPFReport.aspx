<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.GPFReport" %>
<!DOCTYPE html>
<html>
<head><title>GPF Report</title></head>
<body>
<form id="Form1" runat="server">
<h3>GPF Report</h3>
<table>
<tr><td>From (dd/mm/yyyy)</td><td><asp:TextBox ID="txtfrm" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtfrm" ErrorMessage="Enter From Date" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtfrm" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" /></td></tr>
<tr><td>To (dd/mm/yyyy)</td><td><asp:TextBox ID="txtTO" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtTO" ErrorMessage="Enter To Date" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtTO" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
  <asp:CustomValidator ID="customvalidator1" runat="server" OnServerValidate="customvalidator1_ServerValidate" /></td></tr>
<tr><td></td><td><asp:Button ID="btnReport" runat="server" Text="Report" OnClick="btnReport_Click" /> <asp:Label ID="lblerror" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
