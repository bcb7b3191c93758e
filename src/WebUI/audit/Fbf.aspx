<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Fbf" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Family Benefit Fund</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" OnClick="ImageButton1_Click" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrder" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblTypeofClaim" runat="server" Text="Type of Claim" /></td><td><asp:DropDownList ID="cboTypeofClaim" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDeath" runat="server" Text="Date of Death (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDeath" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDeath" ErrorMessage="Enter Date of Death" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDeath" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlGrid" runat="server"><asp:GridView ID="GridFbfDetails" runat="server" /></asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
