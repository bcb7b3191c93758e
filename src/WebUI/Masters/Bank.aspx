<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Bank" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="frmBank" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bank Master" /></h3>
<table>
<tr><td><asp:Label ID="lblRBICODE" runat="server" Text="RBI Code" /></td><td><asp:TextBox ID="txtRBICODE" runat="server" MaxLength="9" />
<asp:RequiredFieldValidator ID="reqRBICODE" runat="server" ControlToValidate="txtRBICODE" ErrorMessage="Enter RBI Code" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtRBICODE" Type="Double" MinimumValue="0" MaximumValue="999999999" ErrorMessage="RBI Code must be a number" /></td></tr>
<tr><td><asp:Label ID="lblBAN_NAME" runat="server" Text="Bank Name" /></td><td><asp:TextBox ID="txtBAN_NAME" runat="server" MaxLength="55" />
<asp:RequiredFieldValidator ID="rfvBAN_NAME" runat="server" ControlToValidate="txtBAN_NAME" ErrorMessage="Enter Bank Name" /></td></tr>
<tr><td><asp:Label ID="lblSER_CH" runat="server" Text="Service Charge" /></td><td><asp:TextBox ID="txtSER_CH" runat="server" MaxLength="1" /></td></tr>
<tr><td><asp:Label ID="lblTOCode" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCode" runat="server" Enabled="False" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:Button ID="Button1" runat="server" Text="Delete" CausesValidation="False" OnClick="Button1_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="RBI Code"><ItemTemplate><asp:Label ID="dglblrbicode" runat="server" Text='<%# Eval("RBICODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Bank Name"><ItemTemplate><asp:Label ID="dglblbname" runat="server" Text='<%# Eval("BAN_NAME") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Service Charge"><ItemTemplate><asp:Label ID="dgServicechrg" runat="server" Text='<%# Eval("SER_CH") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
