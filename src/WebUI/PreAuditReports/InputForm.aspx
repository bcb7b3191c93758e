<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAuditReports.InputForm" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pre-Audit Reports</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Pre-Audit Reports</h3>
<table>
<tr><td><asp:Label ID="lblEmpIdNo" runat="server" Text="Employee Id No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblIdSuffix" runat="server" Text="Id Suffix" /></td><td><asp:DropDownList ID="drpEMPSuffix" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblbdate" runat="server" Text="Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtdate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtdate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
