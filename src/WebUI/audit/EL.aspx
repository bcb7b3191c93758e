<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.EL" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Earned Leave Encashment</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" OnClick="ImageButton1_Click" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtName" runat="server" MaxLength="40" /></td></tr>
<tr><td><asp:Label ID="lblSanctionOrderNo" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSanctionOrderNo" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrderNo" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblElDays" runat="server" Text="EL Days" /></td>
  <td><asp:TextBox ID="txtElDays" runat="server" />
  <asp:RequiredFieldValidator ID="rfvELDays" runat="server" ControlToValidate="txtElDays" ErrorMessage="Enter EL Days" Text="*" />
  <asp:CompareValidator ID="cfvElDays" runat="server" ControlToValidate="txtElDays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="EL Days must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblElAmount" runat="server" Text="EL Amount" /></td>
  <td><asp:TextBox ID="txtElAmount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvELAmount" runat="server" ControlToValidate="txtElAmount" ErrorMessage="Enter EL Amount" Text="*" />
  <asp:CompareValidator ID="cfvElAmount" runat="server" ControlToValidate="txtElAmount" Operator="DataTypeCheck" Type="Integer" ErrorMessage="EL Amount must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblELPAdays" runat="server" Text="ELPA Days" /></td>
  <td><asp:TextBox ID="txtELPADays" runat="server" Text="0" />
  <asp:CompareValidator ID="cfvELPADays" runat="server" ControlToValidate="txtELPADays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="ELPA Days must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblELPAamt" runat="server" Text="ELPA Amount" /></td>
  <td><asp:TextBox ID="txtELPAAmount" runat="server" Text="0" />
  <asp:CompareValidator ID="cfvELPAAmount" runat="server" ControlToValidate="txtELPAAmount" Operator="DataTypeCheck" Type="Integer" ErrorMessage="ELPA Amount must be a number" Text="*" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnsave_Click" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
