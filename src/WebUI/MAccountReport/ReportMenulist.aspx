<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MAccountReport.ReportMenulist" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Main-Account Reports</title></head>
<body>
<form id="frmMAReports" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Main-Account Reports</h3>
<ul>
<li><a href="AllCrReport.aspx">Cash Recovery - All Sub-Accounts</a></li>
<li><a href="CRReport.aspx">Cash Recovery Abstract</a></li>
<li><a href="CR_ABSReport.aspx">Cash Recovery Sub-Head Abstract</a></li>
<li><a href="CPF8011PayReport.aspx">Appendix-A 8342 CPF Charges</a></li>
<li><a href="CPF8011RecReport.aspx">Appendix-A 8342 CPF Receipts</a></li>
<li><a href="SPF8009PayReport.aspx">Appendix-A 8009 SPF Charges</a></li>
<li><a href="SPFReport.aspx">Appendix-A 8009 SPF Receipts</a></li>
<li><a href="SD8001PayReport.aspx">Appendix-A 8031 Deposits Payments</a></li>
<li><a href="SDReport.aspx">Appendix-A 8031 Deposits Receipts</a></li>
<li><a href="Loan7610PayReport.aspx">Appendix-A 7610 Loans Payments</a></li>
<li><a href="Loan7610ReceiptReport.aspx">Appendix-A 7610 Loans Receipts</a></li>
<li><a href="ConsolidPayReport.aspx">Main Account - Charges</a></li>
<li><a href="ConsolidRecReport.aspx">Main Account - Receipts</a></li>
<li><a href="RevenueReceipt.aspx">Revenue Receipts</a></li>
<li><a href="TotalDeduct.aspx">Appendix-D Total Deductions</a></li>
<li><a href="TotalRefund.aspx">Appendix-E Total Refunds</a></li>
<li><a href="MainReconcAcct.aspx">Memorandum of Reconciliation</a></li>
</ul>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
