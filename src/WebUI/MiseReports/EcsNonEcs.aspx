<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.EcsNonEcs" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS / Non-ECS Bills</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="StripHeader1" runat="server" />
<h3>ECS / Non-ECS Bills</h3>
<table>
<tr><td>From Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter the From Date" /> <asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtFromDate" ValidationExpression="^\d{2}/\d{2}/\d{4}$" ErrorMessage="From Date must be dd/MM/yyyy" /></td></tr>
<tr><td>To Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtToDate" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtToDate" ValidationExpression="^\d{2}/\d{2}/\d{4}$" ErrorMessage="To Date must be dd/MM/yyyy" /></td></tr>
<tr><td></td><td><asp:Button ID="BtnDate" runat="server" Text="View" OnClick="BtnDate_Click" /> <asp:Label ID="lblMessage" runat="server" /></td></tr>
</table>
<iframe id="frame1" runat="server" width="100%" height="500"></iframe>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
