<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.LookUp" %>
<asp:Label ID="lblLookUpHeader" runat="server" Text="Earlier advances" />
<asp:DataGrid ID="DataGrid1" runat="server" />
