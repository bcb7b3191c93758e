<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.CRChallanInput" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CRDetails" Src="~/UserControls/CRdetails.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BankChallanAccept" Src="~/UserControls/BankChallanAccept.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>CR Challan</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblHeader" runat="server" Text="CR Challan" /></h3>
<div id="pnlChallanEntry" runat="server">
<table>
<tr><td><asp:Label ID="lblChallanNo" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtChallanNo" runat="server" MaxLength="17" OnTextChanged="txtChallanNo_TextChanged" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Payment Type" /></td>
  <td><asp:DropDownList ID="cboPaymentType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" Columns="6" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="DO Type" /></td>
  <td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="MH Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="4" Columns="5" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RegularExpressionValidator ID="revDPCode" runat="server" ControlToValidate="txtDPCode" ValidationExpression="\d{4}" ErrorMessage="MH Code: 4 digits" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Remitter Name" /></td>
  <td><asp:TextBox ID="txtRName" runat="server" MaxLength="100" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" MaxLength="12" /></td></tr>
<tr><td><asp:Label ID="lblDateofTr" runat="server" Text="Date of Transaction (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDateofTr" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDateofTr" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:CRDetails ID="CRDetails1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:Button ID="btnAcceptChallan" runat="server" Text="Accept Challan" CausesValidation="False" Visible="False" OnClick="btnAcceptChallan_Click" />
</div>
<table id="pnlChallanAccept" runat="server"><tr><td><uc1:BankChallanAccept ID="BankChallanAccept1" runat="server" /></td></tr></table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
