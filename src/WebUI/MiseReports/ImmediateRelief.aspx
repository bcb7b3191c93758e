<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.ImmediateRelief" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Immediate Relief</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="stripHeader1" runat="server" />
<h3>Immediate Relief</h3>
<table>
<tr><td>From Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter the From Date" /> <asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtFromDate" ValidationExpression="^\d{2}/\d{2}/\d{4}$" ErrorMessage="From Date must be dd/MM/yyyy" /></td></tr>
<tr><td>To Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtToDate" runat="server" /> <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtToDate" ErrorMessage="Enter the To Date" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtToDate" ValidationExpression="^\d{2}/\d{2}/\d{4}$" ErrorMessage="To Date must be dd/MM/yyyy" /></td></tr>
<tr><td></td><td><asp:Button ID="BtnDate" runat="server" Text="View" OnClick="BtnDate_Click" /></td></tr>
</table>
<iframe id="iframe1" runat="server" width="100%" height="500"></iframe>
</form>
</body>
</html>
