<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.ManageUsers" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Logged-in Users</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Logged-in Users</h3>
<asp:Label ID="lblUserId" runat="server" Text="User ID" /> <asp:TextBox ID="txtuser" runat="server" MaxLength="10" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" />
<asp:Button ID="btnClr" runat="server" Text="Clear" OnClick="btnClr_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15">
<Columns>
<asp:TemplateColumn HeaderText="User Id"><ItemTemplate><asp:Label ID="dglblUserId" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UserId") %>' /><asp:Label ID="dglblSessionId" runat="server" Visible="False" Text='<%# DataBinder.Eval(Container.DataItem, "SessionId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="MachineIP" HeaderText="Machine IP" />
<asp:BoundColumn DataField="LoginTime" HeaderText="Login Time" />
<asp:ButtonColumn CommandName="Delete" Text="Select" ButtonType="LinkButton" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
