<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.Users" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Users</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Users" /></h3>
<table>
<tr><td><asp:Label ID="lblUserID" runat="server" Text="User ID" /></td>
  <td><asp:TextBox ID="txtUserID" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvUserId" runat="server" ControlToValidate="txtUserID" ErrorMessage="Enter User ID" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblUserName" runat="server" Text="User Name" /></td><td><asp:TextBox ID="txtUserName" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblPassword" runat="server" Text="Password" /></td>
  <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="rfvPwd" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter Password" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSecondPwd" runat="server" Text="Secondary Password" /></td>
  <td><asp:TextBox ID="txtSecondaryPwd" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="rfvSecdPwd" runat="server" ControlToValidate="txtSecondaryPwd" ErrorMessage="Enter Secondary Password" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblUserType" runat="server" Text="User Type" /></td>
  <td><asp:DropDownList ID="cboUserType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboUserType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblUserStatus" runat="server" Text="Status" /></td><td><asp:DropDownList ID="cboUserStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTocode" runat="server" Text="Office" /></td><td><asp:TextBox ID="txtTOCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBAS" runat="server" Text="Bill Audit Section" Visible="False" /></td><td><asp:DropDownList ID="DrpBAS" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblUnit" runat="server" Text="Unit" Visible="False" /></td><td><asp:DropDownList ID="DrpUnit" runat="server" Visible="False" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDel_Click" />
<asp:Button ID="btnCacel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCacel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15">
<Columns>
<asp:TemplateColumn HeaderText="User Id"><ItemTemplate><asp:Label ID="dlblUserid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "userid") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="User Name"><ItemTemplate><asp:Label ID="dlblUName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "user name") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="User Type"><ItemTemplate><asp:Label ID="dlblUType" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UserTypeDesc") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Status"><ItemTemplate><asp:Label ID="dlblUStatus" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "StatusDesc") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" ButtonType="LinkButton" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
