<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.MonthCombo" %>
<asp:Label ID="lblMonth" runat="server" Text="Month" /> <asp:DropDownList ID="cboMonth" runat="server" />
