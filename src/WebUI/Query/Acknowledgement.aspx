<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Query.Acknowledgement" %>
<!DOCTYPE html>
<html>
<head><title>Acknowledgement</title></head>
<body>
<form id="form1" runat="server">
<h3>Acknowledgement</h3>
<a href="QueryDefault.aspx">Query</a>
</form>
</body>
</html>
