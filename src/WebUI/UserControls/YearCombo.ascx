<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.YearCombo" %>
<asp:Label ID="lblYear" runat="server" Text="Year" /> <asp:DropDownList ID="cboYear" runat="server" />
