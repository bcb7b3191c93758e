<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.Refdepp" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Deposit Payment Report Lines</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Deposit Payment Report Lines" /></h3>
<table>
<tr><td><asp:Label ID="lblDPCODE" runat="server" Text="DP Code" /></td><td><asp:DropDownList ID="drpDPCode" runat="server" /> <asp:DropDownList ID="drpDPCode1" runat="server" /> <asp:DropDownList ID="drpnum" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpnum_SelectedIndexChanged"><asp:ListItem Value="">-</asp:ListItem><asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtDPCODE" runat="server" MaxLength="15" /></td></tr>
<tr><td><asp:Label ID="lblSUBJECT" runat="server" Text="Subject" /></td><td><asp:TextBox ID="txtSUBJECT" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDESC" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDESC" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:Label ID="lblSearch" runat="server" Text="(Search by DP code and description)" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="dgrdlblDPCode" runat="server" Text='<%# Eval("DPCODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Subject"><ItemTemplate><asp:Label ID="dgrdlblSubject" runat="server" Text='<%# Eval("SUBJECT") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="dgrdlblDesc" runat="server" Text='<%# Eval("DESC") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
