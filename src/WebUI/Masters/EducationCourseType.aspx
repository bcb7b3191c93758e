<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.EducationCourseType" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Education Course Type</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Education Course Type</h3>
<table>
<tr><td><asp:Label ID="lblCourseType" runat="server" Text="Course Type" /></td><td><asp:TextBox ID="txtCourseType" runat="server" MaxLength="5" /></td></tr>
<tr><td><asp:Label ID="lblCourseDesc" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtCourseDesc" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" MaxLength="9" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="CourseType" HeaderText="Course Type" />
<asp:BoundColumn DataField="CourseDesc" HeaderText="Description" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
