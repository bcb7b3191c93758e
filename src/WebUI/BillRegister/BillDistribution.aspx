<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.BillRegister.BillDistribution" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Distribution (T.N.T.C. Form 70-A)</title></head>
<body>
<form id="BillDistribution" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Bills received for distribution (T.N.T.C. Form 70-A)</h3>
<asp:DataGrid ID="dgrdBillDistribution" runat="server" AutoGenerateColumns="False">
<Columns>
  <asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbldTokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate>
    <FooterTemplate>No bills to receive</FooterTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="DDO"><ItemTemplate><asp:Label ID="lblddocode" runat="server" Text='<%# Eval("DOCode") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="lblddpcode" runat="server" Text='<%# Eval("DPCode") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lbldAmount" runat="server" Text='<%# Eval("BillAmount") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Presented Date"><ItemTemplate><asp:Label ID="lbldPresentedDate" runat="server" Text='<%# Eval("PresentedDate") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Received"><ItemTemplate><asp:CheckBox ID="chkreceive" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:ValidationSummary ID="valid" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
