<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.NGPaybill" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<!DOCTYPE html>
<html>
<head><title>NG Pay Bill Register</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="NGPayBill" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>NG Pay Bill Register</h3>
<uc1:volume ID="Volume1" runat="server" />
<asp:Label ID="lblFormTitle" runat="server" />
<table>
<tr><td><asp:Label ID="lblBasNo" runat="server" Text="BAS No" /></td><td><asp:DropDownList ID="drpBasNo" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem></asp:DropDownList></td>
  <td><asp:Label ID="lblUnitNo" runat="server" Text="Unit No" /></td><td><asp:DropDownList ID="drpUnitNo" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lbldesig" runat="server" Text="Designation" /></td><td><asp:DropDownList ID="cbodesig" runat="server" /></td>
  <td><asp:Label ID="lbldept" runat="server" Text="Department" /></td><td><asp:DropDownList ID="cbodept" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbldocode" runat="server" Text="DO Code" /></td><td><asp:DropDownList ID="cbodocode" runat="server" /></td>
  <td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txttokenno" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblmonth" runat="server" Text="Month" /></td><td><uc1:MonthCombo ID="MonthCombo1" runat="server" /></td>
  <td><asp:Label ID="lblyear" runat="server" Text="Year" /></td><td><uc1:YearCombo ID="YearCombo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblGross" runat="server" Text="Gross" /></td><td><asp:TextBox ID="txtgross" runat="server" /></td>
  <td><asp:Label ID="lblNet" runat="server" Text="Net" /></td><td><asp:TextBox ID="txtnet" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblslo" runat="server" Text="SLO" /></td><td><asp:TextBox ID="txtslo" runat="server" MaxLength="25" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Save" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldgtokenno" runat="server" Text='<%# Eval("dgtokenno") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Gross"><ItemTemplate><asp:Label ID="lbldggross" runat="server" Text='<%# Eval("dggross") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Net"><ItemTemplate><asp:Label ID="lbldgnet" runat="server" Text='<%# Eval("dgnet") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="SLO"><ItemTemplate><asp:Label ID="lbldgslo" runat="server" Text='<%# Eval("dgslo") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel2" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
