<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.MotorCarAdvance" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Motor Vehicle Advance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Earlier advances" CausesValidation="False" OnClick="ImageButton1_Click" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblFormSanctionOrder" runat="server" Text="Sanction Order No" /></td>
  <td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrder" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDate" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblCourseType" runat="server" Text="Vehicle" /></td>
  <td><asp:DropDownList ID="cboLoanType" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboLoanType_SelectedIndexChanged" />
  <asp:Label ID="lblAmount" runat="server" Text="Maximum advance" /> <asp:Label ID="lblLoanAmount" runat="server" /></td></tr>
<tr><td>Basic Pay</td>
  <td><asp:TextBox ID="txtBasic" runat="server" />
  <asp:RequiredFieldValidator ID="rfvBasicPay" runat="server" ControlToValidate="txtBasic" ErrorMessage="Enter Basic Pay" Text="*" />
  <asp:RangeValidator ID="rnvtxtBasic" runat="server" ControlToValidate="txtBasic" Type="Double" MinimumValue="1" MaximumValue="9999999" ErrorMessage="Basic Pay must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblTypeofHba0" runat="server" Text="Name" /></td>
  <td><asp:TextBox ID="txtName" runat="server" MaxLength="100" />
  <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblTypeofHba1" runat="server" Text="Designation" /></td>
  <td><asp:DropDownList ID="drpDesignation" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="drpDesignation" InitialValue="-1" ErrorMessage="Select Designation" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblnoinstall" runat="server" Text="No. of Instalments" /></td>
  <td><asp:TextBox ID="txtnoinstall" runat="server" MaxLength="3" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtnoinstall" ErrorMessage="Enter No. of Instalments" Text="*" /></td></tr>
<tr><td>Funds intimated by CTA on (dd/mm/yyyy)</td>
  <td><asp:TextBox ID="txtFundsintimatedt" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtFundsintimatedt" ErrorMessage="Enter the date funds were intimated" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtFundsintimatedt" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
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
