<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.chequeScrollReport" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Scroll Report</title></head>
<body>
<form id="BankScrollReport" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Cheque Scroll Report" /></h3>
<asp:LinkButton ID="LnkBack" runat="server" CausesValidation="False" OnClick="LnkBack_Click">Back</asp:LinkButton>
<asp:Label ID="lblChallanno" runat="server" Text="Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtTransdate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTransdate" ErrorMessage="Enter Date" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTransdate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" />
<asp:Button ID="btnAccept" runat="server" Text="Show" OnClick="btnAccept_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Panel ID="pnlBankScrollreport" runat="server">
<asp:TextBox ID="txtPrintContent" runat="server" TextMode="MultiLine" Rows="25" Columns="110" ReadOnly="True" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
