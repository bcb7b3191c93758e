<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.PayFund" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportMenuItems" Src="~/UserControls/ReportMenuItems.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pay Funds</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ReportMenuItems ID="ReportMenuItems1" runat="server" />
<asp:Label ID="lblFormTitle" runat="server" Text="Pay Funds" />
<asp:Label ID="lblBillDate" runat="server" Text="Transaction Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtDatTr" runat="server" MaxLength="10" />
<asp:Button ID="btnGo" runat="server" Text="Generate" OnClick="btnGo_Click" />
<asp:Button ID="cmdImport" runat="server" Text="Open" CausesValidation="False" OnClick="cmdImport_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
