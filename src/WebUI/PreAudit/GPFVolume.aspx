<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.GPFVolume" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>GPF Volume</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>GPF Volume</h3>
<asp:DataGrid ID="dgrdGPFVolume" runat="server" AllowPaging="True" PageSize="10" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
