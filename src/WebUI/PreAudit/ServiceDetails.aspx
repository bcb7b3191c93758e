<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.ServiceDetails" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PersonalDetails" Src="~/UserControls/UCPersonalDetails.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Service Details</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Servicedetails" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Service Details</h3>
<uc1:volume ID="Volume1" runat="server" />
<uc1:PersonalDetails ID="PersonalDetails1" runat="server" />
<table><tr><td><asp:Label ID="lblEmpIdNo" runat="server" Text="EmpID No" /></td><td><asp:TextBox ID="txtEmpIdNo" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtEMPSuffix" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblPostNo" runat="server" Text="Post No" /></td><td><asp:TextBox ID="txtPostNo" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="lblPostName" runat="server" Text="Post Name" /></td><td><asp:TextBox ID="txtPostName" runat="server" MaxLength="30" /></td></tr>
<tr><td><asp:Label ID="lblOrderNo" runat="server" Text="Order No" /></td><td><asp:TextBox ID="txtOrderNo" runat="server" MaxLength="30" /></td>
  <td><asp:Label ID="lblOrderDate" runat="server" Text="Order Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtOrderDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" /> <asp:DropDownList ID="ddlFromSession" runat="server"><asp:ListItem>FN</asp:ListItem><asp:ListItem>AN</asp:ListItem></asp:DropDownList></td>
  <td><asp:Label ID="lblTodate" runat="server" Text="To (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtTodate" runat="server" MaxLength="10" /> <asp:DropDownList ID="ddlToSession" runat="server"><asp:ListItem>FN</asp:ListItem><asp:ListItem>AN</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblBasicPay" runat="server" Text="Basic Pay" /></td><td><asp:TextBox ID="txtBasicPay" runat="server" MaxLength="15" /></td>
  <td><asp:Label ID="lblPlace" runat="server" Text="Place" /></td><td><asp:TextBox ID="txtPlace" runat="server" MaxLength="30" /></td></tr>
<tr><td><asp:Label ID="lblSubstance" runat="server" Text="Substantive / Officiating" /></td><td><asp:TextBox ID="txtSubstance" runat="server" MaxLength="30" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Add New" OnClick="btnSave_Click" /> <asp:Button ID="btnCance" runat="server" Text="Clear" CausesValidation="False" OnClick="btnCance_Click" />
<asp:DataGrid ID="dgrdService" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False" Text="Edit" /></ItemTemplate><FooterTemplate>No Records</FooterTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Post No"><ItemTemplate><asp:Label ID="lbldPostNo" runat="server" Text='<%# Eval("PostNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Post"><ItemTemplate><asp:Label ID="lbldPostName" runat="server" Text='<%# Eval("PostName") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="From"><ItemTemplate><asp:Label ID="lbldFromDate" runat="server" Text='<%# Eval("FromDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Session"><ItemTemplate><asp:Label ID="lbldFromSession" runat="server" Text='<%# Eval("FromSession") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To"><ItemTemplate><asp:Label ID="lbldToDate" runat="server" Text='<%# Eval("ToDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Session"><ItemTemplate><asp:Label ID="lbldToSession" runat="server" Text='<%# Eval("ToSession") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Place"><ItemTemplate><asp:Label ID="lbldPlace" runat="server" Text='<%# Eval("Place") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order No"><ItemTemplate><asp:Label ID="lbldOrderNo" runat="server" Text='<%# Eval("OrderNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order Date"><ItemTemplate><asp:Label ID="lbldOrderDate" runat="server" Text='<%# Eval("OrderDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Substance"><ItemTemplate><asp:Label ID="lbldSubstance" runat="server" Text='<%# Eval("Substance") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Basic Pay"><ItemTemplate><asp:Label ID="lbldBasicPay" runat="server" Text='<%# Eval("BasicPay") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
