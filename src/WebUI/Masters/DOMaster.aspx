<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.DOMaster" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Drawing Officers</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Drawing Officers</h3>
<asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgDOMaster" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
<asp:BoundColumn DataField="DoCode" HeaderText="DO Code" ReadOnly="False" />
<asp:BoundColumn DataField="DoDesc" HeaderText="Description" />
<asp:BoundColumn DataField="DoAdd1" HeaderText="Address 1" />
<asp:BoundColumn DataField="DoAdd2" HeaderText="Address 2" />
<asp:BoundColumn DataField="DoAdd3" HeaderText="Address 3" />
<asp:BoundColumn DataField="DoGaz" HeaderText="Gazetted (G/N)" />
<asp:BoundColumn DataField="DoLocn" HeaderText="Location" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
