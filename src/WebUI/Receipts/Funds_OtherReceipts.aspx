<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Receipts.Funds_OtherReceipts" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BankChallanAccept" Src="~/UserControls/BankChallanAccept.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Funds Remittance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblHeader" runat="server" /></h3>
<div id="pnlChallanEntry" runat="server">
<table>
<tr><td><asp:Label ID="lblChallanNo" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtChallanNo" runat="server" MaxLength="17" OnTextChanged="txtChallanNo_TextChanged" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="lblDateofTr" runat="server" Text="Date of Transaction (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDateofTr" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblType" runat="server" Text="Type" /></td><td><asp:DropDownList ID="cboType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDoType" runat="server" Text="DO Type" /></td><td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" Columns="6" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Remitter Name" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="40" />
  <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Remitter Name" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblFundsCode" runat="server" Text="Funds Code" /></td>
  <td><asp:TextBox ID="txtfundscode" runat="server" MaxLength="2" Columns="3" AutoPostBack="True" OnTextChanged="txtfundscode_TextChanged" />
  <asp:DropDownList ID="cboFundsCode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboFundsCode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDPCode" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter DP Code" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSaNo" runat="server" Text="SA No" /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblSRCode" runat="server" Text="SR Code" /></td>
  <td><asp:TextBox ID="txtSRCode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtSRCode_TextChanged" />
  <asp:Label ID="lblDPDescription" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblRemarks" runat="server" Text="Remarks" /></td><td><asp:TextBox ID="txtRemarks" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" MaxLength="12" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ErrorMessage="Enter Amount" Text="*" />
  <asp:RangeValidator ID="rngAmount" runat="server" ControlToValidate="txtAmount" Type="Double" MinimumValue="1" MaximumValue="999999999999" ErrorMessage="Amount should be more than 0" Text="*" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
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
