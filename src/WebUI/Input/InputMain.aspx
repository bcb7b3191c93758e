<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.InputMain" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Input</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Input</h3>
<a href="InputDefault.aspx">Bill Input</a>
<a href="../Masters/DOMaster.aspx">Drawing Officers</a>
<table>
<tr><td><asp:Label ID="Label2" runat="server" Text="STO" /></td>
  <td><asp:DropDownList ID="DrpStocode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DrpStocode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblTransDate" runat="server" Text="Transaction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtTransDate" runat="server" MaxLength="10" AutoPostBack="True" OnTextChanged="txtTransDate_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtTransDate" ErrorMessage="Transcation Date is Required" Text="*" />
  <asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtTransDate"
    ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblInputType" runat="server" Text="Input Type" /></td>
  <td><asp:DropDownList ID="cboInputType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboInputType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Report Type" /></td>
  <td><asp:DropDownList ID="cboReportType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboReportType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblReceiptType" runat="server" Text="Receipt Type" /></td>
  <td><asp:DropDownList ID="cboReceiptType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboReceiptType_SelectedIndexChanged" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
