<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.FillOpeningBalance" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DDO Opening Balance</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>DDO Opening Balance</h3>
<table>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:DropDownList ID="DrpDPCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:DropDownList ID="DrpDOCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="Month" /></td><td><asp:DropDownList ID="DrpMonth" runat="server"><asp:ListItem Value="0">January</asp:ListItem><asp:ListItem Value="1">February</asp:ListItem><asp:ListItem Value="2">March</asp:ListItem><asp:ListItem Value="3">April</asp:ListItem><asp:ListItem Value="4">May</asp:ListItem><asp:ListItem Value="5">June</asp:ListItem><asp:ListItem Value="6">July</asp:ListItem><asp:ListItem Value="7">August</asp:ListItem><asp:ListItem Value="8">September</asp:ListItem><asp:ListItem Value="9">October</asp:ListItem><asp:ListItem Value="10">November</asp:ListItem><asp:ListItem Value="11">December</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="Year" /></td><td><asp:DropDownList ID="YearCombo1" runat="server"><asp:ListItem>2020</asp:ListItem><asp:ListItem>2021</asp:ListItem><asp:ListItem>2022</asp:ListItem><asp:ListItem>2023</asp:ListItem><asp:ListItem>2024</asp:ListItem><asp:ListItem>2025</asp:ListItem><asp:ListItem>2026</asp:ListItem><asp:ListItem>2027</asp:ListItem><asp:ListItem>2028</asp:ListItem><asp:ListItem>2029</asp:ListItem><asp:ListItem>2030</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblOpenBal" runat="server" Text="Opening Balance" /></td><td><asp:TextBox ID="TextBox1" runat="server" MaxLength="15" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click1" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" Visible="False" />
<asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnView_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15">
<Columns>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dglblDOCode" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "DOCode") %>' /> <asp:Label ID="dglblMonth" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Month") %>' /> <asp:Label ID="dglblYear" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Year") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="dglbldpcode14" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "dpcode14") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Opening Balance"><ItemTemplate><asp:Label ID="dglblOpenBalance" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "OpenBalance") %>' /> <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
