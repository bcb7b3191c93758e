<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ErrorLabel" %>
<asp:Label ID="errmsg" runat="server" ForeColor="Red" />
