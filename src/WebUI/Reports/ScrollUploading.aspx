<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.ScrollUploading" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>RBI / Bank e-Scroll Upload</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>RBI / Bank e-Scroll Upload</h3>
<table>
<tr><td><asp:Label ID="lblUploadfile" runat="server" Text="Scroll file (.xml)" /></td><td><asp:FileUpload ID="File1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBank" runat="server" Text="Bank" /></td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Upload" OnClick="btnSave_Click" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" /></td></tr>
<tr><td></td><td><asp:Button ID="btnAvailability" runat="server" Text="Scroll Availability" OnClick="btnAvailability_Click" /></td></tr>
</table>
<iframe id="iframe1" runat="server" width="100%" height="500"></iframe>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
