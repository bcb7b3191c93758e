<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ManageFin_Year" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Financial Year</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<asp:Panel ID="PnlUpdation" runat="server">
<h3><asp:Label ID="Label4" runat="server" Text="Financial Year" /></h3>
<asp:Label ID="Label13" runat="server" Text="Year" /> <asp:TextBox ID="txtYear" runat="server" MaxLength="4" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<br /><asp:Label ID="lblError" runat="server" ForeColor="Red" /><asp:Label ID="lblSuccess" runat="server" ForeColor="Green" />
</asp:Panel>
<asp:GridView ID="grdFin_Year" runat="server" AllowPaging="True" PageSize="10" OnPageIndexChanging="grdFin_Year_PageIndexChanging" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
