<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.DataBaseBackUp" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Database Backup</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Database Backup</h3>
<table>
<tr><td><asp:Label ID="lblbackup" runat="server" Text="Drive" /></td><td><asp:DropDownList ID="ddldrive" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblbackup0" runat="server" Text="Backup Type" /></td>
  <td><asp:DropDownList ID="ddldrive0" runat="server"><asp:ListItem Value="F">Full</asp:ListItem><asp:ListItem Value="D">Differential</asp:ListItem><asp:ListItem Value="L">Log</asp:ListItem></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="Backup" OnClick="btnSearch_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
