<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.PrintDefault" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Print Objections</title></head>
<body>
<form id="frmPrintDefault" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Returned Bills - Objection Memo</h3>
<table>
<tr><td>Date (dd/mm/yyyy)</td>
  <td><asp:TextBox ID="txtTransDate" runat="server" MaxLength="10" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvBillDate" runat="server" ControlToValidate="txtTransDate" ErrorMessage="Enter Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTransDate"
    ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:DataGrid ID="dgrdTokens" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenNo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Bill Type"><ItemTemplate><asp:Label ID="lbldBillType" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "BillType") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="lbldDOCode" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "DOCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="print" Text="Print" ButtonType="LinkButton" />
</Columns>
</asp:DataGrid>
<asp:Panel ID="txtControls" runat="server" Visible="False">
<asp:TextBox ID="txtTokenNo" runat="server" /> <asp:TextBox ID="txtBillType" runat="server" /> <asp:TextBox ID="txtDOCode" runat="server" />
<asp:TextBox ID="txtDPCode" runat="server" /> <asp:TextBox ID="txtBillAmount" runat="server" /> <asp:DropDownList ID="cboBillType" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlPrint" runat="server" Visible="False">
<asp:Label ID="lblBillObjection" runat="server" />
<br /><asp:TextBox ID="txtPrintMsg" runat="server" TextMode="MultiLine" Rows="20" Columns="90" />
<br /><input type="button" value="Print" onclick="window.print();" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
