<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.PrintObjections" %>
<!DOCTYPE html>
<html>
<head><title>Print</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblprttext" runat="server" />
<asp:TextBox ID="TextBox1" runat="server" Visible="False" />
<asp:TextBox ID="txtPrintMsg" runat="server" Visible="False" />
<asp:Panel ID="pnlButtons" runat="server">
<asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" />
<asp:Button ID="noprint" runat="server" Text="Return" OnClick="btnReturn_Click" />
</asp:Panel>
</form>
</body>
</html>
