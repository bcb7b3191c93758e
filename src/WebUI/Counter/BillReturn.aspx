<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Counter.BillReturn" %>
<%@ Register TagPrefix="uc1" TagName="CounterMenus" Src="~/UserControls/CounterMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Return</title></head>
<body>
<form id="form1" runat="server">
<uc1:CounterMenus ID="CounterMenus1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bill Return" /></h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtTokenNo" ErrorMessage="Enter Token No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DDO Code" /></td><td><asp:TextBox ID="txtDoCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillPresDt" runat="server" Text="Presented On" /></td><td><asp:TextBox ID="txtBillPresDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillReturnTo" runat="server" Text="Returned To" /></td>
  <td><asp:TextBox ID="txtBillReturnTo" runat="server" MaxLength="100" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBillReturnTo" ErrorMessage="Enter to whom the bill is returned" Text="*" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Return Bill" OnClick="btnSave_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
