<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.CPS" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>CPS Total</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="MiseReportsHeader1" runat="server" />
<h3>CPS Total</h3>
<table>
<tr><td><asp:Label ID="lblMonth" runat="server" Text="Month" /></td><td><asp:DropDownList ID="DDLMonth" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="rfvmonth" runat="server" ControlToValidate="DDLMonth" ErrorMessage="Select the Month" /></td></tr><tr><td><asp:Label ID="lblYear" runat="server" Text="Year" /></td><td><asp:DropDownList ID="DDLyear" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem>2024</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RefYear" runat="server" ControlToValidate="DDLyear" ErrorMessage="Select the Year" /></td></tr>
<tr><td></td><td><asp:Button ID="BtnCheck" runat="server" Text="View" OnClick="BtnCheck_Click" /></td></tr>
</table>
<iframe id="frame1" runat="server" width="100%" height="500"></iframe>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
