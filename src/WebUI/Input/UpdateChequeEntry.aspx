<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.Input.UpdateChequeEntry" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Update Cheque / Other Pension Entry</title></head>
<body>
<form id="InputChequeEntry" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Update Cheque / Other Pension Entry</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="7" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td>Nature</td>
  <td><asp:DropDownList ID="cboNature" runat="server"><asp:ListItem Value="Q">Cheque</asp:ListItem><asp:ListItem Value="S">Other Pension</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>DO Code</td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDOCode" runat="server" ControlToValidate="txtDOCode" ErrorMessage="Enter DO Code" Text="*" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td>DP Code</td><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="reqDPCode" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter DP Code" Text="*" /></td></tr>
<tr><td>Cheque No</td><td><asp:TextBox ID="txtChequeNo" runat="server" MaxLength="7" />
  <asp:RequiredFieldValidator ID="reqtxtChequeNo" runat="server" ControlToValidate="txtChequeNo" ErrorMessage="Enter Cheque No" Text="*" /></td></tr>
<tr><td>Amount</td><td><asp:TextBox ID="txtAmount" runat="server" />
  <asp:RequiredFieldValidator ID="reqtxtAmount" runat="server" ControlToValidate="txtAmount" ErrorMessage="Enter Amount" Text="*" /></td></tr>
<tr><td>Payment Type</td><td><asp:DropDownList ID="cboPaymentType" runat="server" /></td></tr>
<tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
