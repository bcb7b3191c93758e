<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.objectbill" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ObjectBillInfo" Src="~/UserControls/ObjectBillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Objections</title></head>
<body>
<form id="object" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Bill Objections</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" DataTextField="Fin_year" DataValueField="Fin_year" /> <asp:Label ID="lblTokenPrefix" runat="server" /> <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTokenNo" ErrorMessage="Enter Token No" Text="*" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<uc1:ObjectBillInfo ID="ObjectBillInfo1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
