<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PageErrorHandler" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<html>
<head><title>Error</title></head>
<body>
<form id="Login" runat="server">
<asp:Label ID="lblerror" runat="server" ForeColor="Red" Text="An error occurred while processing your request. Please try again or contact the administrator." />
<br /><a href="Admin/login.aspx">Login</a>
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
