<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.DOSignatureView" %>
<!DOCTYPE html>
<html>
<head><title>DO Signature</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblDOCode" runat="server" Text="DO Code" />
<asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" />
<asp:RequiredFieldValidator ID="rfvDOCode" runat="server" ControlToValidate="txtDOCode" ErrorMessage="Enter DO Code" />
<asp:Button ID="btnGo" runat="server" Text="Go" OnClick="Button1_Click" />
</form>
</body>
</html>
