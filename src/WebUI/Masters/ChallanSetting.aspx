<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ChallanSetting" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Challan and Token Settings</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Challan and Token Settings" /></h3>
<table>
<tr><td><asp:Label ID="lblECSSal" runat="server" Text="Challan Year" /></td><td><asp:TextBox ID="txtChallanYear" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCode" runat="server" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="lblAccount" runat="server" Text="Last Challan No" /></td><td><asp:TextBox ID="txtChallanNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAccount0" runat="server" Text="Last Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
