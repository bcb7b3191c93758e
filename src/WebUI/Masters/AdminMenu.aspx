<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.Masters.BankAccountInformation" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Bank" Src="~/UserControls/Bank.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Account Information</title></head>
<body>
<form id="Form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bank Account Information" /></h3>
<table>
<tr><td colspan="2"><uc1:GPFNumber ID="GPFNumber1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblEmpName" runat="server" Text="Employee Name" /></td><td><asp:TextBox ID="txtEmpName" runat="server" /></td></tr>
<tr><td colspan="2"><uc1:Bank ID="Bank1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAcctNo" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtAcctNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
