<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Branch" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Branch Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="frmBranch" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bank Branch Master" /></h3>
<table>
<tr><td><asp:Label ID="lblRBI_CODE" runat="server" Text="Branch RBI Code" /></td><td><asp:TextBox ID="txtRBI_CODE" runat="server" MaxLength="9" />
<asp:RequiredFieldValidator ID="rfvRBI_CODE" runat="server" ControlToValidate="txtRBI_CODE" ErrorMessage="Enter RBI Code" /></td></tr>
<tr><td><asp:Label ID="lblBR_NAME" runat="server" Text="Branch Name" /></td><td><asp:TextBox ID="txtBR_NAME" runat="server" MaxLength="30" />
<asp:RequiredFieldValidator ID="rfvBR_NAME" runat="server" ControlToValidate="txtBR_NAME" ErrorMessage="Enter Branch Name" /></td></tr>
<tr><td><asp:Label ID="lblBR_CITY" runat="server" Text="City" /></td><td><asp:TextBox ID="txtBR_CITY" runat="server" MaxLength="30" /></td></tr>
<tr><td><asp:Label ID="lblTOCODE" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCODE" runat="server" Enabled="False" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:Button ID="Button1" runat="server" Text="Delete" CausesValidation="False" OnClick="Button1_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="RBI Code"><ItemTemplate><asp:Label ID="dglblrbicode" runat="server" Text='<%# Eval("RBI_CODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Branch Name"><ItemTemplate><asp:Label ID="dgllblbrname" runat="server" Text='<%# Eval("BR_NAME") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="City"><ItemTemplate><asp:Label ID="dgllblbrcity" runat="server" Text='<%# Eval("BR_CITY") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
