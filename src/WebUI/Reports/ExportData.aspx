<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.ExportData" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Export Salary Data</title></head>
<body>
<form id="frmAGReportMenus" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Export Salary (ECS) Data</h3>
<asp:Label ID="Label1" runat="server" Text="Month" /> <asp:DropDownList ID="drpMonth" runat="server"><asp:ListItem Value="0">--Select--</asp:ListItem><asp:ListItem Value="1">January</asp:ListItem><asp:ListItem Value="2">February</asp:ListItem><asp:ListItem Value="3">March</asp:ListItem><asp:ListItem Value="4">April</asp:ListItem><asp:ListItem Value="5">May</asp:ListItem><asp:ListItem Value="6">June</asp:ListItem><asp:ListItem Value="7">July</asp:ListItem><asp:ListItem Value="8">August</asp:ListItem><asp:ListItem Value="9">September</asp:ListItem><asp:ListItem Value="10">October</asp:ListItem><asp:ListItem Value="11">November</asp:ListItem><asp:ListItem Value="12">December</asp:ListItem></asp:DropDownList>
<asp:Label ID="Label2" runat="server" Text="Year" /> <asp:DropDownList ID="drpYear" runat="server"><asp:ListItem Value="0">--Select--</asp:ListItem><asp:ListItem>2024</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
<br /><asp:Label ID="lblError" runat="server" ForeColor="Red" />
<br /><asp:HyperLink ID="lnkSucess" runat="server" />
<asp:Panel ID="pnlDetails" runat="server" Visible="false">
<asp:Label ID="Label3" runat="server" Text="Total Records" /> <asp:Label ID="lblTotalRecords" runat="server" />
<br /><asp:Label ID="Label4" runat="server" Text="Total ECS Net" /> <asp:Label ID="lblTotalEcsNet" runat="server" />
<br /><asp:Label ID="Label5" runat="server" Text="Total Gross" /> <asp:Label ID="lblTotalGross" runat="server" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
