<%@ Page Language="C#" AutoEventWireup="false" Inherits="bravoDor.WebUI.Reports.showstatus" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Upload Status</title></head>
<body>
<form id="Form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblTitle" runat="server" Text="Files Uploaded" /></h3>
<asp:Label ID="Label1" runat="server" Text="Month / Year" />
<asp:DropDownList ID="drpdownmnth" runat="server"><asp:ListItem Value="01">January</asp:ListItem><asp:ListItem Value="02">February</asp:ListItem><asp:ListItem Value="03">March</asp:ListItem><asp:ListItem Value="04">April</asp:ListItem><asp:ListItem Value="05">May</asp:ListItem><asp:ListItem Value="06">June</asp:ListItem><asp:ListItem Value="07">July</asp:ListItem><asp:ListItem Value="08">August</asp:ListItem><asp:ListItem Value="09">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="drpdownyr" runat="server"><asp:ListItem>2024</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="Show" OnClick="Button1_Click" />
<asp:DataGrid ID="dgItems1" runat="server" AllowPaging="True" PageSize="10" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
