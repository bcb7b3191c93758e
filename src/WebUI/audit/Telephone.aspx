<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Telephone" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YesNo" Src="~/UserControls/YesNo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ContingencyVoucher" Src="~/UserControls/ContingencyVoucher.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Telephone Bill</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="Label4" runat="server" Text="Office" /></td><td><asp:DropDownList ID="cboOfficeCode" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboOfficeCode_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="reqOfficecode" runat="server" ControlToValidate="cboOfficeCode" InitialValue="-- Select Office --" ErrorMessage="Select the office" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Duplicate bill" /></td><td><uc1:YesNo ID="YesNo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Maximum calls" /></td><td><asp:TextBox ID="txtMaximumCalls" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Maximum amount" /></td><td><asp:TextBox ID="txtMaximumAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblMonth" runat="server" Text="Bill Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" /> <asp:Label ID="lblYear" runat="server" /><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Previous reading" /></td><td><asp:TextBox ID="txtPreviousReading" runat="server" />
  <asp:RequiredFieldValidator ID="rfvPreviousReading" runat="server" ControlToValidate="txtPreviousReading" ErrorMessage="Enter the previous reading" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Current reading" /></td><td><asp:TextBox ID="txtCurrentReading" runat="server" AutoPostBack="True" CausesValidation="False" OnTextChanged="txtCurrentReading_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvCurrentReading" runat="server" ControlToValidate="txtCurrentReading" ErrorMessage="Enter the current reading" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Bill Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtBillDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvBillDate" runat="server" ControlToValidate="txtBillDate" ErrorMessage="Enter the bill date" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAmountExceeded" runat="server" Text="Amount exceeded" /></td><td><asp:TextBox ID="txtAmountExceeded" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblcboChallan" runat="server" Text="Excess remitted by challan" /></td><td><asp:DropDownList ID="cboChallan" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboChallan_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Challan No" /></td><td><asp:TextBox ID="txtChallanNo" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="Challan Date" /></td><td><asp:TextBox ID="txtChallanDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblChallanAmount" runat="server" Text="Challan Amount" /></td><td><asp:TextBox ID="txtChallanAmount" runat="server" /></td></tr>
</table>
<uc1:ContingencyVoucher ID="ContingencyVoucher1" runat="server" />
</asp:Panel>
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="BtnSave_Click" />
<asp:Button ID="btnView" runat="server" Text="Telephone Register" CausesValidation="False" OnClick="btnView_Click1" />
<iframe id="I1" runat="server" width="100%" height="400"></iframe>
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
