<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.ReportPage" %>
<script type="text/javascript">
function SendTextForPrint(id) {
  var w = window.open('', 'print', 'width=800,height=600,scrollbars=yes,resizable=yes');
  w.document.write('<pre>' + document.getElementById(id).value.replace(/&/g, '&amp;').replace(/</g, '&lt;') + '</pre>');
  w.document.close(); w.print();
  return false;
}
</script>
<table>
<tr><td><asp:Label ID="lblReportTitle" runat="server" Font-Bold="True" /></td>
  <td>File: <asp:Label ID="lblFileName" runat="server" /></td>
  <td><asp:ImageButton ID="imgSave" runat="server" ImageUrl="~/images/go.svg" AlternateText="Save" ToolTip="Save" OnClick="imgSave_Click" />
  <asp:ImageButton ID="Imagebutton1" runat="server" ImageUrl="~/images/go.svg" AlternateText="Open saved file" ToolTip="Open saved file" OnClick="Imagebutton1_Click" />
  <asp:ImageButton ID="imgPrint" runat="server" ImageUrl="~/images/go.svg" AlternateText="Print" ToolTip="Print" OnClick="imgPrint_Click" />
  <asp:ImageButton ID="imgbacktomenu" runat="server" ImageUrl="~/images/go.svg" AlternateText="Back to menu" ToolTip="Back to menu" CausesValidation="False" OnClick="imgbacktomenu_Click" /></td></tr>
</table>
<asp:TextBox ID="txtReportText" runat="server" TextMode="MultiLine" Rows="30" Columns="132" Wrap="False" Font-Names="Courier New" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
