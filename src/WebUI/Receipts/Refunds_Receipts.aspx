<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Receipts.Refunds_Receipts" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReceiptDetails" Src="~/UserControls/ReceiptDetails.ascx" %>
<%@ Register TagPrefix="uc1" TagName="StampDeductions" Src="~/UserControls/StampDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BankChallanAccept" Src="~/UserControls/BankChallanAccept.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Receipts</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblHeader" runat="server" /></h3>
<div id="pnlChallanEntry" runat="server">
<table>
<tr><td><asp:Label ID="lblChallanNo" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtChallanNo" runat="server" MaxLength="17" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="lblDateofTr" runat="server" Text="Date of Transaction (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDateofTr" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblType" runat="server" Text="Type" /></td>
  <td><asp:DropDownList ID="cboType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDeposit" runat="server" Text="Deposit" /></td>
  <td><asp:DropDownList ID="cboYesNo" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboYesNo_SelectedIndexChanged">
  <asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblDepositType" runat="server" Text="Deposit Type" /></td>
  <td><asp:DropDownList ID="cboDepositType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuth" runat="server" Text="Authority" /></td><td><asp:TextBox ID="txtAuth" runat="server" MaxLength="30" /></td></tr>
<tr><td><asp:Label ID="lblDepositPlace" runat="server" Text="Place" /></td><td><asp:TextBox ID="txtDepositPlace" runat="server" MaxLength="30" /></td></tr>
<tr><td><asp:Label ID="lblPurpose" runat="server" Text="Purpose" /></td><td><asp:TextBox ID="txtPurpose" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" Columns="6" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Remitter Name" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvRemitter" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Remitter Name" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDOType" runat="server" Text="DO Type" /></td><td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" MaxLength="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtBillAmount" ErrorMessage="Enter Amount" Text="*" />
  <asp:RangeValidator ID="rngAmount" runat="server" ControlToValidate="txtBillAmount" Type="Double" MinimumValue="1" MaximumValue="999999999999" ErrorMessage="Amount should be more than 0" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="MH Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="4" Columns="5" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDpCode" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter MH Code" Text="*" />
  <asp:RegularExpressionValidator ID="revtxtDPCode" runat="server" ControlToValidate="txtDPCode" ValidationExpression="\d{4}" ErrorMessage="MH Code: 4 digits" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblVehicleNumber" runat="server" Text="Vehicle No" /></td><td><asp:TextBox ID="txtVehicleNumber" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblDepositChallanNo" runat="server" Text="Deposit Challan No" /></td><td><asp:TextBox ID="txtDepositNumber" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblSaNo" runat="server" /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblSRNumber" runat="server" Text="SR No" /></td>
  <td><asp:TextBox ID="txtSRNumber" runat="server" MaxLength="15" OnTextChanged="txtSRNumber_TextChanged" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<uc1:ReceiptDetails ID="ReceiptDetails1" runat="server" />
<uc1:StampDeductions ID="StampDeductions1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
<asp:Button ID="btnclear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnclear_Click" />
<asp:Button ID="btnAcceptChallan" runat="server" Text="Accept Challan" CausesValidation="False" Visible="False" OnClick="btnAcceptChallan_Click" />
</div>
<table id="pnlChallanAccept" runat="server"><tr><td><uc1:BankChallanAccept ID="BankChallanAccept1" runat="server" /></td></tr></table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
