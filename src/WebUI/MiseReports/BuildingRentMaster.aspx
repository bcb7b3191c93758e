<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.BuildingRentMaster" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Building Rent Master</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="MiseReportsHeader1" runat="server" />
<h3>Building Rent Master</h3>
<table>

<tr><td></td><td><asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" /></td></tr>
</table>
<iframe id="iframe1" runat="server" width="100%" height="500"></iframe>
</form>
</body>
</html>
