<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.RevenueRecptRep" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Revenue Receipts</title></head>
<body>
<form id="revenue" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<asp:Label ID="lblFormTitle" runat="server" Text="Revenue Receipts" />
<asp:Label ID="lblChallanno" runat="server" Text="From Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtfromdate" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtfromdate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Label ID="Label1" runat="server" Text="To Date (dd/mm/yyyy)" />
<asp:TextBox ID="txttodate" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txttodate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Button ID="btnAccept" runat="server" Text="Accept" OnClick="btnAccept_Click" />
<asp:Label ID="lblMessage" runat="server" />
<uc1:ReportPage ID="ReportPage1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
