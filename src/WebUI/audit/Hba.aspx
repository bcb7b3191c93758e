<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Hba" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>House Building Advance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Earlier advances" CausesValidation="False" OnClick="ImageButton1_Click" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrder" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblTypeofHba" runat="server" Text="Type of HBA" /></td><td><asp:DropDownList ID="cboTypeofHba" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBasicPay" runat="server" Text="Basic Pay" /></td>
  <td><asp:TextBox ID="txtBasicPay" runat="server" />
  <asp:RequiredFieldValidator ID="rvfBasicPay" runat="server" ControlToValidate="txtBasicPay" ErrorMessage="Enter Basic Pay" Text="*" />
  <asp:RangeValidator ID="rnvBasicPay" runat="server" ControlToValidate="txtBasicPay" Type="Double" MinimumValue="1" MaximumValue="9999999" ErrorMessage="Basic Pay must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblTypeofHba0" runat="server" Text="Name" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="100" />
  <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblTypeofHba1" runat="server" Text="Designation" /></td>
  <td><asp:DropDownList ID="drpDesignation" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="drpDesignation" InitialValue="-1" ErrorMessage="Select Designation" Text="*" /></td></tr>
<tr><td>Sanction Amount</td>
  <td><asp:TextBox ID="txtSanctionAmount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvSanctionAmount" runat="server" ControlToValidate="txtSanctionAmount" ErrorMessage="Enter Sanction Amount" Text="*" />
  <asp:RangeValidator ID="rnvSanctionAmount" runat="server" ControlToValidate="txtSanctionAmount" Type="Double" MinimumValue="1" MaximumValue="999999999" ErrorMessage="Sanction Amount must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblReleaseOrder" runat="server" Text="Release Order No" /></td>
  <td><asp:TextBox ID="txtReleaseOrder" runat="server" MaxLength="20" />
  <asp:RequiredFieldValidator ID="rfvReleaseOrder" runat="server" ControlToValidate="txtReleaseOrder" ErrorMessage="Enter Release Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblReleaseDate" runat="server" Text="Release Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtReleaseDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtReleaseDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" />
  <asp:RequiredFieldValidator ID="rfvReleaseDate" runat="server" ControlToValidate="txtReleaseDate" ErrorMessage="Enter Release Date" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblReleaseAmount" runat="server" Text="Release Amount" /></td>
  <td><asp:TextBox ID="txtReleaseAmount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvReleaseAmount" runat="server" ControlToValidate="txtReleaseAmount" ErrorMessage="Enter Release Amount" Text="*" />
  <asp:RangeValidator ID="rnvReleaseAmount" runat="server" ControlToValidate="txtReleaseAmount" Type="Double" MinimumValue="1" MaximumValue="999999999" ErrorMessage="Release Amount must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblInstallmentNo" runat="server" Text="No. of Instalments" /></td>
  <td><asp:TextBox ID="txtInstallmentNo" runat="server" MaxLength="3" />
  <asp:RequiredFieldValidator ID="rfvInstallmentNumber" runat="server" ControlToValidate="txtInstallmentNo" ErrorMessage="Enter No. of Instalments" Text="*" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" /> <asp:Label ID="lblMessage2" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnView" runat="server" Text="Loans and Advance Register" CausesValidation="False" OnClick="btnView_Click" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<iframe id="I1" runat="server" width="100%" height="400"></iframe>
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
