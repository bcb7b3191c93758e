<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.YesNo" %>
<asp:DropDownList ID="cboYesNo" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboYesNo_SelectedIndexChanged" />
