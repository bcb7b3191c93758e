<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Cheque.ChequeRevalidation" %>
<%@ Register TagPrefix="uc1" TagName="ChequeMenus" Src="~/UserControls/ChequeMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Revalidation</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="chequecancellation" runat="server">
<uc1:ChequeMenus ID="ChequeMenus1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Cheque Revalidation" /></h3>
<table>
<tr><td><asp:Label ID="lblCheque" runat="server" Text="Cheque No" /></td><td><asp:TextBox ID="txtChequeNo" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblchequeto" runat="server" Text="Cheque Year" /></td>
  <td><asp:DropDownList ID="drpChequeYear" runat="server"><asp:ListItem>2025</asp:ListItem><asp:ListItem Selected="True">2026</asp:ListItem><asp:ListItem>2027</asp:ListItem></asp:DropDownList>
  <asp:Button ID="btnViewDetails" runat="server" Text="View Details" OnClick="btnViewDetails_Click" /></td></tr>
</table>
<asp:Panel ID="pnlChequeDetails" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Token No" /></td><td><asp:DropDownList ID="drpTokenNo" runat="server" OnSelectedIndexChanged="drpTokenNo_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Payee" /></td><td><asp:TextBox ID="txtToWhom" runat="server" ReadOnly="True" Columns="50" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="DDO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Cheque Amount" /></td><td><asp:TextBox ID="txtChequeAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Cheque Date" /></td><td><asp:TextBox ID="txtChequeDate" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblReason" runat="server" Text="Reason" /></td><td><asp:TextBox ID="txtReason" runat="server" MaxLength="200" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="btnChequeRevalidate" runat="server" Text="Revalidate" OnClick="btnChequeRevalidate_Click"
  OnClientClick="document.getElementById('hdfConfirm').value = fnconfirmation('Revalidate the cheque?') ? '1' : '0';" /></td></tr>
</table>
</asp:Panel>
<asp:HiddenField ID="hdfConfirm" runat="server" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
