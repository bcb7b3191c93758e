<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Cheque.chequecancellation" %>
<%@ Register TagPrefix="uc1" TagName="ChequeMenus" Src="~/UserControls/ChequeMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Cancellation</title></head>
<body>
<form id="form1" runat="server">
<uc1:ChequeMenus ID="ChequeMenus1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Cheque Cancellation" /></h3>
<table>
<tr><td><asp:Label ID="lblCheque" runat="server" Text="From Cheque No" /></td><td><asp:TextBox ID="txtChequeNo" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblchequeto" runat="server" Text="To Cheque No" /></td><td><asp:TextBox ID="txtChequeToNo" runat="server" MaxLength="10" /></td></tr>
<tr><td></td><td><asp:Button ID="btnCancel" runat="server" Text="Cancel Cheques" OnClick="btnCancel_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
