<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.ECSHistory" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EcsMenus" Src="~/UserControls/ECSMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Credit History</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc1:StripHeader ID="StripHeader1" runat="server" />
<uc1:EcsMenus ID="EcsMenus1" runat="server" />
<h3>ECS Credit History</h3>
<table>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtFromDate" Format="dd/MM/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtToDate" Format="dd/MM/yyyy" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Show" OnClick="btnSave_Click" /></td></tr>
</table>
<asp:GridView ID="GridView1" runat="server" AllowPaging="True" PageSize="20" OnPageIndexChanging="GridView1_PageIndexChanging" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
