<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.earth.Electricity" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ContingencyVoucher" Src="~/UserControls/ContingencyVoucher.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Electricity Charges</title></head>
<body>
<form id="Electricity" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<h3>Electricity Charges</h3>
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="Label4" runat="server" Text="Bill Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtBillDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvBillDate" runat="server" ControlToValidate="txtBillDate" ErrorMessage="Enter Bill Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtBillDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Bill Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblYear" runat="server" Text="Year" /></td><td><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblMonth" runat="server" Text="From Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblToMonth" runat="server" Text="To Month" /></td><td><uc1:MonthCombo ID="MonthCombo2" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="EB Office" /></td>
  <td><asp:DropDownList ID="cboOfficeCode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboOfficeCode_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="reqOfficecode" runat="server" ControlToValidate="cboOfficeCode" ValidationGroup="Meter" ErrorMessage="Select EB Office" Text="*" /></td></tr>
</table>
<asp:Panel ID="ebInput" runat="server">
<table>
<tr><td>Meter No</td><td>Previous Reading</td><td>Current Reading</td><td>Amount</td><td></td></tr>
<tr><td><asp:DropDownList ID="cboMeterNo1" runat="server" /></td>
  <td><asp:TextBox ID="txtPreviousReading" runat="server" />
  <asp:RequiredFieldValidator ID="rfvPreviousReading" runat="server" ControlToValidate="txtPreviousReading" ValidationGroup="Meter" ErrorMessage="Enter Previous Reading" Text="*" />
  <asp:RangeValidator ID="rvfPreviousReading" runat="server" ControlToValidate="txtPreviousReading" ValidationGroup="Meter" Type="Integer" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Previous Reading should be a number" Text="*" /></td>
  <td><asp:TextBox ID="txtCurrentReading" runat="server" />
  <asp:RequiredFieldValidator ID="rfvCurrentReading" runat="server" ControlToValidate="txtCurrentReading" ValidationGroup="Meter" ErrorMessage="Enter Current Reading" Text="*" />
  <asp:RangeValidator ID="rvfCurrentReading" runat="server" ControlToValidate="txtCurrentReading" ValidationGroup="Meter" Type="Integer" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Current Reading should be a number" Text="*" /></td>
  <td><asp:TextBox ID="txtebamount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvtxtAmount" runat="server" ControlToValidate="txtebamount" ValidationGroup="Meter" ErrorMessage="Enter Amount" Text="*" /></td>
  <td><asp:Button ID="btnaddebbilldetails" runat="server" Text="Add Meter Details" ValidationGroup="Meter" OnClick="btnaddebbilldetails_Click" />
  <asp:Button ID="btnmetercancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnmetercancel_Click" />
  <asp:Button ID="btnAdd" runat="server" Text="Add Row" CausesValidation="False" OnClick="btnAdd_Click" /></td></tr>
</table>
<asp:ValidationSummary ID="errsummary" runat="server" ValidationGroup="Meter" />
</asp:Panel>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
  <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
  <asp:ButtonColumn CommandName="Delete" Text="Delete" />
  <asp:TemplateColumn HeaderText="Meter No"><ItemTemplate> <asp:Label ID="lblMeterNo" runat="server" Text='<%# Eval("MeterNo") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Previous Reading"><ItemTemplate> <asp:Label ID="lblPrevious" runat="server" Text='<%# Eval("PreviousReading") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Current Reading"><ItemTemplate> <asp:Label ID="lblCurrent" runat="server" Text='<%# Eval("CurrentReading") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Amount"><ItemTemplate> <asp:Label ID="lblAmount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table>
<tr><td><asp:Label ID="lblTotal" runat="server" Text="Gross Amount" /></td><td><asp:TextBox ID="txtgrossamt" runat="server" /></td></tr>
</table>
</asp:Panel>
<uc1:ContingencyVoucher ID="ContingencyVoucher1" runat="server" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
