<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Reports.ChangePassword" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ChangePassword" Src="~/UserControls/ChangePassword.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Change Password</title></head>
<body>
<form id="frmChangePassword" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:ChangePassword ID="ChangePassword2" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
