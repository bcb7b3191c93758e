<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.GrantIR" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Grants-in-aid (part drawal)</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<table>
<tr><td><asp:Label ID="lblSO" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSO" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSO" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lbldeath" runat="server" Visible="False" /></td>
  <td><asp:TextBox ID="txtDeath" runat="server" Visible="False" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtDeath" ValidationExpression="\d{2}/\d{2}/\d{4}" Visible="False" /></td></tr>
<tr><td><asp:Label ID="SAmt" runat="server" Text="Sanctioned Amount" /></td>
  <td><asp:TextBox ID="txtAmt" runat="server" />
  <asp:RequiredFieldValidator ID="rfvAmt" runat="server" ControlToValidate="txtAmt" ErrorMessage="Enter Sanctioned Amount" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDrawAmt" runat="server" Text="Amount Drawn" /></td><td><asp:TextBox ID="txtDrawAmt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblbalance" runat="server" Text="Balance" /></td><td><asp:TextBox ID="txtbalance" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
