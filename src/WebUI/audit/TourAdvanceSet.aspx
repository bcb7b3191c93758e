<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.TourAdvanceSet" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Tour Advance Settlement</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<table>
<tr><td><asp:Label ID="lblAmountClaimed" runat="server" Text="Advance drawn" /></td><td><asp:TextBox ID="txtAdvanceAmount" runat="server" AutoPostBack="True" CausesValidation="False" OnTextChanged="txtAdvanceAmount_TextChanged" />
  <asp:RequiredFieldValidator ID="rvAdvanceAmount" runat="server" ControlToValidate="txtAdvanceAmount" ErrorMessage="Enter the advance drawn" Text="*" />
  <asp:RangeValidator ID="rngAdvAmount" runat="server" ControlToValidate="txtAdvanceAmount" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Advance must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblChalanNo" runat="server" Text="Recovery Challan No" /></td><td><asp:TextBox ID="txtChalanNo" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblChalanDate" runat="server" Text="Challan Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtChalanDate" runat="server" MaxLength="10" />
  <asp:Panel ID="pnlDtp" runat="server"><asp:RequiredFieldValidator ID="rfvChallanDate" runat="server" ControlToValidate="txtChalanDate" ErrorMessage="Enter Challan Date" Text="*" />
  <asp:RegularExpressionValidator ID="revSanctionDate" runat="server" ControlToValidate="txtChalanDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></asp:Panel></td></tr>
<tr><td><asp:Label ID="lblChalanAmt" runat="server" Text="Challan Amount" /></td><td><asp:TextBox ID="txtChalanAmt" runat="server" />
  <asp:RequiredFieldValidator ID="rfvAmount" runat="server" ControlToValidate="txtChalanAmt" ErrorMessage="Enter Challan Amount" Text="*" />
  <asp:RangeValidator ID="rngRecAmount" runat="server" ControlToValidate="txtChalanAmt" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Amount must be a number" Text="*" /></td></tr>
</table>
</asp:Panel>
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCheck" runat="server" Text="Check" Visible="False" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" Visible="False" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
