<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.MiseReports.Main" %>
<%@ Register TagPrefix="uc1" TagName="MiseReportsHeader" Src="~/UserControls/MiseReportsHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Reports</title></head>
<body>
<form id="form1" runat="server">
<uc1:MiseReportsHeader ID="StripHeader1" runat="server" />
<h3>Reports</h3>
<table>
<tr><td><a href="BillStatusReport.aspx">Bill Status</a></td>
  <td><a href="EcsNonEcs.aspx">ECS / Non-ECS Bills</a></td>
  <td><a href="ECSNonECSBillTypeDetails.aspx">ECS / Non-ECS Bill Type Details</a></td></tr>
<tr><td><a href="ChequeRealisationReport.aspx">Cheque Realisation</a></td>
  <td><a href="RealisedChequeReport.aspx">Realised Cheques</a></td>
  <td><a href="List.aspx">Top List</a></td></tr>
<tr><td><a href="ImmediateRelief.aspx">Immediate Relief</a></td>
  <td><a href="DCRG.aspx">DCRG</a></td>
  <td><a href="GPF.aspx">GPF Final Settlement</a></td></tr>
<tr><td><a href="CPS.aspx">CPS</a></td>
  <td><a href="CORPUS.aspx">Corpus</a></td>
  <td><a href="PLI.aspx">PLI</a></td></tr>
<tr><td><a href="PosRegisterReport.aspx">Posting Register - Payments</a></td>
  <td><a href="PostingRegisterReceiptsRpt.aspx">Posting Register - Receipts</a></td>
  <td><a href="Posting_Total.aspx">Posting Totals</a></td></tr>
<tr><td><a href="OverallReport.aspx">Overall Report</a></td>
  <td><a href="RBD.aspx">RBD</a></td>
  <td><a href="DepositsRpt.aspx">Deposits</a></td></tr>
<tr><td><a href="LoanAndAdvanceRpt.aspx">Loans and Advances</a></td>
  <td><a href="PensionRpt.aspx">Pension</a></td>
  <td><a href="CashRecoveryAbstract.aspx">Cash Recovery Abstract</a></td></tr>
<tr><td><a href="PRCashRecoveryRpt.aspx">PR Cash Recovery</a></td>
  <td><a href="BuildingRentMaster.aspx">Building Rent Master</a></td>
  <td><a href="DPCodeMaster.aspx">DP Code Master</a></td></tr>
<tr><td><a href="Electricity.aspx">Electricity</a></td>
  <td><a href="TelephoneMas.aspx">Telephone</a></td>
  <td><a href="WaterMaster.aspx">Water</a></td></tr>
<tr><td><a href="MasterupdateAbstract.aspx">Master Update Abstract</a></td>
  <td><a href="TNTC70A.aspx">TNTC 70A</a></td>
  <td><a href="GeneralTNTC70A.aspx">General TNTC 70A</a></td></tr>
<tr><td><a href="tweentyFourG.aspx">24G Statement</a></td><td><a href="../Reports/PaymentsReceipts.aspx">Abstract of Payments and Receipts</a></td><td></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
