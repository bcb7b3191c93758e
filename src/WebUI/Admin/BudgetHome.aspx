<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.BudgetHome" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Budget</title></head>
<body>
<form id="frmBudget" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Budget</h3>
<table>
<tr><td><a href="BudgetBalance.aspx">Budget Balance</a></td></tr>
<tr><td><a href="../Masters/DoAllotmentMas.aspx">DO Budget Allotment</a></td></tr>
<tr><td><a href="../Masters/BudMini.aspx">Budget Minor Heads</a></td></tr>
<tr><td><a href="../Masters/BudSub.aspx">Budget Sub Heads</a></td></tr>
<tr><td><a href="../Masters/BudDet.aspx">Budget Detailed Heads</a></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
