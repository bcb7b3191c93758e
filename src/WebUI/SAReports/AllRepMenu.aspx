<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SAReports.AllRepMenu" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Generate Reports</title></head>
<body>
<form id="frmAcct" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Generate Reports for Sub Account <asp:Label ID="lblsano" runat="server" /></h3>
<asp:CheckBox ID="ChkAcct" runat="server" Text="Treasury Account" /><br />
<asp:CheckBox ID="ChkplanNPlan" runat="server" Text="Plan / Non Plan Abstract" /><br />
<asp:CheckBox ID="Chkrecon" runat="server" Text="Reconciliation" /><br />
<asp:CheckBox ID="ChkAleafP" runat="server" Text="A Leaf Plan" /><br />
<asp:CheckBox ID="ChkAleafNP" runat="server" Text="A Leaf Non Plan" /><br />
<asp:CheckBox ID="ChkBleafP" runat="server" Text="B Leaf Plan" /><br />
<asp:CheckBox ID="ChkBleafNP" runat="server" Text="B Leaf Non Plan" /><br />
<asp:CheckBox ID="ChkCleaf" runat="server" Text="C Leaf" /><br />
<asp:CheckBox ID="Chkclist" runat="server" Text="C List" /><br />
<asp:CheckBox ID="ChkDLeaf" runat="server" Text="D Leaf Plan" /><br />
<asp:CheckBox ID="ChkDLeafNP" runat="server" Text="D Leaf Non Plan" /><br />
<asp:CheckBox ID="ChkAlistG" runat="server" Text="A List Gazetted" /><br />
<asp:CheckBox ID="ChkAlistNG" runat="server" Text="A List Non Gazetted" /><br />
<asp:CheckBox ID="ChkBlistG" runat="server" Text="B List Gazetted" /><br />
<asp:CheckBox ID="ChkBlistNG" runat="server" Text="B List Non Gazetted" /><br />
<asp:CheckBox ID="Chk27D" runat="server" Text="B List 27D" /><br />
<asp:CheckBox ID="ChkDlist" runat="server" Text="D List" /><br />
<asp:CheckBox ID="ChkCR" runat="server" Text="Cash Recovery" /><br />
<asp:CheckBox ID="ChkMHAbst" runat="server" Text="MH Abstract" /><br />
<asp:CheckBox ID="ChkConAbs" runat="server" Text="Consolidated Abstract" /><br />
<asp:CheckBox ID="Chkrecpt1" runat="server" Text="Receipt Abstract I" /><br />
<asp:CheckBox ID="Chkrecpt2" runat="server" Text="Receipt Abstract II" /><br />
<asp:CheckBox ID="Chkcredit" runat="server" Text="Receipt Credit List" /><br />
<asp:CheckBox ID="Chkreceiptsch" runat="server" Text="Credit List" /><br />
<asp:CheckBox ID="ChkLoan" runat="server" Text="Loan List" /><br />
<asp:Button ID="btnSubmit" runat="server" Text="Generate" OnClick="btnSubmit_Click" />
<asp:Label ID="lblmessage" runat="server" ForeColor="Red" />
</form>
</body>
</html>
