<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.GPF" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>GPF Final Settlement</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="MiseReportsHeader1" runat="server" />
<h3>GPF Final Settlement</h3>
<table>
<tr><td>From Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter the From Date" /></td></tr>
<tr><td>To Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" /></td></tr>
</table>
<iframe id="frame1" runat="server" width="100%" height="500"></iframe>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
