<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.BudgetBalance" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Budget Balance</title></head>
<body>
<form id="frmBudgetBalance" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Budget Balance" /></h3>
<table>
<tr><td><asp:Label ID="lbldocode" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtdocode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtdocode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvtxtDOCode" runat="server" ControlToValidate="txtdocode" ErrorMessage="Enter DO Code" Text="*" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lbldpcode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtdpcode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtdpcode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvtxtDPCode" runat="server" ControlToValidate="txtdpcode" ErrorMessage="Enter DP Code" Text="*" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
  <asp:Button ID="Btnreport" runat="server" Text="Report" CausesValidation="False" OnClick="Btnreport_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" /></td></tr>
</table>
<asp:Label ID="lblBillType" runat="server" />
<pre><asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblMessage1" runat="server" />
<asp:Label ID="lblMessage3" runat="server" />
<asp:Label ID="lblmessage2" runat="server" /></pre>
<asp:DataGrid ID="dgItems" runat="server" AllowPaging="True" PageSize="10" />
<div id="divreport" runat="server" visible="false">
<asp:Label ID="Label2" runat="server" /><br />
<asp:TextBox ID="txtReportText" runat="server" TextMode="MultiLine" Rows="20" Columns="100" Wrap="False" />
</div>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
