<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.AdminHome" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Administrator</title></head>
<body>
<form id="frmAdmin" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Administrator</h3>
<table>
<tr><td><a href="AdminDefault.aspx">Master Forms and Logged-in Users</a></td></tr>
<tr><td><a href="Users.aspx">Users</a></td></tr>
<tr><td><a href="ResetPassword.aspx">Reset Password</a></td></tr>
<tr><td><a href="ManageUsers.aspx">Manage Logged-in Users</a></td></tr>
<tr><td><asp:LinkButton ID="lnkGeneratesecpwd" runat="server" CausesValidation="False" OnClick="lnkGeneratesecpwd_Click">Generate Secondary Passwords</asp:LinkButton></td></tr>
<tr><td><a href="AdminCounter.aspx">Counter Details Correction</a></td></tr>
<tr><td><a href="refp.aspx">Pay Breakup Codes</a></td></tr>
<tr><td><a href="FillOpeningBalance.aspx">DDO Opening Balance</a></td></tr>
<tr><td><a href="PostingAbsReport.aspx">Posting Abstract Report</a></td></tr>
<tr><td><a href="PayRecpt.aspx">Payment and Receipt B. List</a></td></tr>
<tr><td><a href="UploadtoXML.aspx">Export to Text Files</a></td></tr>
<tr><td><a href="DataBaseBackUp.aspx">Database Backup</a></td></tr>
<tr><td><a href="uploadfile/Uploadfile.aspx">Upload File</a></td></tr>
<tr><td><a href="Indmas.aspx">Ind Master</a></td></tr>
<tr><td><a href="../Twenntyfour/TweentyFourG.aspx">24G Statement</a></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
