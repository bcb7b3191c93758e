<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Festival" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Festival Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Festival Master" /></h3>
<table>
<tr><td><asp:Label ID="lblfestivalcode" runat="server" Text="Festival Code" /></td><td><asp:TextBox ID="txtfestivalcode" runat="server" MaxLength="2" /></td></tr>
<tr><td><asp:Label ID="lblfestivalname" runat="server" Text="Festival Name" /></td><td><asp:TextBox ID="txtfestivalname" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblfestivaldate" runat="server" Text="Date (dd/MM/yyyy)" /></td><td><asp:TextBox ID="txtfestivaldate" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtfestivaldate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/MM/yyyy" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDel_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Code"><ItemTemplate><asp:Label ID="dglblfescode" runat="server" Text='<%# Eval("FestivalCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Festival"><ItemTemplate><asp:Label ID="dglblfesname" runat="server" Text='<%# Eval("FestivalName") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Date"><ItemTemplate><asp:Label ID="dglblfesdate" runat="server" Text='<%# Eval("FestDate") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
