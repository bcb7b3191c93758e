<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.MHCodeChange" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayBreakup" Src="~/UserControls/PayBreakup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayDeductions" Src="~/UserControls/PayDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayCR_OR" Src="~/UserControls/PayCR_OR.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PensionBreakup" Src="~/UserControls/PensionBreakup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PensionDeductions" Src="~/UserControls/PensionDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TotalDeduLabel" Src="~/UserControls/TotalDeduLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>MH Code Change</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>MH Code Change</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" />
  <asp:DropDownList ID="DrpStocode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DrpStocode_SelectedIndexChanged" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" ValidationGroup="token" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTokenNo" ValidationGroup="token" ErrorMessage="Enter Token No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="Drawing Officer" /></td>
  <td><asp:DropDownList ID="cboDrawingOfficer" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTransType" runat="server" Text="Payment Type" /></td>
  <td><asp:DropDownList ID="cboPaymentType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:DropDownList ID="cboBillType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillType_SelectedIndexChanged1" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" Columns="40" />
  <asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cbodpcode_SelectedIndexChanged" />
  <asp:DropDownList ID="drpsubdpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpsubdpcode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDOType" runat="server" Text="DO Type" /></td>
  <td><asp:DropDownList ID="cboDOType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="NSD" /></td>
  <td><asp:TextBox ID="txtNSD" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblPart" runat="server" Text="Account Part" /></td>
  <td><asp:DropDownList ID="cboAccountPart" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboAccountPart_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblChequeNo" runat="server" Text="Cheque No" /></td>
  <td><asp:TextBox ID="txtChequNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSANo" runat="server" Text="SA No" /></td>
  <td><asp:TextBox ID="txtSANo" runat="server" MaxLength="3" AutoPostBack="True" OnTextChanged="txtSANo_TextChanged" /> <asp:Label ID="SANO" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblEcs" runat="server" Text="ECS" /></td>
  <td><asp:DropDownList ID="CboEcs" runat="server">
    <asp:ListItem Value="0">Non ECS</asp:ListItem><asp:ListItem Value="1">ECS Non Salary</asp:ListItem><asp:ListItem Value="2">ECS Salary</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:Panel ID="pnlControls" runat="server">
<uc1:PayBreakup ID="PayBreakup1" runat="server" />
<uc1:PayDeductions ID="PayDeductions1" runat="server" />
<asp:Label ID="Label1" runat="server" Text="CR / OR" />
<uc1:PayCR_OR ID="PayCR_OR1" runat="server" />
<uc1:TotalDeduLabel ID="TotalDeduLabel1" runat="server" />
<asp:Label ID="lblTotal" runat="server" Visible="False" />
<asp:Label ID="lblMessage0" runat="server" ForeColor="Red" />
<br /><asp:Button ID="btnSave" runat="server" Text="Save" CausesValidation="False" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
</asp:Panel>
<asp:Panel ID="Panel1" runat="server" Visible="False">
<uc1:PensionBreakup ID="PensionBreakup1" runat="server" />
<uc1:PensionDeductions ID="PensionDeductions1" runat="server" />
<asp:Label ID="Label3" runat="server" Text="CR / OR" />
<uc1:PayCR_OR ID="PayCR_OR3" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Total Deduction" />
<uc1:TotalDeduLabel ID="TotalDeduLabel2" runat="server" />
<asp:Label ID="Label5" runat="server" />
<br /><asp:Button ID="btnPensionSave" runat="server" Text="Save" CausesValidation="False" OnClick="btnPensionSave_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
