<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SAReports.ReportMenulist" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Sub Account Reports</title></head>
<body>
<form id="frmSAReports" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Sub Account Reports</h3>
<table>
<tr><td><a href="AllRepMenu.aspx">Generate Reports (batch)</a></td></tr>
<tr><td><a href="clsacct.aspx">Treasury Account</a></td></tr>
<tr><td><a href="plannpl.aspx">Disbursements Abstract Plan / Non Plan</a></td></tr>
<tr><td><a href="ReconAcct.aspx">Memorandum of Reconciliation</a></td></tr>
<tr><td><a href="clsALeaf.aspx">Fly Leaf A Plan</a></td></tr>
<tr><td><a href="clsALeafnonplan.aspx">Fly Leaf A Non Plan</a></td></tr>
<tr><td><a href="BLeaf.aspx">Fly Leaf B Plan</a></td></tr>
<tr><td><a href="BLeafNonPlan.aspx">Fly Leaf B Non Plan</a></td></tr>
<tr><td><a href="Cleaf.aspx">Fly Leaf C</a></td></tr>
<tr><td><a href="Clist.aspx">C List</a></td></tr>
<tr><td><a href="DLeafplan.aspx">Fly Leaf D Plan</a></td></tr>
<tr><td><a href="DLeafNonplan.aspx">Fly Leaf D Non Plan</a></td></tr>
<tr><td><a href="clsAlistnewGazetted.aspx">A List Gazetted</a></td></tr>
<tr><td><a href="clsAlistnew.aspx">A List Non Gazetted</a></td></tr>
<tr><td><a href="BListG.aspx">B List Self Drawing Officers</a></td></tr>
<tr><td><a href="BListNG.aspx">B List Non Gazetted</a></td></tr>
<tr><td><a href="BListNG27D.aspx">B List 27D</a></td></tr>
<tr><td><a href="BListNG27D1.aspx">B List 27D Cheque Payments</a></td></tr>
<tr><td><a href="PwdBlistNG.aspx">B List PWD / Forest / Highways</a></td></tr>
<tr><td><a href="BListPen.aspx">B List Pension</a></td></tr>
<tr><td><a href="DListnew.aspx">D List</a></td></tr>
<tr><td><a href="CRReport.aspx">Cash Recovery Abstract</a></td></tr>
<tr><td><a href="CR_ABSReport.aspx">Cash Recovery Sub-head Abstract</a></td></tr>
<tr><td><a href="MhAbst.aspx">MH Abstract</a></td></tr>
<tr><td><a href="ConsAbst.aspx">Consolidated Abstract</a></td></tr>
<tr><td><a href="ReceiptAbstract.aspx">Receipt Abstract I</a></td></tr>
<tr><td><a href="Receipt2Abstract.aspx">Receipt Abstract II</a></td></tr>
<tr><td><a href="Rcredit.aspx">Receipt Credit List</a></td></tr>
<tr><td><a href="ReceiptDeduction.aspx">Credit List</a></td></tr>
<tr><td><a href="StampAccount.aspx">Stamp Discounts Account</a></td></tr>
<tr><td><a href="CR23Report.aspx">SA 23 Cash Recovery</a></td></tr>
<tr><td><a href="FLeaf23Report.aspx">SA 23 Fly Leaf</a></td></tr>
<tr><td><a href="LOP23Report.aspx">SA 23 List of Payments</a></td></tr>
<tr><td><a href="Consolid23Reports.aspx">SA 23 Consolidated Disbursements</a></td></tr>
<tr><td><a href="Loanl.aspx">Loan List</a></td></tr>
<tr><td><a href="SAMainPage.aspx">SA Main Page</a></td></tr>
<tr><td><a href="../Reports/SAReportHome.aspx">Change Period / Sub Account</a></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
