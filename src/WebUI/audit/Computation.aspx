<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Computation" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Commutation of Pension</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblPpoNo" runat="server" Text="PPO No" /></td>
  <td><asp:TextBox ID="txtPpoNo" runat="server" MaxLength="15" OnTextChanged="txtPpoNo_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvPPONo" runat="server" ControlToValidate="txtPpoNo" ErrorMessage="Enter PPO No" Text="*" />
  <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" OnClick="ImageButton1_Click" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="40" />
  <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblOriginalPension" runat="server" Text="Original Pension" /></td>
  <td><asp:TextBox ID="txtOriginalPension" runat="server" />
  <asp:RequiredFieldValidator ID="rfvOriginalPension" runat="server" ControlToValidate="txtOriginalPension" ErrorMessage="Enter Original Pension" Text="*" />
  <asp:CompareValidator ID="cfvOriginalPension" runat="server" ControlToValidate="txtOriginalPension" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Original Pension must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblCommutedPortion" runat="server" Text="Commuted Portion" /></td>
  <td><asp:TextBox ID="txtCommutedPortion" runat="server" />
  <asp:RequiredFieldValidator ID="rfvCommutationPension" runat="server" ControlToValidate="txtCommutedPortion" ErrorMessage="Enter Commuted Portion" Text="*" />
  <asp:CompareValidator ID="cvfCommutedPension" runat="server" ControlToValidate="txtCommutedPortion" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Commuted Portion must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDeduction" runat="server" Text="Deductions" /></td>
  <td><asp:TextBox ID="txtDeductions" runat="server" Text="0" />
  <asp:RangeValidator ID="rngtxtdeductions" runat="server" ControlToValidate="txtDeductions" Type="Integer" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Deductions must be a number" Text="*" />
  Gross <asp:TextBox ID="txtGrossAmount" runat="server" ReadOnly="True" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
