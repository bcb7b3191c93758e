<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.audit.misc1" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Miscellaneous Claims</title></head>
<body>
<form id="Misc1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<table>
<tr><td colspan="2"><uc1:GPFNumber ID="GPFNumber1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Period From" /></td><td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" />
  <asp:Label ID="lblTo" runat="server" Text="To" /> <asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtToDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Article 99" /></td>
  <td><asp:DropDownList ID="drpArticle" runat="server"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage1" runat="server" /> <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
