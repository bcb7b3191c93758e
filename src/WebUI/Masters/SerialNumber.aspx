<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.SerialNumber" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Serial Number</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="DDO Serial Numbers" /></h3>
<table>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDoCode" runat="server" MaxLength="5" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Prefix" /></td><td><asp:TextBox ID="txtPrefix" runat="server" MaxLength="3" /></td></tr>
<tr><td><asp:Label ID="lblFromNumber" runat="server" Text="From Number" /></td><td><asp:TextBox ID="txtFromNumber" runat="server" />
<asp:RequiredFieldValidator ID="reqFromNumber" runat="server" ControlToValidate="txtFromNumber" ErrorMessage="Enter the from number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblToNumber" runat="server" Text="To Number" /></td><td><asp:TextBox ID="txtToNumber" runat="server" />
<asp:RequiredFieldValidator ID="reqToNumber" runat="server" ControlToValidate="txtToNumber" ErrorMessage="Enter the to number" Text="*" />
<asp:CompareValidator ID="compFromToNumber" runat="server" ControlToValidate="txtToNumber" ControlToCompare="txtFromNumber" Operator="GreaterThanEqual" Type="Double" ErrorMessage="To number should not be less than from number" Text="*" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" OnClick="btnDel_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:ValidationSummary ID="errSummary" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dglbldocode" runat="server" Text='<%# Eval("DoCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Prefix"><ItemTemplate><asp:Label ID="dglblprefix" runat="server" Text='<%# Eval("Prefix") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="From"><ItemTemplate><asp:Label ID="dgllblfromno" runat="server" Text='<%# Eval("FromNumber") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="To"><ItemTemplate><asp:Label ID="dglbltono" runat="server" Text='<%# Eval("ToNumber") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
