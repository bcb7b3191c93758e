<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Encryption" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Encryption</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Connection String Encryption" /></h3>
<table>
<tr><td><asp:Label ID="lblcon" runat="server" Text="Connection String" /></td><td><asp:TextBox ID="txtConnection" runat="server" TextMode="MultiLine" Columns="80" Rows="3" /></td></tr>
<tr><td><asp:Label ID="lblencrypt" runat="server" Text="Encrypted" /></td><td><asp:TextBox ID="txtencrypted" runat="server" TextMode="MultiLine" Columns="80" Rows="3" /></td></tr>
</table>
<asp:Button ID="btnEncrypt" runat="server" Text="Encrypt" OnClick="btnEncrypt_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
