<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Per_advance" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ContingencyVoucher" Src="~/UserControls/ContingencyVoucher.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Permanent Advance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrderNo" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrderNo" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Article 99" /></td>
  <td><asp:DropDownList ID="drpArticle" runat="server"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Work Code" /></td><td><asp:TextBox ID="txtWorkCode" runat="server" MaxLength="22" />
  <asp:RequiredFieldValidator ID="rfvWorkcode" runat="server" ControlToValidate="txtWorkCode" ErrorMessage="Enter the work code" Text="*" /></td></tr>
</table>
<uc1:ContingencyVoucher ID="ContingencyVoucher1" runat="server" />
</asp:Panel>
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
