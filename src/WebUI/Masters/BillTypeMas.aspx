<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.BillTypeMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Type Master</title></head>
<body>
<form id="frmBillType" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Bill Type Master</h3>
<table>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillDesc" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtBillDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFormNo" runat="server" Text="Form No" /></td><td><asp:TextBox ID="txtFormNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBudget" runat="server" Text="Budget (Y/N)" /></td><td><asp:TextBox ID="txtBudget" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFormCategory" runat="server" Text="Form Category" /></td><td><asp:TextBox ID="txtFormCategory" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFormUrl" runat="server" Text="Form URL" /></td><td><asp:TextBox ID="txtFormUrl" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblInputUrl" runat="server" Text="Input URL" /></td><td><asp:TextBox ID="txtInputUrl" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillNature" runat="server" Text="Bill Nature" /></td><td><asp:TextBox ID="txtBillNature" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNATR" runat="server" Text="NATR" /></td><td><asp:TextBox ID="txtNATR" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="BillType" HeaderText="Bill Type" />
<asp:BoundColumn DataField="BillDesc" HeaderText="Description" />
<asp:BoundColumn DataField="FormNo" HeaderText="Form No" />
<asp:BoundColumn DataField="Budget" HeaderText="Budget" />
<asp:BoundColumn DataField="FormCategory" HeaderText="Form Category" />
<asp:BoundColumn DataField="FormUrl" HeaderText="Form URL" />
<asp:BoundColumn DataField="InputUrl" HeaderText="Input URL" />
<asp:BoundColumn DataField="BillNature" HeaderText="Bill Nature" />
<asp:BoundColumn DataField="NATR" HeaderText="NATR" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
