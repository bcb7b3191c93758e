<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.LoginFooter" %>
<asp:Label ID="lblFooter" runat="server" Text="Pay and Accounts Office" />
