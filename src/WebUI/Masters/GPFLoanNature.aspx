<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.GPFLoanNature" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>GPF Loan Nature</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="frmMasterGPFLoanNature" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="GPF Loan Nature" /></h3>
<table>
<tr><td><asp:Label ID="lblNatureCode" runat="server" Text="Nature Code" /></td><td><asp:TextBox ID="txtNatureCode" runat="server" MaxLength="1" />
<asp:RequiredFieldValidator ID="reqDPcode" runat="server" ControlToValidate="txtNatureCode" ErrorMessage="Enter the nature code" /></td></tr>
<tr><td><asp:Label ID="lblNatureDesc" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtNatureDesc" runat="server" MaxLength="25" />
<asp:RequiredFieldValidator ID="reqDescription" runat="server" ControlToValidate="txtNatureDesc" ErrorMessage="Enter the description" /></td></tr>
<tr><td><asp:Label ID="lblAdmPercent" runat="server" Text="Admissible %" /></td><td><asp:TextBox ID="txtAdmPervent" runat="server" MaxLength="3" />
<asp:RequiredFieldValidator ID="rfvAdmPercent" runat="server" ControlToValidate="txtAdmPervent" ErrorMessage="Enter the admissible percent" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgrdGPFLoanNature" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Code"><ItemTemplate><asp:Label ID="dgrdlblNatureCode" runat="server" Text='<%# Eval("NatureCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="dgrdlblNatureDesc" runat="server" Text='<%# Eval("NatureDesc") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Admissible %"><ItemTemplate><asp:Label ID="dgrdlblAdmPercent" runat="server" Text='<%# Eval("AdmPercent") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton>
<asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False">Edit</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
