<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.LoanAndAdvanceRpt" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Loans and Advances Abstract</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="MiseReportsHeader1" runat="server" />
<h3>Loans and Advances Abstract</h3>
<table>
<tr><td>Consolidated Head</td><td><asp:DropDownList ID="DrpHead" runat="server"><asp:ListItem Value="6075">6075 - Loans for Miscellaneous General Services</asp:ListItem><asp:ListItem Value="7610">7610 - Loans to Government Servants</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Month</td><td><asp:DropDownList ID="DrpDPCode0" runat="server"><asp:ListItem Value="0">January</asp:ListItem><asp:ListItem Value="1">February</asp:ListItem><asp:ListItem Value="2">March</asp:ListItem><asp:ListItem Value="3">April</asp:ListItem><asp:ListItem Value="4">May</asp:ListItem><asp:ListItem Value="5">June</asp:ListItem><asp:ListItem Value="6">July</asp:ListItem><asp:ListItem Value="7">August</asp:ListItem><asp:ListItem Value="8">September</asp:ListItem><asp:ListItem Value="9">October</asp:ListItem><asp:ListItem Value="10">November</asp:ListItem><asp:ListItem Value="11">December</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Year</td><td><asp:DropDownList ID="YearCombo1" runat="server"><asp:ListItem>2024</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" /></td></tr>
</table>
<iframe id="iframe1" runat="server" width="100%" height="500"></iframe>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
