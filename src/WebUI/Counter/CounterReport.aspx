<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Counter.CounterReport" %>
<%@ Register TagPrefix="uc1" TagName="CounterMenus" Src="~/UserControls/CounterMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Counter Reports</title></head>
<body>
<form id="form1" runat="server">
<uc1:CounterMenus ID="CounterMenus1" runat="server" />
<h3>Counter Reports</h3>
<ul>
  <li><asp:LinkButton ID="lnkGeneral" runat="server" CausesValidation="False" OnClick="lnkGeneral_Click">General TNTC 70A Register</asp:LinkButton></li>
  <li><asp:LinkButton ID="lnkTNTC" runat="server" CausesValidation="False" OnClick="lnkTNTC_Click">TNTC 70A Register</asp:LinkButton></li>
</ul>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
