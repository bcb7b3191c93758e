<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.WagesBill" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Wages Bill</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblMonth" runat="server" Text="Bill Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" />
  <asp:Label ID="lblYear" runat="server" /><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblGross" runat="server" Text="Gross" /></td><td><asp:TextBox ID="txtGross" runat="server" onkeypress="return numeralsOnly(event)" />
  <asp:RequiredFieldValidator ID="rfvdGross" runat="server" ControlToValidate="txtGross" ErrorMessage="Enter Gross" />
  <asp:RangeValidator ID="rngGross" runat="server" ControlToValidate="txtGross" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="Enter a valid amount" /></td></tr>
<tr><td><asp:Label ID="lnldeductions" runat="server" Text="Deductions" /></td><td><asp:TextBox ID="txtDeductions" runat="server" onkeypress="return numeralsOnly(event)" /></td></tr>
</table>
</asp:Panel>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
