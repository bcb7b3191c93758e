<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.BudMini" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Budget Minor Heads</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Budget Minor Heads</h3>
<table>
<tr><td><asp:Label ID="lblMH_SM_MI" runat="server" Text="Code" /></td><td><asp:TextBox ID="txtMH_SM_MI" runat="server" MaxLength="9" /></td></tr>
<tr><td><asp:Label ID="lblDescr1" runat="server" Text="Descriptions" /></td><td><asp:TextBox ID="txtDescr1" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtDescr2" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtDescr3" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="MH_SM_MI" HeaderText="Code" />
<asp:BoundColumn DataField="Descr1" HeaderText="Description 1" />
<asp:BoundColumn DataField="Descr2" HeaderText="Description 2" />
<asp:BoundColumn DataField="Descr3" HeaderText="Description 3" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
