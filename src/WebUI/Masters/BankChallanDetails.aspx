<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.BankChallanDetails" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Challan Details</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Bank Challan Details</h3>
<table>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/MM/yyyy)" /></td><td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtFromDate" Format="dd/MM/yyyy" />
<asp:RequiredFieldValidator ID="revFromDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter the from date" Text="*" />
<asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/MM/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/MM/yyyy)" /></td><td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtToDate" Format="dd/MM/yyyy" />
<asp:RequiredFieldValidator ID="revDate" runat="server" ControlToValidate="txtToDate" ErrorMessage="Enter the to date" Text="*" />
<asp:RegularExpressionValidator ID="revToDate" runat="server" ControlToValidate="txtToDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/MM/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblBAnkName" runat="server" Text="Bank" /></td><td><asp:DropDownList ID="DropDownList1" runat="server" />
<asp:RequiredFieldValidator ID="revBank" runat="server" ControlToValidate="DropDownList1" InitialValue="-1" ErrorMessage="Select the bank" Text="*" /></td></tr>
</table>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="True" OnCheckedChanged="CheckBox1_CheckedChanged" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Date"><ItemTemplate><asp:Label ID="lblDAte" runat="server" Text='<%# Eval("date", "{0:yyyy-MM-dd}") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Bank"><ItemTemplate><asp:Label ID="lblTokenNo" runat="server" Text='<%# Eval("BankCode") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
