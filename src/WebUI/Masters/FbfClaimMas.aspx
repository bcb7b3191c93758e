<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.FbfClaimMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>FBF Claim Master</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>FBF Claim Master</h3>
<table>
<tr><td><asp:Label ID="lblTypeofClaim" runat="server" Text="Type of Claim" /></td><td><asp:TextBox ID="txtTypeofClaim" runat="server" MaxLength="1" /></td></tr>
<tr><td><asp:Label ID="lblCdesc" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtCdesc" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblClaimAmount" runat="server" Text="Claim Amount" /></td><td><asp:TextBox ID="txtClaimAmount" runat="server" MaxLength="9" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="TypeofClaim" HeaderText="Type of Claim" />
<asp:BoundColumn DataField="Cdesc" HeaderText="Description" />
<asp:BoundColumn DataField="ClaimAmount" HeaderText="Claim Amount" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
