<%@ Page Language="C#" AutoEventWireup="false" Inherits="bravoDor.WebUI.Receipts.Receipts" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Receipts</title></head>
<body>
<form id="Receipts1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Receipts</h3>
<table>
<tr><td><asp:Label ID="lblVoucherNo" runat="server" Text="Voucher No" /></td>
  <td><asp:TextBox ID="txtVoucherNo" runat="server" MaxLength="9" /></td></tr>
<tr><td><asp:Label ID="lblVoucherDate" runat="server" Text="Voucher Date" /></td>
  <td><asp:TextBox ID="txtVoucherDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO" /></td><td><asp:DropDownList ID="cboDoCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblReceiptType" runat="server" Text="Receipt Type" /></td><td><asp:DropDownList ID="cboReceiptType" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" />
<asp:Button ID="btnAdd" runat="server" Text="Add" />
<asp:LinkButton ID="lbtnList" runat="server">List</asp:LinkButton>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:DataGrid ID="dgrdReceipt" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
<asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
<asp:TemplateColumn HeaderText="DP Code">
  <ItemTemplate> <asp:Label ID="lblDpCode" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "DpCode") %>' /></ItemTemplate>
  <EditItemTemplate> <asp:TextBox ID="txtDpCode" runat="server" MaxLength="15" Text='<%# DataBinder.Eval(Container.DataItem, "DpCode") %>' /></EditItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount">
  <ItemTemplate> <asp:Label ID="lblAmount" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Amount") %>' /></ItemTemplate>
  <EditItemTemplate> <asp:TextBox ID="txtAmount" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Amount") %>' /></EditItemTemplate>
</asp:TemplateColumn>
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="Errorlabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
