<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Cheque.ChequeDataGenerate" %>
<%@ Register TagPrefix="uc1" TagName="ChequeMenus" Src="~/UserControls/ChequeMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Number Generation</title></head>
<body>
<form id="form1" runat="server">
<uc1:ChequeMenus ID="ChequeMenus1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Cheque Number Generation" /></h3>
<table>
<tr><td><asp:Label ID="lblNoofCheques" runat="server" Text="Cheques to number" /></td><td><asp:Label ID="lblNcheques" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblChequeDate" runat="server" Text="Cheque Date" /></td><td><asp:Label ID="lblCurrentDate" runat="server" /></td></tr>
<tr><td>Cheque Alphabet</td><td><asp:TextBox ID="txtChqalphano" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblChequeStartNo" runat="server" Text="Starting Cheque No" /></td>
  <td><asp:TextBox ID="txtChequeStartNo" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="reqchstart" runat="server" ControlToValidate="txtChequeStartNo" ErrorMessage="Enter the Starting Cheque Number" />
  <asp:CompareValidator ID="compchstart" runat="server" ControlToValidate="txtChequeStartNo" Operator="DataTypeCheck" Type="Double" ErrorMessage="Cheque Number must be numeric" /></td></tr>
<tr><td><asp:Label ID="lblChequeEndNo" runat="server" Text="Ending Cheque No" /></td>
  <td><asp:TextBox ID="txtChequeEndNo" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtChequeEndNo" ErrorMessage="Enter the Ending Cheque Number" />
  <asp:CompareValidator ID="compch" runat="server" ControlToValidate="txtChequeEndNo" ControlToCompare="txtChequeStartNo" Operator="GreaterThanEqual" Type="Double" ErrorMessage="Ending Cheque Number must not be less than the Starting Number" /></td></tr>
<tr><td></td><td><asp:Button ID="BtnGenerate" runat="server" Text="Generate" OnClick="BtnGenerate_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
