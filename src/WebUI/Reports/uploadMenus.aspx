<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.uploadMenus" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Upload</title></head>
<body>
<form id="frmAGReportMenus" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Upload</h3>
<table>
<tr><td><asp:LinkButton ID="lnkuploadtoCTA" runat="server" OnClick="lnkuploadtoCTA_Click">Upload Files to CTA</asp:LinkButton></td></tr>
<tr><td><asp:LinkButton ID="lbtnReport" runat="server" OnClick="lbtnReport_Click">Upload Status</asp:LinkButton></td></tr>
<tr><td><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
