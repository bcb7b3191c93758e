<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.BillRegister.BillRegister" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Register</title></head>
<body>
<form id="BillRegister" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Bill Register</h3>
<table>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtFromDate" ErrorMessage="Enter From Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="From Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtToDate" ErrorMessage="Enter To Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="To Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td></td><td><asp:Button ID="btngrid" runat="server" Text="Show" OnClick="btngrid_Click" />
  <asp:Button ID="btnFDReport" runat="server" Text="F.D Report" OnClick="btnFDReport_Click" />
  <asp:Button ID="btnNFDReport" runat="server" Text="N.F.D Report" OnClick="btnNFDReport_Click" /></td></tr>
</table>
<asp:ValidationSummary ID="valid" runat="server" />
<asp:DataGrid ID="dgrdBillRegister" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
  <asp:BoundColumn DataField="TokenNo" HeaderText="Token No" />
  <asp:BoundColumn DataField="DOCode" HeaderText="DDO" />
  <asp:BoundColumn DataField="BillType" HeaderText="Bill Type" />
  <asp:BoundColumn DataField="PresentedDate" HeaderText="Presented Date" />
  <asp:BoundColumn DataField="PassedDate" HeaderText="Passed Date" />
  <asp:BoundColumn DataField="BillAmount" HeaderText="Amount" />
  <asp:BoundColumn DataField="Ecs" HeaderText="ECS" />
</Columns>
</asp:DataGrid>
<table>
<tr><td><asp:Label ID="lblOB" runat="server" Text="O.B" /></td><td><asp:Label ID="txtOB" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblRecived" runat="server" Text="Received" /></td><td><asp:Label ID="txtRecived" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTotal" runat="server" Text="Total" /></td><td><asp:Label ID="txtTotal" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDiposed" runat="server" Text="Disposed" /></td><td><asp:Label ID="txtDisposed" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblReturn" runat="server" Text="Returned" /></td><td><asp:Label ID="txtReturn" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbldrtoal" runat="server" Text="Total" /></td><td><asp:Label ID="txtdrtotal" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCB" runat="server" Text="C.B" /></td><td><asp:Label ID="txtCB" runat="server" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
