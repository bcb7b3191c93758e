<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Water" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ContingencyVoucher" Src="~/UserControls/ContingencyVoucher.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Water Charges Bill</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Office" /></td><td><asp:DropDownList ID="cboOfficeCode" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboOfficeCode_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblMeterNo" runat="server" Text="Meter No" /></td><td><asp:DropDownList ID="cboMeterNo" runat="server" />
  <asp:RequiredFieldValidator ID="rfvcboMeterNo" runat="server" ControlToValidate="cboMeterNo" ErrorMessage="Select the meter" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblMonth" runat="server" Text="Bill Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" /> <asp:Label ID="lblYear" runat="server" /><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Previous reading" /></td><td><asp:TextBox ID="txtPreviousReading" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Current reading" /></td><td><asp:TextBox ID="txtCurrentReading" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Bill Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtBillDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvtxtBillDate" runat="server" ControlToValidate="txtBillDate" ErrorMessage="Enter the bill date" Text="*" />
  <asp:RegularExpressionValidator ID="revBillDate" runat="server" ControlToValidate="txtBillDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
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
