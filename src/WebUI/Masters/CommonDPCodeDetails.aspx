<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.CommonDPCodeDetails" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Common DP Code Details</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="frmMasterCommonDPCode" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Common DP Code Details" /></h3>
<table>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" />
<asp:RequiredFieldValidator ID="reqDPcode" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter DP Code" /></td></tr>
<tr><td><asp:Label ID="lblDPDescription" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDPDescription" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="reqDescription" runat="server" ControlToValidate="txtDPDescription" ErrorMessage="Enter Description" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Nature" /></td><td><asp:DropDownList ID="drpBillTypeNature" runat="server" />
<asp:RequiredFieldValidator ID="reqBillTypeNature" runat="server" ControlToValidate="drpBillTypeNature" ErrorMessage="Select Bill Nature" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgrdCommonDPCode" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="dgrdlblDPCode" runat="server" Text='<%# Eval("DPCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="dgrdlblDescription" runat="server" Text='<%# Eval("Descr") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="BillNature" HeaderText="Bill Nature" />
<asp:TemplateColumn HeaderText="Code"><ItemTemplate><asp:Label ID="dgrdlblBillType" runat="server" Text='<%# Eval("BillType") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
