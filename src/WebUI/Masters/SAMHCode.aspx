<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.SAMHCode" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Sub Account - Major Head</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Sub Account - Major Head" /></h3>
<table>
<tr><td><asp:Label ID="lblSUBACCOUNT" runat="server" Text="Sub Account" /></td><td><asp:TextBox ID="txtSUBACCOUNT" runat="server" MaxLength="3" />
<asp:RequiredFieldValidator ID="rfvSUBACCOUNT" runat="server" ControlToValidate="txtSUBACCOUNT" ErrorMessage="Enter the sub account" /></td></tr>
<tr><td><asp:Label ID="lblMHCODE" runat="server" Text="MH Code" /></td><td><asp:TextBox ID="txtMHCODE" runat="server" MaxLength="11" />
<asp:RequiredFieldValidator ID="rfvMHCODE" runat="server" ControlToValidate="txtMHCODE" ErrorMessage="Enter the MH code" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Sub Account"><ItemTemplate><asp:Label ID="dgrdlblSubAccount" runat="server" Text='<%# Eval("SUBACCOUNT") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="MH Code"><ItemTemplate><asp:Label ID="dgrdlblMHCode" runat="server" Text='<%# Eval("MHCODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
