<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.TourAdvance" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Tour Advance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblSanctionedOrder" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfvSanctionOrder" runat="server" ControlToValidate="txtSanctionOrder" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionedDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfdSanctionOrder" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td>GPF No / Suffix / Advance</td><td><asp:TextBox ID="txtGpfNo" runat="server" MaxLength="20" /> <asp:DropDownList ID="cboGpfSuffix" runat="server" />
  <asp:TextBox ID="txtAdvamount" runat="server" Text="0" />
  <asp:Button ID="cmdAdd" runat="server" Text="Add" CausesValidation="False" OnClick="cmdAdd_Click" />
  <asp:Button ID="cmdCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="cmdCancel_Click" /></td></tr>
</table>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
  <asp:BoundColumn DataField="TokenNo" HeaderText="Token No" />
  <asp:TemplateColumn HeaderText="GPF No"><ItemTemplate> <asp:Label ID="lblGpfNo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "GpfNo") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Suffix"><ItemTemplate> <asp:Label ID="Label2GpfSuffix" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "GpfSuffix") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Advance"><ItemTemplate> <asp:Label ID="lblAmount" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Amount") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:ButtonColumn CommandName="Edit" Text="Edit" />
  <asp:ButtonColumn CommandName="Delete" Text="Delete" />
</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" /> <asp:Label ID="lblMessage2" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
