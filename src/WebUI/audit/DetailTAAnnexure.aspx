<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.DetailTAAnnexure" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<!DOCTYPE html>
<html>
<head><title>TA Annexure</title></head>
<body>
<form id="frmTAAnnexure" runat="server">
<h3>TA Annexure</h3>
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td>Token No</td><td><asp:Label ID="lblsTokenNo" runat="server" /></td>
  <td><asp:Label ID="lblGPFNo" runat="server" Text="GPF No" /></td><td><asp:Label ID="lblGPFNotxt" runat="server" />
  <asp:Label ID="lblGPFSuffix" runat="server" Text="Suffix" /> <asp:Label ID="lblGPFSuffixtxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBasic" runat="server" Text="Basic Pay" /></td><td><asp:TextBox ID="txtBasic" runat="server" /></td>
  <td><asp:Label ID="lblPayscale" runat="server" Text="Scale of Pay" /></td><td><asp:DropDownList ID="drpPayScale" runat="server" /></td></tr>
<tr><td>Departure station</td><td><asp:TextBox ID="txtDStation" runat="server" /></td><td>date (mm/dd/yyyy) / hour</td><td><asp:TextBox ID="txtDDate" runat="server" /> <asp:TextBox ID="txtHour" runat="server" /></td></tr>
<tr><td>Arrival station</td><td><asp:TextBox ID="txtAStation" runat="server" /></td><td>date (mm/dd/yyyy) / hour</td><td><asp:TextBox ID="txtADate" runat="server" /> <asp:TextBox ID="txtAHour" runat="server" /></td></tr>
<tr><td>Purpose</td><td><asp:TextBox ID="txtPurpose" runat="server" /></td><td>Kind of journey / km</td><td><asp:TextBox ID="txtKindofJourney" runat="server" /> <asp:TextBox ID="txtNoofKms" runat="server" /></td></tr>
<tr><td>Rail class / fares / amount</td><td colspan="3"><asp:TextBox ID="txtRailClass" runat="server" /> <asp:TextBox ID="txtRailnooffares" runat="server" /> <asp:TextBox ID="txtRailAmount" runat="server" /></td></tr>
<tr><td>Road fare / ordinary rate / other rate</td><td colspan="3"><asp:TextBox ID="txtRoadFare" runat="server" /> <asp:TextBox ID="txtRoadordrate" runat="server" /> <asp:TextBox ID="txtRoadothrate" runat="server" /></td></tr>
<tr><td>DA days / rate / amount</td><td colspan="3"><asp:TextBox ID="txtAllownoofdays" runat="server" /> <asp:TextBox ID="txtAllownrate" runat="server" /> <asp:TextBox ID="txtAllownamount" runat="server" /></td></tr>
<tr><td>Incidental / terminal / grand total</td><td colspan="3"><asp:TextBox ID="txtincidentalcharge" runat="server" /> <asp:TextBox ID="txtterminalcharge" runat="server" /> <asp:TextBox ID="txtgrandtotal" runat="server" Text="0" /></td></tr>
<tr><td>Remarks</td><td colspan="3"><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" CausesValidation="False" OnClick="btnClose_Click" />
</asp:Panel>
<asp:DataGrid ID="dgrdTAAnnexure" runat="server" AutoGenerateColumns="False" DataKeyField="TAAnnexureid">
<Columns>
<asp:BoundColumn DataField="DepStation" HeaderText="From" />
<asp:BoundColumn DataField="DepDate" HeaderText="On" />
<asp:BoundColumn DataField="ArrStation" HeaderText="To" />
<asp:BoundColumn DataField="ArrDate" HeaderText="On" />
<asp:BoundColumn DataField="Purpose" HeaderText="Purpose" />
<asp:BoundColumn DataField="GrandTotal" HeaderText="Total" />
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
</form>
</body>
</html>
