<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.DPCodeMaster" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DP Code Master</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="MiseReportsHeader1" runat="server" />
<h3>DP Code Master</h3>
<table>

<tr><td></td><td><asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" /></td></tr>
</table>
<iframe id="I1" runat="server" width="100%" height="500"></iframe>
</form>
</body>
</html>
