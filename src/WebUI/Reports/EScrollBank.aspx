<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.EScrollBank" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank-wise e-Scroll Summary</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bank-wise e-Scroll Gross Summary" /></h3>
<table>
<tr><td>From (dd/mm/yyyy)</td><td><asp:TextBox ID="txtfromdate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtfromdate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" /></td></tr>
<tr><td>To (dd/mm/yyyy)</td><td><asp:TextBox ID="txttodate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txttodate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblBank" runat="server" Text="Bank" /></td><td><asp:DropDownList ID="DDLBank" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btngo" runat="server" Text="Generate" OnClick="btngo_Click" /> <asp:Button ID="cmdImport" runat="server" Text="Open" OnClick="cmdImport_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
