<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.EmployeeDetailsDisplay" %>
<!DOCTYPE html>
<html>
<head><title>Employee Details</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Employee Details" Font-Bold="True" />
<asp:GridView ID="GridEmployeeDetails" runat="server" />
</form>
</body>
</html>
