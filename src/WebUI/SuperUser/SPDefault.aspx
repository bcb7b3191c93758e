<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SuperUser.SPDefault" %>
<%@ Register TagPrefix="uc1" TagName="SuperUserHeader" Src="~/UserControls/SuperUserHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DO Budget Check</title></head>
<body>
<form id="form1" runat="server">
<uc1:SuperUserHeader ID="SuperUserHeader1" runat="server" />
<h3>DO Budget Check</h3>
<table>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="Drawing Officer" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDOCode" runat="server" ControlToValidate="txtDOCode" ErrorMessage="Enter DO Code" Text="*" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="cboDrawingOfficer" ErrorMessage="Select Drawing Officer" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cbodpcode_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="cbodpcode" ErrorMessage="Select DP Code" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblbudgetcheck" runat="server" Text="Budget Check" /></td>
  <td><asp:CheckBox ID="chBudgetcheck" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
