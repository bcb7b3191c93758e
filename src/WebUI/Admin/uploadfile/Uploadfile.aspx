<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.uploadfile.uploadfile" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Upload File</title></head>
<body>
<form id="UploadEcs" runat="server" enctype="multipart/form-data">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Upload File</h3>
<asp:Label ID="lblDistrict" runat="server" Text="District" /> <asp:Label ID="lbldist1" runat="server" />
<asp:Label ID="Label1" runat="server" Text="User" /> <asp:Label ID="lbltreas" runat="server" />
<br /><input id="file" type="file" runat="server" /> <input type="submit" value="Upload" />
<asp:Button ID="btnclear" runat="server" Text="Clear" OnClick="btnclear_Click" />
<asp:Label ID="lblmsg" runat="server" /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<div id="message" runat="server"></div>
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
