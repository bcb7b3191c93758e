<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.PutGpf" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Put GPF</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<table>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order" /></td><td><asp:TextBox ID="txtSanctionOrder" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
