<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Cheque.ChequeIssue" %>
<%@ Register TagPrefix="uc1" TagName="CounterMenus" Src="~/UserControls/CounterMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Issue</title></head>
<body>
<form id="form1" runat="server">
<uc1:CounterMenus ID="CounterMenus1" runat="server" />
<h3>Cheque Issue</h3>
<asp:RadioButtonList ID="radQueryCheque" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="radQueryCheque_SelectedIndexChanged">
  <asp:ListItem Value="0" Selected="True">By Token</asp:ListItem>
  <asp:ListItem Value="1">By DDO</asp:ListItem>
</asp:RadioButtonList>
<asp:Panel ID="pnlByTokenNo" runat="server">
<asp:Label ID="lblTokenno" runat="server" Text="Token No" />
<asp:DropDownList ID="CboTokenYear" runat="server" />
<asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" />
<asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" />
<asp:Panel ID="pnlcheque" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="lblCqNumber" runat="server" Text="Cheque No" /></td>
  <td><asp:DropDownList ID="drpcqNumber" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpcqNumber_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblCqDate" runat="server" Text="Cheque Date" /></td>
  <td><asp:TextBox ID="txtCqDate" runat="server" ReadOnly="True" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCqDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblamt" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtcqamt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblCqDeliveredTo" runat="server" Text="Delivered To" /></td><td><asp:TextBox ID="txtCqDeliveredTo" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDyDate" runat="server" Text="Delivery Date" /></td>
  <td><asp:TextBox ID="txtDyDate" runat="server" ReadOnly="True" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtDyDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblDeliveredTo" runat="server" Text="Delivered By" Visible="False" /></td><td><asp:TextBox ID="txtIDeliveredTo" runat="server" Visible="False" /></td></tr>
</table>
<asp:LinkButton ID="addChequedetails" runat="server" Text="Add" OnClick="addChequedetails_Click" />
<asp:LinkButton ID="cmdCleardetails" runat="server" Text="Clear" CausesValidation="False" OnClick="cmdCleardetails_Click" />
</asp:Panel>
<asp:Panel ID="pnlgird" runat="server">
<asp:DataGrid ID="dgrdDetails" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlByDDO" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="DDO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDeliverydate" runat="server" Text="Delivery Date" /></td>
  <td><asp:TextBox ID="txtDDOdeliverydate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtDDOdeliverydate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblToWhom" runat="server" Text="Delivered To" /></td><td><asp:TextBox ID="txtToWhom" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Panel ID="pnlddogrid" runat="server">
<asp:DataGrid ID="dgrdDDOCheques" runat="server" />
<asp:Button ID="btnDDOSave" runat="server" Text="Save" OnClick="btnDDOSave_Click" />
</asp:Panel>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
