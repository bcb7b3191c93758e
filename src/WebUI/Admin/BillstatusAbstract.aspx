<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.BillstatusAbstract" %>
<!DOCTYPE html>
<html>
<head><title>Bill Status Abstract</title></head>
<body>
<form id="form1" runat="server">
<h3>Bill Status Abstract</h3>
<table>
<tr><td><asp:Label ID="lblfrom" runat="server" Text="From Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtFrom" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblTO" runat="server" Text="To Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtTO" runat="server" MaxLength="10" /></td></tr>
<tr><td></td><td><asp:Button ID="btnsubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" /></td></tr>
</table>
<div id="Divdetail" runat="server"></div>
</form>
</body>
</html>
