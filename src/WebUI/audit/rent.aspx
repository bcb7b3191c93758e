<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Rent" %>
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
<head><title>Rent Bill</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblOfficeCode" runat="server" Text="Office" /></td><td><asp:DropDownList ID="cboOfficeCode" runat="server" />
  <asp:RequiredFieldValidator ID="reqOfficecode" runat="server" ControlToValidate="cboOfficeCode" ErrorMessage="Select the office" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="From" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" /> <uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="To" /></td><td><uc1:MonthCombo ID="MonthCombo2" runat="server" /> <uc1:YearCombo ID="YearCombo2" runat="server" /></td></tr>
<tr><td>Extra days</td><td><asp:TextBox ID="txtdays" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Income Tax" /></td><td><asp:TextBox ID="txtIncomeTax" runat="server" Text="0" />
  <asp:RangeValidator ID="rnvIncomeTax" runat="server" ControlToValidate="txtIncomeTax" Type="Integer" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Income tax must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblgrossrent" runat="server" Text="Gross rent" /></td><td><asp:TextBox ID="txtgrossrent" runat="server" ReadOnly="True" /></td></tr>
</table>
<uc1:ContingencyVoucher ID="ContingencyVoucher1" runat="server" />
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
