<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.VendorMaster" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Vendor Master</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Vendor Master</h3>
<table>
<tr><td><asp:Label ID="lblcode" runat="server" Text="Code" /></td><td><asp:TextBox ID="txtcode" runat="server" MaxLength="8" /></td></tr>
<tr><td><asp:Label ID="lblname" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtname" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lbladdress1" runat="server" Text="Address 1" /></td><td><asp:TextBox ID="txtaddress1" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lbladdress2" runat="server" Text="Address 2" /></td><td><asp:TextBox ID="txtaddress2" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lbladdress3" runat="server" Text="Address 3" /></td><td><asp:TextBox ID="txtaddress3" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblcity" runat="server" Text="City" /></td><td><asp:TextBox ID="txtcity" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblpincode" runat="server" Text="PIN Code" /></td><td><asp:TextBox ID="txtpincode" runat="server" MaxLength="6" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" />
<asp:Button ID="btnSearch" runat="server" Text="Search" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="code" HeaderText="Code" />
<asp:BoundColumn DataField="name" HeaderText="Name" />
<asp:BoundColumn DataField="address1" HeaderText="Address 1" />
<asp:BoundColumn DataField="address2" HeaderText="Address 2" />
<asp:BoundColumn DataField="address3" HeaderText="Address 3" />
<asp:BoundColumn DataField="city" HeaderText="City" />
<asp:BoundColumn DataField="pincode" HeaderText="PIN" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
