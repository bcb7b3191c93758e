<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.InputChequeEntry" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque / Other Pension Input Entry</title></head>
<body>
<form id="InputChequeEntry" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Cheque / Other Pension Input Entry</h3>
<asp:Label ID="Label1" runat="server" Text="Date" /> <asp:Label ID="lbldate" runat="server" />
<asp:LinkButton ID="Lnkreport" runat="server" CausesValidation="False" OnClick="Lnkreport_Click">Cheque Scroll Report</asp:LinkButton>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" /> <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" /></td></tr>
<tr><td><asp:Label ID="lblchequeno0" runat="server" Text="Nature" /></td>
  <td><asp:DropDownList ID="cboNature" runat="server"><asp:ListItem Value="S">Other Pension</asp:ListItem><asp:ListItem Value="Q">Cheque</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblchequeno" runat="server" Text="Cheque No" /></td>
  <td><asp:TextBox ID="txtChequeNo" runat="server" MaxLength="7" AutoPostBack="True" OnTextChanged="txtChequeNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo0" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDOCode" runat="server" ControlToValidate="txtDOCode" ErrorMessage="Enter DO Code" Text="*" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo2" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo3" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo1" runat="server" Text="Payment Type" /></td>
  <td><asp:DropDownList ID="cboPaymentType" runat="server"><asp:ListItem Value="C">Cash</asp:ListItem><asp:ListItem Value="D">Departmental</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Remarks</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" Visible="False" OnClick="btnUpdate_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" Visible="False" CausesValidation="False" OnClick="btnDelete_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
