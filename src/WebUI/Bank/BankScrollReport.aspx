<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Bank.BankScrollReport" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Scroll</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Bank Scroll</h3>
<a href="BankChallanAccept.aspx">Challan Accept</a> | <a href="BankChallanRealization.aspx">Challan Realization</a> | <a href="BankScrollReport.aspx">Bank Scroll</a>
<table>
<tr><td><asp:Label ID="lblChallanno" runat="server" Text="Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtTransdate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTransdate" ErrorMessage="Enter Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTransdate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" />
  <asp:Button ID="btnAccept" runat="server" Text="Show" OnClick="btnAccept_Click" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:Panel ID="pnlBankScrollreport" runat="server" Visible="False">
<asp:TextBox ID="txtPrintContent" runat="server" TextMode="MultiLine" Rows="30" Columns="110" ReadOnly="True" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
