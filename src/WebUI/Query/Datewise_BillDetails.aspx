<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Query.Datewise_BillDetails" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Date-wise Bill Details</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Date-wise Bill Details</h3>
<asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /> <asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Label ID="lblToDate" runat="server" Text="To Date (dd/mm/yyyy)" /> <asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
</form>
</body>
</html>
