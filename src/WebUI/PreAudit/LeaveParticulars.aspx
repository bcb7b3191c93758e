<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.LeaveParticulars" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Leave Particulars</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Leave Particulars</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table>
<tr><td><asp:Label ID="lblEmpIdNo" runat="server" Text="EmpID No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblOrderNo" runat="server" Text="Order No" /></td><td><asp:TextBox ID="txtOrderNo" runat="server" /></td>
  <td><asp:Label ID="lblOrderDate" runat="server" Text="Order Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtOrderDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblKindofLeave" runat="server" Text="Kind of Leave" /></td><td><asp:DropDownList ID="drpKindOfLeave" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpKindOfLeave_SelectedIndexChanged">
  <asp:ListItem Value="0">Earned Leave</asp:ListItem><asp:ListItem Value="1">Unearned Private</asp:ListItem><asp:ListItem Value="2">Unearned Medical</asp:ListItem>
  <asp:ListItem Value="3">Half Pay</asp:ListItem><asp:ListItem Value="4">Full Pay</asp:ListItem><asp:ListItem Value="5">Extraordinary</asp:ListItem>
  <asp:ListItem Value="6">Prefix</asp:ListItem><asp:ListItem Value="7">Suffix</asp:ListItem></asp:DropDownList></td>
  <td><asp:Label ID="lblDaysAdmissible" runat="server" Text="Days Admissible" /></td><td><asp:TextBox ID="txtDaysAdmissible" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="Granted From (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblToDate" runat="server" Text="Granted To (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblPost" runat="server" Text="Post" /></td><td><asp:TextBox ID="txtPost" runat="server" MaxLength="20" /></td>
  <td><asp:Label ID="lblStation" runat="server" Text="Station" /></td><td><asp:TextBox ID="txtStation" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblGazettedPage" runat="server" Text="Gazette Page" /></td><td><asp:TextBox ID="txtGazettePage" runat="server" MaxLength="50" /></td>
  <td><asp:Label ID="lblRemarks" runat="server" Text="Remarks" /></td><td><asp:TextBox ID="txtRemarks" runat="server" MaxLength="100" /></td></tr>
</table>
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:DataGrid ID="dgrdLeave" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order No"><ItemTemplate><asp:Label ID="lbldOrderNo" runat="server" Text='<%# Eval("OrderNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order Date"><ItemTemplate><asp:Label ID="lbldOrderDate" runat="server" Text='<%# Eval("OrderDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Kind"><ItemTemplate><asp:Label ID="lbldKindOfLeave" runat="server" Text='<%# Eval("KindOfLeave") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="From"><ItemTemplate><asp:Label ID="lbldGrantedFrom" runat="server" Text='<%# Eval("GrantedFrom") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To"><ItemTemplate><asp:Label ID="lbldGrantedTo" runat="server" Text='<%# Eval("GrantedTo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Days"><ItemTemplate><asp:Label ID="lbldAdmissibleDays" runat="server" Text='<%# Eval("AdmissibleDays") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Post"><ItemTemplate><asp:Label ID="lbldPost" runat="server" Text='<%# Eval("Post") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Station"><ItemTemplate><asp:Label ID="lbldStation" runat="server" Text='<%# Eval("Station") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Gazette Page"><ItemTemplate><asp:Label ID="lbldGazettePage" runat="server" Text='<%# Eval("GazettePage") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Remarks"><ItemTemplate><asp:Label ID="lbldRemarks" runat="server" Text='<%# Eval("Remarks") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
