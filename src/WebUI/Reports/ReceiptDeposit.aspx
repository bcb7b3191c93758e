<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.ReceiptDeposit" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportMenuItems" Src="~/UserControls/ReportMenuItems.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Receipt Deposit</title></head>
<body>
<form id="PayFund" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ReportMenuItems ID="ReportMenuItems1" runat="server" />
<asp:Label ID="lblFormTitle" runat="server" Text="Receipt Deposit" />
<asp:Label ID="Label1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Visible="False" />
<asp:Label ID="Label2" runat="server" Text="Transaction Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtDatTr" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtDatTr" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Label ID="lblBillDate" runat="server" />
<asp:Button ID="btnGo" runat="server" Text="Generate" OnClick="btnGo_Click" />
<asp:Button ID="cmdImport" runat="server" Text="Open" CausesValidation="False" OnClick="cmdImport_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
