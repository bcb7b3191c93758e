<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.PassOrder" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pass Order</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Pass Order" /></h3>
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblNPA_NPB" runat="server" Text="NPB / NPA" /></td>
  <td><asp:DropDownList ID="cboNPA_NPB" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblByCash" runat="server" Text="Amount by Cash" /></td>
  <td><asp:TextBox ID="txtAmountByCash" runat="server" onkeypress="return numeralsOnly(event)" /></td></tr>
<tr><td><asp:Label ID="lblTransferAmount" runat="server" Text="Amount by Transfer" /></td>
  <td><asp:TextBox ID="txtAmountByTransfer" runat="server" onkeypress="return numeralsOnly(event)" /></td></tr>
<tr><td><asp:Label ID="lblNumberOfCheques" runat="server" Text="Number of Cheques" /></td>
  <td><asp:TextBox ID="txtTotalCheques" runat="server" onkeypress="return numeralsOnly(event)" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="NSD" /></td>
  <td><asp:TextBox ID="txtNSD" runat="server" onkeypress="return numeralsOnly(event)" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Panel>
<asp:Button ID="btnPrint" runat="server" Text="Print" Visible="False" CausesValidation="False" OnClick="btnPrint_Click" />
<asp:Label ID="lblMessage1" runat="server" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Panel ID="pnlPrint" runat="server"><asp:TextBox ID="txtPrintMsg" runat="server" ReadOnly="True" Text="Print the pass order after saving." /></asp:Panel>
<asp:Panel ID="pnlPrintPass" runat="server">
<asp:TextBox ID="todaydate" runat="server" ReadOnly="True" />
<asp:Label ID="lblPassOrder" runat="server" />
<input type="button" value="Print" onclick="window.print()" />
</asp:Panel>
<pre><asp:Label ID="lblPassordertext" runat="server" /></pre>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
