<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.Uploadtxt" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Upload Files to CTA</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Upload Files to CTA</h3>
<table>
<tr><td><asp:Label ID="lblDistrict" runat="server" Text="District" /></td><td><asp:Label ID="lbldist1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Treasury" /></td><td><asp:Label ID="lbltreas" runat="server" /></td></tr>
<tr><td><span id="lblMonth" runat="server">Month</span></td><td><asp:DropDownList ID="DDLMonth" runat="server"><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><span id="lblyear" runat="server">Year</span></td><td><asp:DropDownList ID="DDLYear" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblmsg" runat="server" Text="File (.txt / .csv)" /></td><td><asp:FileUpload ID="fileup" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Button ID="btnupload" runat="server" Text="Upload" OnClick="btnupload_Click" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:GridView ID="Gvinfo" runat="server" AllowPaging="True" PageSize="10" OnPageIndexChanging="Gvinfo_PageIndexChanging" />
<div id="message" runat="server"></div>
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
