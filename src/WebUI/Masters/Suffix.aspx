<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Suffix" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Suffix Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Suffix Master" /></h3>
<table>
<tr><td><asp:Label ID="lblSANO" runat="server" Text="SA No" /></td><td><asp:TextBox ID="txtSANO" runat="server" MaxLength="3" /></td></tr>
<tr><td><asp:Label ID="lblSUFFIX" runat="server" Text="Suffix" /></td><td><asp:TextBox ID="txtSUFFIX" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblDPCODE" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCODE" runat="server" MaxLength="15" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="SA No"><ItemTemplate><asp:Label ID="dgrdlblSANo" runat="server" Text='<%# Eval("SANO") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Suffix"><ItemTemplate><asp:Label ID="dgrdlblSuffix" runat="server" Text='<%# Eval("SUFFIX") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="dgrdlblDPCode" runat="server" Text='<%# Eval("DPCODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
