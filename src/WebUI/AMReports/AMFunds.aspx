<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.AMReports.AMFunds" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>AM Funds Remittance</title></head>
<body>
<form id="Funds_OtherReceipts" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="lblHeader" runat="server" Text="Funds Remittance" /></h3>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<table>
<tr><td><asp:Label ID="lblChallanNo" runat="server" Text="Challan No" /></td>
  <td><asp:DropDownList ID="CboChallanYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtChallanNo" runat="server" MaxLength="14" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="lblAMSign" runat="server" Text="AM Sign" /></td>
  <td><asp:DropDownList ID="DDLAMSign" runat="server">
    <asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="+">+</asp:ListItem><asp:ListItem Value="-">-</asp:ListItem></asp:DropDownList>
  <asp:RequiredFieldValidator ID="rfvSign" runat="server" ControlToValidate="DDLAMSign" InitialValue="" ErrorMessage="Select AM Sign" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDateofTr" runat="server" Text="Date of Transaction" /></td>
  <td><asp:TextBox ID="txtDateofTr" runat="server" MaxLength="10" /> <asp:Label ID="Label1" runat="server" Text="(dd/mm/yyyy)" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtDateofTr" ErrorMessage="Enter Date of Transaction" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDateofTr" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDoType" runat="server" Text="DO Type" /></td><td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblType" runat="server" Text="Type" /></td><td><asp:DropDownList ID="cboType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Remitter" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="40" /> <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Remitter" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblFundsCode" runat="server" Text="Funds Code" /></td>
  <td><asp:TextBox ID="txtfundscode" runat="server" MaxLength="2" AutoPostBack="True" OnTextChanged="txtfundscode_TextChanged" />
  <asp:DropDownList ID="cboFundsCode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboFundsCode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDPCode" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter DP Code" Text="*" />
  <asp:Label ID="lblDPDescription" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSaNo" runat="server" Text="SA No" /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" />
  <asp:Label ID="lblSRCode" runat="server" Text="SR Code" /> <asp:TextBox ID="txtSRCode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtSRCode_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblRemarks" runat="server" Text="Remarks" /></td><td><asp:TextBox ID="txtRemarks" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtAmount" ErrorMessage="Enter Amount" Text="*" />
  <asp:RangeValidator ID="rngAmount" runat="server" ControlToValidate="txtAmount" Type="Double" MinimumValue="1" MaximumValue="999999999999" ErrorMessage="Enter a valid Amount" Text="*" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
<asp:Button ID="btnclear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnclear_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
