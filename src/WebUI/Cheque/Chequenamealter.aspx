<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Cheque.Chequenamealter" %>
<%@ Register TagPrefix="uc1" TagName="ChequeMenus" Src="~/UserControls/ChequeMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Alter Cheque Name</title></head>
<body>
<form id="chequenamealter" runat="server">
<uc1:ChequeMenus ID="ChequeMenus1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Alter Cheque Name" /></h3>
<table>
<tr><td><asp:Label ID="lblCheque" runat="server" Text="Cheque No" /></td>
  <td><asp:TextBox ID="txtChequeNo" runat="server" MaxLength="10" />
  <asp:ImageButton ID="ibtnchqGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnchqGo_Click" /></td></tr>
<tr><td><asp:Label ID="lblchequename" runat="server" Text="Present Name" /></td><td><asp:TextBox ID="txtOChequename" runat="server" ReadOnly="True" Columns="50" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="New Name" /></td><td><asp:TextBox ID="txtNChequename" runat="server" MaxLength="150" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="btnupdate" runat="server" Text="Update" OnClick="btnupdate_Click" />
  <asp:Button ID="btnclear" runat="server" Text="Clear" OnClick="btnclear_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
