<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.BudDet" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Budget Detailed Heads</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Budget Detailed Heads</h3>
<table>
<tr><td><asp:Label ID="lblDH_SDH" runat="server" Text="Code" /></td><td><asp:TextBox ID="txtDH_SDH" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblDesc1" runat="server" Text="Descriptions" /></td><td><asp:TextBox ID="txtDesc1" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtDesc2" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtDesc3" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="Button1" runat="server" Text="Search" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="DH_SDH" HeaderText="Code" />
<asp:BoundColumn DataField="Desc1" HeaderText="Description 1" />
<asp:BoundColumn DataField="Desc2" HeaderText="Description 2" />
<asp:BoundColumn DataField="Desc3" HeaderText="Description 3" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
