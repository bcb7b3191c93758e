<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.PensionBillInput" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PensionBreakup" Src="~/UserControls/PensionBreakup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PensionDeductions" Src="~/UserControls/PensionDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayCR_OR" Src="~/UserControls/PayCR_OR.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pension Bill Input</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Pension Bill Input</h3>
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:Label ID="txtDOCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" Columns="40" /></td>
  <td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblTransType" runat="server" Text="Payment Type" /></td><td><asp:DropDownList ID="cboPaymentType" runat="server" /></td>
  <td><asp:Label ID="lblPPO" runat="server" Text="PPO / GPF No" /></td><td><asp:TextBox ID="txtPPO" runat="server" /></td></tr>
</table>
<uc1:PensionBreakup ID="PensionBreakup1" runat="server" />
<uc1:PensionDeductions ID="PensionDeductions1" runat="server" />
<uc1:PayCR_OR ID="PayCR_OR1" runat="server" />
</asp:Panel>
<asp:Button ID="btnSave" runat="server" Text="Save" CausesValidation="False" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
