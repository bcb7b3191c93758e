<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.Indmas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Ind Master</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Ind Master" /></h3>
<table>
<tr><td><asp:Label ID="lblcode" runat="server" Text="Ind Code" /></td>
  <td><asp:TextBox ID="txtindcode" runat="server" MaxLength="5" />
  <asp:RequiredFieldValidator ID="rfvcode" runat="server" ControlToValidate="txtindcode" ErrorMessage="Enter Ind Code" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblIndDesc" runat="server" Text="Description" /></td>
  <td><asp:TextBox ID="txtinddesc" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvdesc" runat="server" ControlToValidate="txtinddesc" ErrorMessage="Enter Description" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblchq1" runat="server" Text="Cheque 1" /></td><td><asp:TextBox ID="txtchq1" runat="server" MaxLength="100" /></td></tr>
<tr><td><asp:Label ID="lblchq2" runat="server" Text="Cheque 2" /></td><td><asp:TextBox ID="txtchq2" runat="server" MaxLength="100" /></td></tr>
</table>
<asp:Button ID="btnsubmit" runat="server" Text="Save" OnClick="btnsubmit_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btndel" runat="server" Text="Delete" CausesValidation="False" OnClick="btndel_Click" />
<asp:Button ID="btnclear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnclear_Click" />
<br /><asp:Label ID="lblins" runat="server" ForeColor="Green" /><asp:Label ID="lblerr" runat="server" ForeColor="Red" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" OnItemCommand="dgItems_ItemCommand" OnPageIndexChanged="dgItems_PageIndexChanged">
<Columns>
<asp:TemplateColumn HeaderText="Ind Code"><ItemTemplate><asp:Label ID="dgrdlblCode" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Indcode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Indname" HeaderText="Description" />
<asp:BoundColumn DataField="cheque1" HeaderText="Cheque 1" />
<asp:BoundColumn DataField="cheque2" HeaderText="Cheque 2" />
<asp:ButtonColumn CommandName="Edit" Text="Edit" ButtonType="LinkButton" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
