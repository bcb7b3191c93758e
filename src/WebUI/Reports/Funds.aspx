<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.Funds" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportMenuItems" Src="~/UserControls/ReportMenuItems.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Receipt Funds</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ReportMenuItems ID="ReportMenuItems1" runat="server" />
<asp:Label ID="lblFormTitle" runat="server" Text="Receipt Funds" />
<asp:Label ID="Label2" runat="server" /><asp:Label ID="Label3" runat="server" Text="Transaction Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtdatTr" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvtxtDatTr" runat="server" ControlToValidate="txtdatTr" ErrorMessage="Transaction Date is Required" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtdatTr" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<asp:Button ID="cmdImport" runat="server" Text="Open" CausesValidation="False" OnClick="cmdImport_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
