<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.BillStatusMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Status Master</title></head>
<body>
<form id="frmBillStatus" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Bill Status Master</h3>
<table>
<tr><td><asp:Label ID="lblBillStatus" runat="server" Text="Bill Status" /></td><td><asp:TextBox ID="txtBillStatus" runat="server" MaxLength="3" /></td></tr>
<tr><td><asp:Label ID="lblBillStatusDesc" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtBillStatusDesc" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="BillStatus" HeaderText="Bill Status" />
<asp:BoundColumn DataField="BillStatusDesc" HeaderText="Description" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
