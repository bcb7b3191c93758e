<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.LTCDetails" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>LTC Details</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>LTC Details</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table><tr><td><asp:Label ID="lblEmpId" runat="server" Text="EmpID No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblltcno" runat="server" Text="LTC No" /></td><td><asp:TextBox ID="txtLTCNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblBlockyear" runat="server" Text="Block Year" /></td><td><asp:TextBox ID="txtBlockyear" runat="server" MaxLength="15" /></td></tr>
<tr><td><asp:Label ID="lblOrderNodate" runat="server" Text="Order No" /></td><td><asp:TextBox ID="txtOrderNo" runat="server" MaxLength="30" /></td>
  <td><asp:Label ID="lblOrderDate" runat="server" Text="Order Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtOrderDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblNature" runat="server" Text="Nature" /></td><td><asp:RadioButtonList ID="radNature" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">Home Town</asp:ListItem><asp:ListItem Value="A">Anywhere in India</asp:ListItem></asp:RadioButtonList></td>
  <td><asp:Label ID="lblPlace" runat="server" Text="Place" /></td><td><asp:TextBox ID="txtPlace" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblToDate" runat="server" Text="To (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblLtcAvailed" runat="server" Text="LTC Availed" /></td><td><asp:RadioButtonList ID="radLtcAvailed" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="SF" Selected="True">Self and Family</asp:ListItem><asp:ListItem Value="SA">Self Alone</asp:ListItem><asp:ListItem Value="FA">Family Alone</asp:ListItem></asp:RadioButtonList></td>
  <td><asp:Label ID="lblDescription" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDescription" runat="server" MaxLength="100" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="Add New" OnClick="btnAdd_Click" /> <asp:Button ID="btnCance" runat="server" Text="Clear" CausesValidation="False" OnClick="btnCance_Click" />
<asp:DataGrid ID="dgrdLTC" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="LTC No"><ItemTemplate><asp:Label ID="lbldLtcno" runat="server" Text='<%# Eval("Ltcno") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Block Year"><ItemTemplate><asp:Label ID="lbldBlockYear" runat="server" Text='<%# Eval("BlockYear") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order No"><ItemTemplate><asp:Label ID="lbldOrderno" runat="server" Text='<%# Eval("Orderno") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order Date"><ItemTemplate><asp:Label ID="lbldOrderDate" runat="server" Text='<%# Eval("OrderDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Place"><ItemTemplate><asp:Label ID="lbldPlace" runat="server" Text='<%# Eval("Place") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Nature"><ItemTemplate><asp:Label ID="lbldNature" runat="server" Text='<%# Eval("Nature") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="From"><ItemTemplate><asp:Label ID="lbldFromDate" runat="server" Text='<%# Eval("FromDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To"><ItemTemplate><asp:Label ID="lbldToDate" runat="server" Text='<%# Eval("ToDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Availed"><ItemTemplate><asp:Label ID="lbldLtcAvailed" runat="server" Text='<%# Eval("LtcAvailed") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="lbldDescription" runat="server" Text='<%# Eval("Description") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
