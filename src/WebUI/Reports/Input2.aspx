<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.Input2" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportMenuItems" Src="~/UserControls/ReportMenuItems.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Input - II</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ReportMenuItems ID="ReportMenuItems1" runat="server" />
<asp:Label ID="lblHeading" runat="server" Text="Reports" /> <asp:Label ID="lblFormTitle" runat="server" Text="Input - II" />
<asp:Label ID="Label1" runat="server" Text="Transaction Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtDatTr" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvtxtDatTr" runat="server" ControlToValidate="txtDatTr" ErrorMessage="Transaction Date is Required" />
<asp:RegularExpressionValidator ID="revtxtDatTr" runat="server" ControlToValidate="txtDatTr" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Button ID="btnPrint" runat="server" Text="Generate" OnClick="btnPrint_Click" />
<asp:Button ID="Cmddload" runat="server" Text="Open Register" CausesValidation="False" OnClick="Cmddload_Click" />
<asp:Button ID="CmdloadAbst" runat="server" Text="Open Abstract" CausesValidation="False" OnClick="CmdloadAbst_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
