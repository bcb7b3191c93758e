<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.EducationAdvance" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Education Advance</title></head>
<body>
<form id="EducationalAdvance" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblFormSanctionOrder" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvdSanctionOrder" runat="server" ControlToValidate="txtSanctionOrder" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvdSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblCourseType" runat="server" Text="Course" /></td>
  <td><asp:DropDownList ID="cboCourseType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboCourseType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Admissible Amount" /></td><td><asp:Label ID="lblAmountText" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblnoinstall" runat="server" Text="No. of Instalments" /></td>
  <td><asp:TextBox ID="txtnoinstall" runat="server" MaxLength="3" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="txtnoinstall" ErrorMessage="Enter No. of Instalments" Text="*" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
