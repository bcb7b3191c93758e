<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ECSDateAssign" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Date Assign</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="ECS Settlement Date" /></h3>
<table>
<tr><td><asp:Label ID="lblECSSal" runat="server" Text="Salary ECS Date (dd/MM/yyyy)" /></td><td><asp:TextBox ID="txtSalEcsDate" runat="server" MaxLength="10" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtSalEcsDate" Format="dd/MM/yyyy" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Batch No" /></td><td><asp:TextBox ID="txtbatch" runat="server" MaxLength="1" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
