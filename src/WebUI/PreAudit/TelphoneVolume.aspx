<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PreAudit.TelphoneVolume" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="volume" Src="~/UserControls/volume.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Telephone Volume</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="Form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Telephone Volume</h3>
<uc1:volume ID="Volume1" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Telephone No" /> <asp:Label ID="lblTelephoneNo" runat="server" />
<asp:Label ID="Label4" runat="server" Text="DO Code" /> <asp:Label ID="lblDOCode" runat="server" />
<asp:DataGrid ID="dgrdTelephoneVolume" runat="server" AllowPaging="True" PageSize="10" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
