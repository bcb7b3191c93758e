<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.volume" %>
<asp:Label ID="lblvolume" runat="server" Text="Volume" />
<asp:DropDownList ID="drpvolume" runat="server" AutoPostBack="True" CausesValidation="False" OnSelectedIndexChanged="drpvolume_SelectedIndexChanged" />
<asp:LinkButton ID="lnkbtnback" runat="server" CausesValidation="False" OnClick="lnkbtnback_Click">Back</asp:LinkButton>
