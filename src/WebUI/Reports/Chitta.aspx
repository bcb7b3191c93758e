<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.Chitta" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportMenuItems" Src="~/UserControls/ReportMenuItems.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Receipt Chitta</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ReportMenuItems ID="ReportMenuItems1" runat="server" />
<asp:Label ID="lblFormTitle" runat="server" Text="Receipt Chitta" />
<asp:Label ID="LblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFromDate" ErrorMessage="From Date is Required" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Label ID="LblToDate" runat="server" Text="To Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtToDate" ErrorMessage="To Date is Required" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Button ID="btnGenerate1" runat="server" Text="Generate" OnClick="btnGenerate1_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
