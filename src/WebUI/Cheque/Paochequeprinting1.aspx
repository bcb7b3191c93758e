<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.Paochequeprinting1" %>
<%@ Register TagPrefix="uc1" TagName="ChequeMenus" Src="~/UserControls/ChequeMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Printing</title></head>
<body>
<form id="chequeprinting1" runat="server">
<uc1:ChequeMenus ID="ChequeMenus1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Cheque Printing" /></h3>
<asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Panel ID="pnlPrintPass" runat="server" Visible="False">
<input id="Button1" runat="server" type="button" value="Print" onclick="window.print();" />
<asp:TextBox ID="txtChequetext" runat="server" TextMode="MultiLine" Visible="False" />
<asp:Label ID="lblChequetext" runat="server" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
