<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Query.QueryDefault" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Query</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Query</h3>
<table>
<tr><td><asp:Label ID="txtQueryType" runat="server" Text="Query" /></td>
  <td><asp:DropDownList ID="cboMasters" runat="server" /> <asp:Button ID="btnMasterFormGo" runat="server" Text="Go" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td><a href="Datewise_BillDetails.aspx">Date-wise Bill Details</a></td><td><a href="Acknowledgement.aspx">Acknowledgement</a></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
