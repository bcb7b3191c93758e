<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.Bank" %>
<asp:Label ID="lblBank" runat="server" Text="Bank" />
<asp:DropDownList ID="cboBank" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cmbBank_SelectedIndexChanged" />
<asp:Label ID="lblBranch" runat="server" Text="Branch" />
<asp:DropDownList ID="cboBranch" runat="server" OnSelectedIndexChanged="cboBranch_SelectedIndexChanged" />
