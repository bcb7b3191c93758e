<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.AMReports.Recipt" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YesNo" Src="~/UserControls/YesNo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReceiptDetails" Src="~/UserControls/ReceiptDetails.ascx" %>
<%@ Register TagPrefix="uc1" TagName="StampDeductions" Src="~/UserControls/StampDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>AM Receipts</title></head>
<body>
<form id="Refunds_Receipts" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblHeader" runat="server" Text="AM Receipts / Refunds" /></h3>
<table>
<tr><td><asp:Label ID="lblChallanNo" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtChallanNo" runat="server" MaxLength="14" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtBillAmount" ErrorMessage="Enter Amount" Text="*" />
  <asp:RangeValidator ID="rngAmount" runat="server" ControlToValidate="txtBillAmount" Type="Double" MinimumValue="0" MaximumValue="999999999999" ErrorMessage="Enter a valid Amount" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDateofTr" runat="server" Text="Date of Transaction" /></td>
  <td><asp:TextBox ID="txtDateofTr" runat="server" MaxLength="10" /> <asp:Label ID="Label1" runat="server" Text="(dd/mm/yyyy)" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtDateofTr" ErrorMessage="Enter Date of Transaction" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDateofTr"
    ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSaNo" runat="server" Text="SA No." /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" />
  <asp:Label ID="lblSRNumber" runat="server" Text="SR No." /> <asp:TextBox ID="txtSRNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblType" runat="server" Text="Payment Type" /></td>
  <td><asp:DropDownList ID="cboType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDOType" runat="server" Text="DO Type" /></td>
  <td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="MH Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="4" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDpCode" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter MH Code" Text="*" />
  <asp:RegularExpressionValidator ID="revtxtDPCode" runat="server" ControlToValidate="txtDPCode"
    ValidationExpression="\d{4}" ErrorMessage="MH Code should be 4 digits" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDeposit" runat="server" Text="Deposit" /></td>
  <td><uc1:YesNo ID="YesNo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAMSign" runat="server" Text="AM Sign" /></td>
  <td><asp:DropDownList ID="DDLAMSign" runat="server">
    <asp:ListItem Value="">--Select--</asp:ListItem>
    <asp:ListItem Value="+">+</asp:ListItem>
    <asp:ListItem Value="-">-</asp:ListItem>
  </asp:DropDownList>
  <asp:RequiredFieldValidator ID="rvDDLAMSign" runat="server" ControlToValidate="DDLAMSign" InitialValue="" ErrorMessage="Select AM Sign" Text="*" /></td></tr>
</table>
<uc1:ReceiptDetails ID="AMReciptDetails1" runat="server" />
<uc1:StampDeductions ID="AMStampDeductions1" runat="server" />
<table>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
  <asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
  <asp:Button ID="btnclear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnclear_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
