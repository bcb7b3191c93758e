<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.UploadtoXML" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Export to Text Files</title></head>
<body>
<form id="frmSAReportHome" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Export to Text Files</h3>
<table>
<tr><td><asp:Label ID="lbldate" runat="server" Text="From Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter From Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lbltodate" runat="server" Text="To Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtTodate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtTodate" ErrorMessage="Enter To Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtTodate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Office Code" /></td><td><asp:TextBox ID="txttocode" runat="server" MaxLength="4" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
