<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAuditReports.MainReports" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pre-Audit Reports</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Pre-Audit Reports</h3>
<ul>
  <li><a href="HistoryOfService.aspx">History of Service</a></li>
  <li><a href="LeaveAccount.aspx">Leave Account</a></li>
  <li><a href="LastPayCertificate.aspx">Last Pay Certificate</a></li>
  <li><a href="LoanDetails.aspx">Loan Details</a></li>
  <li><a href="../Reports/PayLeaveSalarySlip.aspx">Pay / Leave Salary Slip</a></li>
  <li><a href="../BillRegister/DailyTokenDetails.aspx">Daily Token Status</a></li>
  <li><a href="../BillRegister/BillDistributionReport.aspx">Bill Distribution Register (Form 70-A)</a></li>
  <li><a href="../BillRegister/Adv_Drawn_Art99.aspx">Temporary Advances drawn under Article 99</a></li>
  <li><a href="InputForm.aspx">Change employee / date</a></li>
</ul>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
