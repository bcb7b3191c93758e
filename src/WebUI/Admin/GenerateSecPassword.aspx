<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.GenerateSecPassword" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Secondary Passwords</title></head>
<body>
<form id="frmSecondarypwd" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Secondary Passwords</h3>
<asp:DataGrid ID="dgUsersList" runat="server" />
<asp:TextBox ID="txtPrintContent" runat="server" TextMode="MultiLine" Rows="20" Columns="60" />
<br /><input type="button" value="Print" onclick="window.print();" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
