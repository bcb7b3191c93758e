<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.TotalDeduLabel" %>
<asp:Label ID="lblDeduction" runat="server" Font-Bold="True" />
