<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.EcsHome" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EcsMenus" Src="~/UserControls/ECSMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Reports</title></head>
<body>
<form id="frmAdmin" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<uc1:EcsMenus ID="EcsMenus1" runat="server" />
<h3>ECS Reports</h3>
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="ECS Batch No" /></td>
  <td><asp:TextBox ID="txtbatch" runat="server" MaxLength="11" OnTextChanged="txtbatch_TextChanged" /></td>
  <td><asp:Label ID="Label7" runat="server" Text="(11 characters)" /></td></tr>
<tr><td><asp:Label ID="lbldt" runat="server" Text="Credit Date" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromDate"
    ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td><td></td></tr>
<tr><td></td><td colspan="2"><asp:Button ID="btnRBI" runat="server" Text="Generate" OnClick="btnRBI_Click" />
  <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Salary Max Amount" /></td><td><asp:TextBox ID="txtmaxamt" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="Label4" runat="server" Text="NSD Max Amount" /> <asp:TextBox ID="txtnsd1" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Salary Total" /></td><td><asp:TextBox ID="txttotal" runat="server" ReadOnly="True" /></td>
  <td><asp:Label ID="Label5" runat="server" Text="NSD Total" /> <asp:TextBox ID="txtnsd2" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="No. of SB Accounts" /></td><td colspan="2"><asp:Label ID="lblTotEmp" runat="server" /></td></tr>
</table>
<asp:Panel ID="PanelUpload" runat="server">
<table>
<tr><td><asp:HyperLink ID="lnkRBIReport" runat="server" Target="_blank">RBI ACH Credit File</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkECSCheckRegister" runat="server" Target="_blank">ECS Check Register</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkPaymentRegister" runat="server" Target="_blank">Payment Register</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkECSUploadFile1" runat="server" Target="_blank">ECS Upload File (mm)</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkECSUploadFile2" runat="server" Target="_blank">ECS Upload File (mb)</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkBankWiseReport" runat="server" Target="_blank">Bank / Branch-wise Report</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkBankWiseAbsReport" runat="server" Target="_blank">Bank-wise Abstract</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkDOWiseReport" runat="server" Target="_blank">DO-wise Debit Report</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkEmployeeReport" runat="server" Target="_blank">Duplicate Employee Names</asp:HyperLink></td></tr>
<tr><td><asp:HyperLink ID="lnkAccountNoDetails" runat="server" Target="_blank">Duplicate Account Numbers</asp:HyperLink></td></tr>
</table>
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
