<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.AGReportMenus" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Account Reports</title></head>
<body>
<form id="frmAGReportMenus" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Account Reports</h3>
<table>
<tr><td>Office Code</td><td><asp:TextBox ID="txtToCode" runat="server" MaxLength="4" OnTextChanged="txtToCode_TextChanged" /></td></tr>
<tr><td colspan="2"><asp:LinkButton ID="lnkupload" runat="server" OnClick="lnkupload_Click">Import Office Data</asp:LinkButton></td></tr>
<tr><td colspan="2"><asp:LinkButton ID="lnkcompiledata" runat="server" OnClick="lnkcompiledata_Click">Compile Data</asp:LinkButton></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<table>
<tr><td><a href="SAReportHome.aspx">Sub-Account Reports</a></td></tr>
<tr><td><a href="MAReportHome.aspx">Main-Account Reports</a></td></tr>
<tr><td><a href="CPSReport_AG_gdc.aspx">CPS AG / GDC Report</a></td></tr>
<tr><td><a href="CPSTransaction.aspx">CPS Employee-wise Report</a></td></tr>
<tr><td><a href="CPSVoucher.aspx">CPS Voucher Report</a></td></tr>
<tr><td><a href="CPS_AM_Abstract.aspx">CPS Consolidated Abstract</a></td></tr>
<tr><td><a href="CPS_EcsData.aspx">CPS ECS Data</a></td></tr>
<tr><td><a href="GPFReport.aspx">GPF Report</a></td></tr>
<tr><td><a href="GPFAbstractReport.aspx">GPF Abstract</a></td></tr>
<tr><td><a href="NPSReport.aspx">NPS Report</a></td></tr>
<tr><td><a href="ExportData.aspx">Export Salary Data</a></td></tr>
<tr><td><a href="EScrollBank.aspx">Bank-wise e-Scroll Summary</a></td></tr>
<tr><td><a href="ScrollUploading.aspx">Scroll Upload and Availability</a></td></tr>
<tr><td><a href="../Admin/PayRecpt.aspx">Payment and Receipt B-List</a></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
