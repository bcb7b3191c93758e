<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.MasterupdateAbstract" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Master Update Abstract</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Master Update Abstract</h3>
<table>

<tr><td></td><td><asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" /></td></tr>
</table>
<iframe id="iframe1" runat="server" width="100%" height="500"></iframe>
</form>
</body>
</html>
