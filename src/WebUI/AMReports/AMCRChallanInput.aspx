<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.AMReports.AMCRChallanInput" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CRDetails" Src="~/UserControls/CRdetails.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>AM CR Challan</title></head>
<body>
<form id="CRChallanInput" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblHeader" runat="server" Text="AM CR Challan" /></h3>
<table>
<tr><td><asp:Label ID="lblChallanNo" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtChallanNo" runat="server" MaxLength="14" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Payment Type" /></td><td><asp:DropDownList ID="cboPaymentType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="DO Type" /></td><td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="MH Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="4" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RegularExpressionValidator ID="revDPCode" runat="server" ControlToValidate="txtDPCode" ValidationExpression="\d{4}" ErrorMessage="MH Code should be 4 digits" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDateofTr" runat="server" Text="Date of Transaction" /></td>
  <td><asp:TextBox ID="txtDateofTr" runat="server" MaxLength="10" /> <asp:Label ID="Label5" runat="server" Text="(dd/mm/yyyy)" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtDateofTr" ErrorMessage="Enter Date of Transaction" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDateofTr" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAmsign" runat="server" Text="AM Sign" /></td>
  <td><asp:DropDownList ID="DDLAMSign" runat="server">
    <asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="+">+</asp:ListItem><asp:ListItem Value="-">-</asp:ListItem></asp:DropDownList>
  <asp:RequiredFieldValidator ID="rvDDLAMSign" runat="server" ControlToValidate="DDLAMSign" InitialValue="" ErrorMessage="Select AM Sign" Text="*" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<uc1:CRDetails ID="CRDetails1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
