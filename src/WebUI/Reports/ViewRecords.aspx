<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.ViewRecords" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>View Records</title></head>
<body>
<form id="frmRecords" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<asp:Label ID="lblTransDate" runat="server" Text="Transaction Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtTransDate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtTransDate" ErrorMessage="Transaction Date is Required" />
<asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtTransDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" />
<asp:Label ID="lblText" runat="server" Text="View" />
<asp:DropDownList ID="drpViewlist" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="View" OnClick="btnSubmit_Click" />
<asp:DataGrid ID="dgrdRecords" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
