<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.DCRAFinalSettlement" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<!DOCTYPE html>
<html>
<head><title>DCRG Final Settlement</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>DCRG Final Settlement</h3>
<table>
<tr><td><asp:Label ID="lblTapalNo" runat="server" Text="Tapal No" /></td><td><asp:TextBox ID="txtTapalNo" runat="server" MaxLength="20" /></td>
  <td><asp:Label ID="lblTapalDate" runat="server" Text="Tapal Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtTapalDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblAGAuthNo" runat="server" Text="AG Authorisation No" /></td><td><asp:TextBox ID="txtAuthNo" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblAGAuthDate" runat="server" Text="AG Authorisation Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtAuthDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblNameDes" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtNameDesignation" runat="server" MaxLength="100" /></td>
  <td><asp:Label ID="lblDept" runat="server" Text="Department" /></td><td><ajax:ComboBox ID="Drpdept" runat="server" AutoPostBack="True" OnSelectedIndexChanged="Drpdept_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td><td><ajax:ComboBox ID="Drpdesignaion" runat="server" /></td>
  <td><asp:Label ID="lblPPONo" runat="server" Text="PPO No" /></td><td><asp:TextBox ID="txtPPONo" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDOR" runat="server" Text="Date of Retirement (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtDOR" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDDOCode" runat="server" Text="DDO" /></td><td><asp:DropDownList ID="drpDDO" runat="server" /></td>
  <td><asp:Label ID="lblTokenno" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" Enabled="False" /></td></tr>
</table>
<asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /> <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Button ID="btnclear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnclear_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" /> <asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDelete_Click" />
<asp:Button ID="btnView" runat="server" Text="View" CausesValidation="False" OnClick="btnView_Click" />
<iframe id="I1" runat="server"></iframe>
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="TokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Tapal No"><ItemTemplate><asp:Label ID="TapalNo" runat="server" Text='<%# Eval("TapalNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Tapal Date"><ItemTemplate><asp:Label ID="TapalDate" runat="server" Text='<%# Eval("TapalDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="AG Auth No"><ItemTemplate><asp:Label ID="AGAuthNo" runat="server" Text='<%# Eval("AGAuthNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="AG Auth Date"><ItemTemplate><asp:Label ID="AGAuthDate" runat="server" Text='<%# Eval("AGAuthDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Name"><ItemTemplate><asp:Label ID="Name" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Designation"><ItemTemplate><asp:Label ID="Designation" runat="server" Text='<%# Eval("Designation") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="PPO/GPF No"><ItemTemplate><asp:Label ID="PPOGPFNo" runat="server" Text='<%# Eval("PPOGPFNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Retirement"><ItemTemplate><asp:Label ID="DOR" runat="server" Text='<%# Eval("DOR") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="Amount" runat="server" Text='<%# Eval("Amount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="DDO"><ItemTemplate><asp:Label ID="DDOCode" runat="server" Text='<%# Eval("DDOCode") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
